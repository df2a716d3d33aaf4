// Stand-in for the missing part of the EcmaScript.NET engine.
using System;

namespace EcmaScript.NET.Debugging
{
	public interface DebugFrame
	{
		void OnDebuggerStatement(Context cx);
		void OnLineChange(Context cx, int lineNumber);
		void OnExceptionThrown(Context cx, Exception ex);
	}
}

namespace EcmaScript.NET.Types
{
	public class BuiltinFunction { }

	public class IdFunctionObject { }

	public class BaseFunction
	{
		/// <summary>
		/// Throws in this stub, where the engine's BaseFunction creates the new object for a
		/// constructor call.
		/// </summary>
		public IScriptable CreateObject(Context a, IScriptable b) => throw new NotSupportedException();
	}

	public class Continuation
	{
		public object Implementation => throw new NotSupportedException();
		public static bool IsContinuationConstructor(IdFunctionObject a) => throw new NotSupportedException();
	}
}

namespace EcmaScript.NET.Ast
{
	using EcmaScript.NET.Collections;

	internal interface INodeFactory
	{
		void AddStatement(Node node);
		void AttachToScript(ScriptOrFnNode script, Node body);
		void CreateIf(Node first, Node second, Node third);
		Node CreateLabel(Node node, int value);
		Node CreateVarDeclaration(string name, Node first, Node second, int value);
		Node CreateConstant(int kind);
		Node CreateFunction(FunctionNode function, int first, Node statements, int second);
		Node CreateCall(Node first, Node second, Node third);
		Node CreateBlockFromList(ObjArray array);
		Node CreateBinary(int nodeType, Node left, Node right);
		Node CreateBreak(Node node, int value);
		Node CreateName(string name);
		Node CreateConditional(Node condition, Node ifTrue, Node ifFalse);
		Node CreateTypeOf(int nodeType, Node node);
		Node CreateWith(Node node, int value);
		Node CreateSwitch(Node first, Node second, Node third, int value);
		Node CreateGroup(int nodeType, bool flag, Node node);
		Node CreateNew(Node node, int value);
		Node CreateCompoundAssign(Node first, Node second);
		Node CreateLiteral(int kind);
		Node CreateTernary(Node first, Node second, Node third, int value);
		Node CreateBlock(Node first, Node second, int value);
		Node CreateUnary(Node operand, int value);
		Node CreateIndex(Node first, Node second, int value);
		Node CreateArgumentList(ObjArray array, int value);
		Node CreateString(string text);
		Node CreateTry(Node first, Node second, Node third, Node fourth, Node fifth);
		Node CreateLoop(Node first, Node second, Node third);
		Node CreateExpression(int nodeType, Node node);
		Node CreateInfix(int nodeType, Node left, Node right);
		Node CreateNodeOfKind(int kind);
		Node CreateThrow(Node node);
		Node CreateMember(Node node, int value);
		Node CreateForLoop(Node first, Node second, Node third, Node fourth, bool flag);
		Node GetChild(int value);
		Node GetNodeByIndex(int index);
		Node CreateNumber(double number);
		Node CreateReturn(Node node, int value);
		Node CreateLabeled(Node node, string name, Node second, int value);
		Node CreateProperty(Node node, string first, string second, int value);
		Node LookupName(string name);
	}
}

namespace EcmaScript.NET.Scanning
{
	internal interface ITokenStream
	{
		int GetTokenType();
		bool HasMoreTokens();
		int ReadNextToken();
		double ReadNumber();
		void PushBackToken(int token);
	}
}

namespace EcmaScript.NET.Helpers
{
	internal static class HelperCalls
	{
		internal static object Add(object a, object b) => throw new NotSupportedException();
		internal static object InvokeCall(object a, object b, object c, object d) => throw new NotSupportedException();
		internal static object Forward(object a, object b, object c, int d) => throw new NotSupportedException();
	}
}

namespace TypeNameFormatting
{
	internal sealed partial class TypeNameFormatter
	{
		private static void InitializeInstance(TypeNameFormatter a) { }
	}
}
