// Stand-in for the missing part of the EcmaScript.NET engine.
using System;
using EcmaScript.NET.Collections;
using EcmaScript.NET.Types;

namespace EcmaScript.NET
{
	public partial class Interpreter
	{
		internal class ExecutionFrame
		{
			internal int flO8tllUb, VbcGQEdtK;
			internal object cloneFrozen() => throw new NotSupportedException();
		}

		private InterpreterData interpreterData;
		private int programCounter;
		private ObjToIntMap stringIdMap;
		private ObjArray literalList;

		private static object ConvertToString(object a) => throw new NotSupportedException();
		private static object AddObjectOperands(object a, object b, object c) => throw new NotSupportedException();
		private static object ConcatStrings(string a, string b) => throw new NotSupportedException();
		private static object NumberToString(double a) => throw new NotSupportedException();
		private sbyte[] GrowCodeBuffer(int a) => throw new NotSupportedException();
		private static void NotifyInstructionCount(object a, int b) => throw new NotSupportedException();
		private static bool HasCodeFlag(int a) => throw new NotSupportedException();
		private static bool HasIntFlag(int a) => throw new NotSupportedException();
		private static bool HasTokenFlag(int a) => throw new NotSupportedException();
		private static void HandleNode(object a) => throw new NotSupportedException();
		private void Finish() => throw new NotSupportedException();
		private static int LookupTokenCode(int a) => throw new NotSupportedException();
		private static object LookupTokenName(int a) => throw new NotSupportedException();
		private static int LookupIndex(object a, int b) => throw new NotSupportedException();
		private static int LookupSlot(object a, int b) => throw new NotSupportedException();
		private static int ReadIndexedValue(object a, int b) => throw new NotSupportedException();
		private static void HandleLongCall(object a, object b, object c, object d, object e, int f, int g, object h, object i, object j) => throw new NotSupportedException();
		private static object HandleTripleCall(object a, object b, object c) => throw new NotSupportedException();
		private static bool CheckContinuationValue(object a) => throw new NotSupportedException();
		private static void StoreSlot(object a, object b, object c) => throw new NotSupportedException();
		private static void StoreNumericSlot(object a, object b, double c) => throw new NotSupportedException();
		private static double ReadDoubleSlot(object a, int b) => throw new NotSupportedException();
		private static bool CheckIndexedSlot(object a, int b) => throw new NotSupportedException();
		private static void StoreIndexedSlot(object a, object b, int c) => throw new NotSupportedException();
		private static int ReadIntSlot(object a, int b) => throw new NotSupportedException();
		private static void InvokeWithArguments(object a, object b, int c, object d) => throw new NotSupportedException();
		private static void StoreFunctionValue(object a, object b, object c) => throw new NotSupportedException();
		private static void RaiseAt(object a, object b, int c) => throw new NotSupportedException();
		private static void StoreSlotValue(object a, object b, object c, int d) => throw new NotSupportedException();
		private static int ComputeStackDepth(object a, bool b) => throw new NotSupportedException();
	}

	internal class InterpreterData
	{
		internal object codeBytes;
	}

	public class Context
	{
		public enum Versions { }
		internal int instructionCount, instructionThreshold;
		/// <summary>
		/// Throws in this stub. The engine's Context.CurrentContext returns the context bound to
		/// the current thread, or null when there is none.
		/// </summary>
		public static Context CurrentContext => throw new NotSupportedException();
		internal static object CodeBug() => throw new NotSupportedException();
		internal static object ReportRuntimeError(string a, string b, int c, string d, int e) => throw new NotSupportedException();
		internal object GetValue() => throw new NotSupportedException();
	}

	public class CompilerEnvirons
	{
		public Context.Versions LanguageVersion => throw new NotSupportedException();
		public bool UseDynamicScope => throw new NotSupportedException();
		public bool isGeneratingSource() => throw new NotSupportedException();
		public bool isAllowMemberExprAsFunctionName() => throw new NotSupportedException();
	}

	/// <summary>
	/// Every member of this stub throws NotSupportedException, where the engine's Node returns its
	/// child and sibling links, line number and stored properties.
	/// </summary>
	public class Node
	{
		public class Jump
		{
			public Node Finally => throw new NotSupportedException();
		}

		public Node FirstChild => throw new NotSupportedException();
		public Node LastChild => throw new NotSupportedException();
		public Node Next => throw new NotSupportedException();
		public int Lineno => throw new NotSupportedException();
		public string String => throw new NotSupportedException();
		public double Double => throw new NotSupportedException();
		public string toStringTree(ScriptOrFnNode a) => throw new NotSupportedException();
		public object getProp(int a) => throw new NotSupportedException();
		public int getIntProp(int a, int b) => throw new NotSupportedException();
		public int getExistingIntProp(int a) => throw new NotSupportedException();
		public void putIntProp(int a, int b) => throw new NotSupportedException();
		public int labelId() => throw new NotSupportedException();
		public void labelId(int a) => throw new NotSupportedException();
		public void addChildToBack(Node a) => throw new NotSupportedException();
	}

	public class ScriptOrFnNode
	{
		public string SourceName { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
		public int BaseLineno { set => throw new NotSupportedException(); }
		public int EndLineno { set => throw new NotSupportedException(); }
		public int EncodedSourceStart => throw new NotSupportedException();
		public int EncodedSourceEnd => throw new NotSupportedException();
		public int FunctionCount => throw new NotSupportedException();
		public int RegexpCount => throw new NotSupportedException();
		public int ParamCount => throw new NotSupportedException();
		public int ParamAndVarCount => throw new NotSupportedException();
		public string[] ParamAndVarNames => throw new NotSupportedException();
		public FunctionNode getFunctionNode(int a) => throw new NotSupportedException();
		public string getRegexpString(int a) => throw new NotSupportedException();
		public string getRegexpFlags(int a) => throw new NotSupportedException();
		public int getParamOrVarIndex(string a) => throw new NotSupportedException();
		public void setEncodedSourceBounds(int a, int b) => throw new NotSupportedException();
		public int addFunction(FunctionNode a) => throw new NotSupportedException();
		public bool hasParamOrVar(string a) => throw new NotSupportedException();
		public void addParam(string a) => throw new NotSupportedException();
		public void addVar(string a) => throw new NotSupportedException();
		public int addRegexp(string a, string b) => throw new NotSupportedException();
	}

	public class FunctionNode
	{
		public int FunctionType => throw new NotSupportedException();
		public string FunctionName => throw new NotSupportedException();
		public bool RequiresActivation => throw new NotSupportedException();
		public bool IgnoreDynamicScope => throw new NotSupportedException();
	}

	public class Decompiler
	{
		internal object GetSource() => throw new NotSupportedException();
		internal int GetOffset(int a) => throw new NotSupportedException();
		internal void WriteName(string a) => throw new NotSupportedException();
		internal void EmitToken(int a) => throw new NotSupportedException();
		internal void AppendLine(string a) => throw new NotSupportedException();
		internal int ReadCode(int a) => throw new NotSupportedException();
		internal void WriteNumber(double a) => throw new NotSupportedException();
		internal void WritePair(string a, string b) => throw new NotSupportedException();
	}

	public class Token
	{
		public static string name(int a) => throw new NotSupportedException();
	}

	public class UniqueTag
	{
		/// <summary>
		/// Left null in this stub, where the engine's UniqueTag.DoubleMark is a UniqueTag instance.
		/// </summary>
		public static readonly UniqueTag DoubleMark;
	}

	public interface IScriptable
	{
		object Get(string name, IScriptable start);
		object Put(string name, IScriptable start, object value);
	}

	public interface ICallable
	{
		object Call(Context cx, IScriptable scope, IScriptable thisObj, object[] args);
	}

	public interface IFunction
	{
		object Construct(Context cx, IScriptable scope, object[] args);
	}

	public interface IRef { }

	public interface ErrorReporter
	{
		object RuntimeError(string message, string sourceName, int line, string lineSource, int lineOffset);
	}

	public interface RegExpProxy
	{
		object Compile(Context cx, string source, string flags);
	}

	public class SecurityController
	{
		public object callWithDomain(object a, Context b, ICallable c, IScriptable d, IScriptable e, object[] f) => throw new NotSupportedException();
	}

	public class ScriptableObject
	{
		public static IScriptable GetTopLevelScope(IScriptable a) => throw new NotSupportedException();
		public void DefineGetter(string a, ICallable b) => throw new NotSupportedException();
		public void DefineSetter(string a, ICallable b) => throw new NotSupportedException();
	}

	public class IdEnumeration
	{
		public object Current(Context a) => throw new NotSupportedException();
		public bool MoveNext() => throw new NotSupportedException();
	}

	public class Enumeration
	{
		public class EnumerationSource
		{
			public object GetEnumeration(Context a, bool b) => throw new NotSupportedException();
		}
	}

	public class ScriptConvert
	{
		public static double ToNumber(object a) => throw new NotSupportedException();
		public static long ToUint32(double a) => throw new NotSupportedException();
	}

	/// <summary>
	/// Every method here throws NotSupportedException instead of carrying out the engine's runtime
	/// operation.
	/// </summary>
	public class ScriptRuntime
	{
		/// <summary>
		/// Left null in this stub, where the engine's ScriptRuntime.EmptyArgs is a zero-length
		/// object array.
		/// </summary>
		public static readonly object[] EmptyArgs;
		internal static object ToValue(object a) => throw new NotSupportedException();
		internal static object WrapNumber(double a) => throw new NotSupportedException();
		public static void initFunction(Context a, IScriptable b, BuiltinFunction c, int d, bool e) => throw new NotSupportedException();
		public static bool hasTopCall(Context a) => throw new NotSupportedException();
		public static object DoTopCall(ICallable a, Context b, IScriptable c, IScriptable d, object[] e) => throw new NotSupportedException();
		public static bool cmp_LE(object a, object b) => throw new NotSupportedException();
		public static bool cmp_LT(object a, object b) => throw new NotSupportedException();
		public static bool In(object a, object b, Context c) => throw new NotSupportedException();
		public static bool InstanceOf(object a, object b, Context c) => throw new NotSupportedException();
		public static bool EqualsNumber(double a, object b) => throw new NotSupportedException();
		public static bool eq(object a, object b) => throw new NotSupportedException();
		public static bool shallowEq(object a, object b) => throw new NotSupportedException();
		public static object bind(Context a, IScriptable b, string c) => throw new NotSupportedException();
		public static object setName(IScriptable a, object b, Context c, IScriptable d, string e) => throw new NotSupportedException();
		public static object delete(object a, object b, Context c) => throw new NotSupportedException();
		public static object getObjectProp(object a, string b, Context c) => throw new NotSupportedException();
		public static object setObjectProp(object a, string b, object c, Context d) => throw new NotSupportedException();
		public static object propIncrDecr(object a, string b, Context c, int d) => throw new NotSupportedException();
		public static object getObjectElem(object a, object b, Context c) => throw new NotSupportedException();
		public static object getObjectIndex(object a, double b, Context c) => throw new NotSupportedException();
		public static object setObjectElem(object a, object b, object c, Context d) => throw new NotSupportedException();
		public static object setObjectIndex(object a, double b, object c, Context d) => throw new NotSupportedException();
		public static object elemIncrDecr(object a, object b, Context c, int d) => throw new NotSupportedException();
		public static object refGet(IRef a, Context b) => throw new NotSupportedException();
		public static object refSet(IRef a, object b, Context c) => throw new NotSupportedException();
		public static object refDel(IRef a, Context b) => throw new NotSupportedException();
		public static object refIncrDecr(IRef a, Context b, int c) => throw new NotSupportedException();
		public static object getNameFunctionAndThis(string a, Context b, IScriptable c) => throw new NotSupportedException();
		public static object lastStoredScriptable(Context a) => throw new NotSupportedException();
		public static object getPropFunctionAndThis(object a, string b, Context c) => throw new NotSupportedException();
		public static object GetElemFunctionAndThis(object a, object b, Context c) => throw new NotSupportedException();
		public static object getValueFunctionAndThis(object a, Context b) => throw new NotSupportedException();
		public static object newSpecial(Context a, object b, object[] c, IScriptable d, int e) => throw new NotSupportedException();
		public static object callSpecial(Context a, ICallable b, IScriptable c, object[] d, IScriptable e, IScriptable f, int g, string h, int i) => throw new NotSupportedException();
		public static object callRef(ICallable a, IScriptable b, object[] c, Context d) => throw new NotSupportedException();
		public static object NotFunctionError(object a) => throw new NotSupportedException();
		public static object Typeof(object a) => throw new NotSupportedException();
		public static object TypeofName(IScriptable a, string b) => throw new NotSupportedException();
		public static object name(Context a, IScriptable b, string c) => throw new NotSupportedException();
		public static object nameIncrDecr(IScriptable a, string b, int c) => throw new NotSupportedException();
		public static object enterWith(object a, Context b, IScriptable c) => throw new NotSupportedException();
		public static object leaveWith(IScriptable a) => throw new NotSupportedException();
		public static object NewCatchScope(Exception a, IScriptable b, string c, Context d, IScriptable e) => throw new NotSupportedException();
		public static object specialRef(object a, string b, Context c) => throw new NotSupportedException();
		public static object memberRef(object a, object b, Context c, int d) => throw new NotSupportedException();
		public static object memberRef(object a, object b, object c, Context d, int e) => throw new NotSupportedException();
		public static object nameRef(object a, Context b, IScriptable c, int d) => throw new NotSupportedException();
		public static object nameRef(object a, object b, Context c, IScriptable d, int e) => throw new NotSupportedException();
		public static object newObjectLiteral(object[] a, object[] b, Context c, IScriptable d) => throw new NotSupportedException();
		public static object newArrayLiteral(object[] a, int[] b, Context c, IScriptable d) => throw new NotSupportedException();
		public static object enterDotQuery(object a, IScriptable b) => throw new NotSupportedException();
		public static object updateDotQuery(bool a, IScriptable b) => throw new NotSupportedException();
		public static object leaveDotQuery(IScriptable a) => throw new NotSupportedException();
		public static object setDefaultNamespace(object a, Context b) => throw new NotSupportedException();
		public static object escapeAttributeValue(object a, Context b) => throw new NotSupportedException();
		public static object escapeTextValue(object a, Context b) => throw new NotSupportedException();
	}
}
