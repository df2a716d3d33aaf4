/*
 * Turns reflection members (constructors, properties, fields and methods) into readable signature
 * strings, and adds small helpers for numeric checks, attribute lookup, and type lookup or
 * instantiation that returns null instead of throwing. FormatMember picks the formatter by member
 * kind through thin forwarding methods. Each formatter fills a StringBuilder with type names from
 * FormatTypeName, the member name, and a bracketed list from FormatParameters. All methods are
 * static and hold no state, and every method carries NoInlining. Most helpers take object and cast
 * inside, so an argument of the wrong runtime type throws InvalidCastException.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace TypeNameFormatting {
    internal sealed partial class TypeNameFormatter {
        /// <summary>
        /// The constructor is private, so only code inside the class can create an instance, and
        /// each new instance is passed straight to InitializeInstance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TypeNameFormatter() {
            InitializeInstance(this);
        }

        /// <summary>
        /// Any exception from GetTypeByName is swallowed and becomes null. That covers a non-string
        /// argument (InvalidCastException), a null name (ArgumentNullException from Type.GetType)
        /// and a malformed name, so callers see null both for "not found" and for "bad input".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TryGetTypeFromName(object typeName) {
            try {
                return GetTypeByName(typeName);
            } catch (Exception) {
            }

            return null;
        }

        /// <summary>
        /// Comparing with 0 cannot tell -0.0 from +0.0, because they compare equal. Dividing
        /// positive infinity by the zero does tell them apart, since the sign of the zero carries
        /// into the result. NaN and every nonzero value return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNegativeZero(double value) {
            if (IsNotANumber(value))
                return false;

            if (value != 0)
                return false;

            // For value = -0.0, +inf / -0.0 is -inf, so the result is true. For value = +0.0 the
            // quotient is +inf, so the result is false.
            return double.PositiveInfinity / value == double.NegativeInfinity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPositiveZero(double value) {
            if (IsNotANumber(value))
                return false;

            if (value != 0)
                return false;

            // Mirror of IsNegativeZero: for +0.0 the quotient is +inf, giving true, while -0.0
            // gives -inf and false.
            return double.PositiveInfinity / value == double.PositiveInfinity;
        }

        /// <summary>
        /// Null-aware equality: two nulls are equal and exactly one null is unequal. Otherwise the
        /// first argument's Equals decides, so if a type's Equals is not symmetric, swapping the
        /// arguments can change the answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreObjectsEqual(object first, object second) {
            if (first == null && second == null)
                return true;
            if (first == null || second == null)
                return false;

            return first.Equals(second);
        }

        /// <summary>
        /// Produces the declaring type name followed by the parameter list, with no return type and
        /// no member name. For example, a StringBuilder constructor taking int capacity gives
        /// "System.Text.StringBuilder(int capacity)".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatConstructor(object constructor) {
            StringBuilder builder = new StringBuilder();
            AppendString(builder, GetTypeName(GetDeclaringType(constructor)));
            AppendString(builder, WrapParameters('(', GetMethodParameters(constructor), ')'));

            return builder.ToString();
        }

        /// <summary>
        /// Produces "propertyType Declaring.Name[indexParams]". A plain property has no index
        /// parameters, so FormatParameters writes only the brackets, for example "System.String
        /// Ns.Foo.Name[]". An indexer gives "int Ns.Foo.Item[int index]".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatProperty(object property) {
            StringBuilder builder = new StringBuilder();
            AppendString(builder, GetTypeName(GetPropertyType(property)));
            AppendString(builder, " ");
            AppendString(builder, GetTypeName(GetDeclaringType(property)));
            AppendString(builder, ".");
            AppendString(builder, GetMemberName(property));
            AppendString(builder, WrapParameters('[', GetIndexParameters(property), ']'));

            return builder.ToString();
        }

        /// <summary>
        /// Same shape as FormatProperty but with no bracketed list, for example "int Ns.Foo.count".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatField(object field) {
            StringBuilder builder = new StringBuilder();
            AppendString(builder, GetTypeName(GetFieldType(field)));
            AppendString(builder, " ");
            AppendString(builder, GetTypeName(GetDeclaringType(field)));
            AppendString(builder, ".");
            AppendString(builder, GetMemberName(field));

            return builder.ToString();
        }

        /// <summary>
        /// The argument must be an object[]. Each element's runtime type, not any declared type, is
        /// formatted, so a null element throws NullReferenceException at GetType. For {1, "a"} the
        /// result is "int, System.String", and an empty array gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatArgumentTypes(object arguments) {
            StringBuilder builder = new StringBuilder();

            for (int index = 0; index < ((Array)arguments).Length; index++) {
                if (index > 0)
                    AppendString(builder, ", ");

                AppendString(builder, GetTypeName(((object[])arguments)[index].GetType()));
            }

            return builder.ToString();
        }

        /// <summary>
        /// The four reflection kinds do not overlap, so the order of checks does not change the
        /// result. Any other MemberInfo, such as an EventInfo or a Type, reaches the fallback. A
        /// null member fails every is-test and then throws NullReferenceException at
        /// member.GetType().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatMember(object member) {
            if (member is PropertyInfo)
                return (string)FormatPropertySignature(member);
            if (member is FieldInfo)
                return (string)FormatFieldSignature(member);
            if (member is ConstructorInfo)
                return (string)FormatConstructorSignature(member);
            if (member is MethodInfo)
                return (string)FormatMethodSignature(member);

            // The fallback shows the concrete class of the reflection object, not the member's own
            // name.
            return (string)ConcatThree("[unknown: ", member.GetType().FullName, "]");
        }

        /// <summary>
        /// Writes each parameter as its modifiers, its type, a space and its name, separated by ",
        /// ", inside the given delimiters. For (int a, params object[] rest) the result is "(int a,
        /// params object[] rest)". An empty array gives just the two delimiters, for example "()".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatParameters(char open, object parameters, char close) {
            StringBuilder builder = new StringBuilder();
            AppendChar(builder, open);

            for (int index = 0; index < ((Array)parameters).Length; index++) {
                if (index > 0)
                    AppendString(builder, ", ");

                // The out, in and params checks run independently, so a parameter with more than
                // one flag gets every matching prefix in this order.
                if (IsOutParameter(((object[])parameters)[index]))
                    AppendString(builder, "out ");

                if (IsInParameter(((object[])parameters)[index]))
                    AppendString(builder, "in ");

                if (IsParamsParameter(((object[])parameters)[index]))
                    AppendString(builder, "params ");

                AppendString(builder, GetTypeName(GetParameterType(((object[])parameters)[index])));
                AppendString(builder, " ");
                // StringBuilder.Append with a null string appends nothing, so an unnamed parameter
                // leaves its type followed by a trailing space.
                AppendString(builder, GetParameterName(((object[])parameters)[index]));
            }

            AppendChar(builder, close);
            return builder.ToString();
        }

        /// <summary>
        /// Produces "returnType Declaring.Name(params)", for example "void Ns.Foo.Run(int count)".
        /// GetReturnType casts to MethodInfo, so passing a ConstructorInfo here throws
        /// InvalidCastException. FormatMember sends constructors to FormatConstructor instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatMethod(object method) {
            StringBuilder builder = new StringBuilder();
            AppendString(builder, GetTypeName(GetReturnType(method)));
            AppendString(builder, " ");
            AppendString(builder, GetTypeName(GetDeclaringType(method)));
            AppendString(builder, ".");
            AppendString(builder, GetMemberName(method));
            AppendString(builder, WrapParameters('(', GetMethodParameters(method), ')'));
            return builder.ToString();
        }

        /// <summary>
        /// Returns true when any of the method's parameters carries ParamArrayAttribute, by way of
        /// AnyParamsParameter and then ContainsParamsParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasParamsMethod(object method) {
            return AnyParamsParameter(GetMethodParameters(method));
        }

        /// <summary>
        /// Stops at the first params parameter it finds. An empty parameter array returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsParamsParameter(object parameters) {
            for (int index = 0; index < ((Array)parameters).Length; index++) {
                if (IsParamsParameter(((object[])parameters)[index]))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A parameter counts as params when ParamArrayAttribute is present on it at all. The
        /// lookup goes through GetParameterAttribute and GetFirstParameterAttribute, and only the
        /// null check on the first match matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsParamArray(object parameter) {
            ParamArrayAttribute attribute = (ParamArrayAttribute)GetParameterAttribute(GetTypeFromHandle(typeof(ParamArrayAttribute).TypeHandle), parameter);
            return attribute != null;
        }

        /// <summary>
        /// Compares Type objects by reference against a fixed list and maps those types to C#
        /// keywords. Types outside the list, such as float, string, byte and char, fall through to
        /// FullName, for example "System.Single". A null type passes every comparison and then
        /// throws NullReferenceException at IsArray.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatTypeName(Type type) {
            if (type == GetTypeFromHandle(typeof(int).TypeHandle))
                return "int";
            else if (type == GetTypeFromHandle(typeof(bool).TypeHandle))
                return "bool";
            else if (type == GetTypeFromHandle(typeof(object).TypeHandle))
                return "object";
            else if (type == GetTypeFromHandle(typeof(void).TypeHandle))
                return "void";
            else if (type == GetTypeFromHandle(typeof(double).TypeHandle))
                return "double";
            else if (type == GetTypeFromHandle(typeof(decimal).TypeHandle))
                return "decimal";
            else if (type == GetTypeFromHandle(typeof(long).TypeHandle))
                return "long";
            else if (type == GetTypeFromHandle(typeof(uint).TypeHandle))
                return "uint";
            else if (type == GetTypeFromHandle(typeof(ulong).TypeHandle))
                return "ulong";
            else if (type == GetTypeFromHandle(typeof(short).TypeHandle))
                return "short";
            else if (type == GetTypeFromHandle(typeof(ushort).TypeHandle))
                return "ushort";
            else if (type.IsArray) {
                // The element type is formatted recursively, then "[]" is appended once per rank.
                // For int[][] the element type int[] formats as "int[]", and rank 1 adds one more
                // "[]", giving "int[][]".
                string name = (string)GetTypeName(type.GetElementType());
                for (int index = 0; index < type.GetArrayRank(); index++)
                    name = (string)ConcatTwo(name, "[]");

                return name;
            } else {
                // FullName marks nested types with '+', for example "Outer+Inner".
                return type.FullName;
            }
        }

        /// <summary>
        /// Nine types count as numeric. byte, sbyte and char are not in the list and return false.
        /// float is in this list even though FormatTypeName has no keyword for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNumericType(Type type) {
            if (type == GetTypeFromHandle(typeof(int).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(uint).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(long).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(ulong).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(short).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(ushort).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(decimal).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(float).TypeHandle))
                return true;
            else if (type == GetTypeFromHandle(typeof(double).TypeHandle))
                return true;

            return false;
        }

        /// <summary>
        /// Checks the same nine types as IsNumericType, but against the boxed value's runtime type.
        /// Null fails every is-test and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNumericValue(object value) {
            if (value is int)
                return true;
            else if (value is uint)
                return true;
            else if (value is long)
                return true;
            else if (value is ulong)
                return true;
            else if (value is short)
                return true;
            else if (value is ushort)
                return true;
            else if (value is decimal)
                return true;
            else if (value is float)
                return true;
            else if (value is double)
                return true;

            return false;
        }

        /// <summary>
        /// Any exception from Activator becomes null, for example when there is no public
        /// parameterless constructor, the type is abstract, the type is null, or the constructor
        /// throws. Null is also a real result for a Nullable type, so a null return alone does not
        /// mean failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TryCreateInstance(Type type) {
            try {
                return CreateInstance(type);
            } catch (Exception) {
            }

            return null;
        }

        /// <summary>
        /// Looks up attributes with inherit set to true and returns the first element of the array,
        /// or null if the array is empty. The parameter order here is (type, attributeType), the
        /// reverse of GetFirstMemberAttribute and GetFirstParameterAttribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstTypeAttribute(Type type, Type attributeType) {
            object[] attributes = (object[])GetMemberAttributes(type, attributeType, true);
            if (attributes.Length < 1)
                return null;

            return attributes[0];
        }

        /// <summary>
        /// Same lookup as GetFirstTypeAttribute, but the attribute type comes first and the member
        /// can be any MemberInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstMemberAttribute(Type attributeType, object member) {
            object attribute = null;

            object[] attributes = (object[])GetMemberAttributes(member, attributeType, true);
            if (attributes.Length > 0)
                attribute = attributes[0];

            return attribute;
        }

        /// <summary>
        /// Same lookup for a ParameterInfo, which must be passed as object. Null means no matching
        /// attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstParameterAttribute(Type attributeType, object parameter) {
            object[] attributes = (object[])GetParameterAttributes(parameter, attributeType, true);
            if (attributes.Length < 1)
                return null;

            return attributes[0];
        }

        /// <summary>
        /// Returns a new array with the same length and order as the input, holding each
        /// parameter's type. An empty input gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type[] GetParameterTypes(object parameters) {
            Type[] types = new Type[((Array)parameters).Length];

            for (int index = 0; index < types.Length; index++)
                types[index] = GetParameterType(((object[])parameters)[index]);

            return types;
        }

        /// <summary>
        /// Type.GetType(string) returns null when the name is not found, and without an
        /// assembly-qualified name it searches only the calling assembly and the core library. A
        /// non-string argument throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeByName(object typeName) {
            return Type.GetType((string)typeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotANumber(double value) {
            return double.IsNaN(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetDeclaringType(object member) {
            return ((MemberInfo)member).DeclaringType;
        }

        /// <summary>
        /// Returns the formatted name as object, and AppendString casts it back to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTypeName(Type type) {
            return FormatTypeName(type);
        }

        /// <summary>
        /// The builder is returned to allow chaining, but every caller ignores the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendString(object builder, object value) {
            return ((StringBuilder)builder).Append((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMethodParameters(object method) {
            return ((MethodBase)method).GetParameters();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WrapParameters(char open, object parameters, char close) {
            return FormatParameters(open, parameters, close);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetPropertyType(object property) {
            return ((PropertyInfo)property).PropertyType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMemberName(object member) {
            return ((MemberInfo)member).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIndexParameters(object property) {
            return ((PropertyInfo)property).GetIndexParameters();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetFieldType(object field) {
            return ((FieldInfo)field).FieldType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatPropertySignature(object property) {
            return FormatProperty(property);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatFieldSignature(object field) {
            return FormatField(field);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatConstructorSignature(object constructor) {
            return FormatConstructor(constructor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatMethodSignature(object method) {
            return FormatMethod(method);
        }

        /// <summary>
        /// string.Concat treats null parts as empty strings, so a null FullName still gives
        /// "[unknown: ]".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third) {
            return string.Concat((string)first, (string)second, (string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendChar(object builder, char value) {
            return ((StringBuilder)builder).Append(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsOutParameter(object parameter) {
            return ((ParameterInfo)parameter).IsOut;
        }

        /// <summary>
        /// IsIn reflects the In flag in metadata, which both C# in parameters and an explicit [In]
        /// attribute set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInParameter(object parameter) {
            return ((ParameterInfo)parameter).IsIn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsParamsParameter(object parameter) {
            return IsParamArray(parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetParameterType(object parameter) {
            return ((ParameterInfo)parameter).ParameterType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameterName(object parameter) {
            return ((ParameterInfo)parameter).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetReturnType(object method) {
            return ((MethodInfo)method).ReturnType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AnyParamsParameter(object parameters) {
            return ContainsParamsParameter(parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameterAttribute(Type attributeType, object parameter) {
            return GetFirstParameterAttribute(attributeType, parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second) {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Requires a public parameterless constructor unless the type is a value type, in which
        /// case Activator returns the boxed default value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(Type type) {
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Type derives from MemberInfo, which is why GetFirstTypeAttribute can pass a Type through
        /// this cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMemberAttributes(object member, Type attributeType, bool inherit) {
            return ((MemberInfo)member).GetCustomAttributes(attributeType, inherit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameterAttributes(object parameter, Type attributeType, bool inherit) {
            return ((ParameterInfo)parameter).GetCustomAttributes(attributeType, inherit);
        }
    }
}
