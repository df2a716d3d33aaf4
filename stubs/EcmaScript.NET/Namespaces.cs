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
		void agv(Node node);
		void e0PmbnuXd(ScriptOrFnNode script, Node body);
		void k94uQWwew(Node first, Node second, Node third);
		Node agw(Node node, int value);
		Node agx(string name, Node first, Node second, int value);
		Node agy(int kind);
		Node agz(FunctionNode function, int first, Node statements, int second);
		Node aha(Node first, Node second, Node third);
		Node ahc(ObjArray array);
		Node ahe(int nodeType, Node left, Node right);
		Node AJPWfNksE(Node node, int value);
		Node cSakBuKdG(string name);
		Node fj2Ldx6u9(Node condition, Node ifTrue, Node ifFalse);
		Node FLnZOQNBt(int nodeType, Node node);
		Node FuHhNsKiv(Node node, int value);
		Node GByMjqZaL(Node first, Node second, Node third, int value);
		Node gHfeg4mQy(int nodeType, bool flag, Node node);
		Node gO70ALE1b(Node node, int value);
		Node H9FdANEVv(Node first, Node second);
		Node h9nEggb3b(int kind);
		Node HJNvOIR3t(Node first, Node second, Node third, int value);
		Node HOrTCLnie(Node first, Node second, int value);
		Node HsFyRrCDx(Node operand, int value);
		Node ixOtd4tHg(Node first, Node second, int value);
		Node J4P38MhWv(ObjArray array, int value);
		Node jmR1C8FJK(string text);
		Node K1Rxk4FOZ(Node first, Node second, Node third, Node fourth, Node fifth);
		Node KjjNN82jY(Node first, Node second, Node third);
		Node lLIAM50TE(int nodeType, Node node);
		Node M774ZYmsv(int nodeType, Node left, Node right);
		Node ntc2XrqZ1(int kind);
		Node QIEraIt73(Node node);
		Node qJaoqGkFe(Node node, int value);
		Node qV0HfATYo(Node first, Node second, Node third, Node fourth, bool flag);
		Node r8qI76het(int value);
		Node RbLJv6rgv(int index);
		Node SStgQRXw5(double number);
		Node v69O31yDr(Node node, int value);
		Node y82jGTvIQ(Node node, string name, Node second, int value);
		Node y9Vbn02NV(Node node, string first, string second, int value);
		Node yVLceoH7c(string name);
	}
}

namespace EcmaScript.NET.Scanning
{
	internal interface ITokenStream
	{
		int GByMjqZaL();
		bool alo();
		int HOrTCLnie();
		double qi8QHa3VR();
		void alr(int token);
	}
}

namespace EcmaScript.NET.Helpers
{
	internal static class HelperCalls
	{
		internal static object c1baIkDoC(object a, object b) => throw new NotSupportedException();
		internal static object e0PmbnuXd(object a, object b, object c, object d) => throw new NotSupportedException();
		internal static object Forward(object a, object b, object c, int d) => throw new NotSupportedException();
	}
}

namespace TypeNameFormatting
{
	internal sealed partial class TypeNameFormatter
	{
		private static void QVWJFy8ZqhbqIjIGgbg(TypeNameFormatter a) { }
	}
}
