/* Stand-in for kernel32.dll under Mono: LoadLibrary, GetProcAddress and FreeLibrary over dlopen. */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *path)
{
	char *p = strdup(path), *c;
	void *module;

	for (c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	module = dlopen(p, RTLD_NOW);
	free(p);
	return module;
}

void *GetProcAddress(void *module, const char *name)
{
	return dlsym(module, name);
}

int FreeLibrary(void *module)
{
	return dlclose(module) == 0;
}
