/* Stand-in for coimg.dll: Compress recompresses a JPEG or PNG in place with MagickWand, returning its new size, or -1 when it fails. */
#include <sys/stat.h>
#include <wand/MagickWand.h>

int Compress(const char *path)
{
	MagickWand *wand;
	struct stat st;
	int ok;

	MagickWandGenesis();
	wand = NewMagickWand();
	ok = MagickReadImage(wand, path) && MagickStripImage(wand)
		&& MagickSetImageCompressionQuality(wand, 75) && MagickWriteImage(wand, path);
	DestroyMagickWand(wand);
	return ok && stat(path, &st) == 0 ? (int)st.st_size : -1;
}
