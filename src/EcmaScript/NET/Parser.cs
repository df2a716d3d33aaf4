/*
 * Gives the parser a set of static forwarding helpers. Each one takes its receiver and arguments
 * typed as object, casts them to concrete types such as string, Node, ScriptOrFnNode,
 * INodeFactory, ITokenStream, CompilerEnvirons, Hashtable or ObjArray, and performs a single call,
 * property access, indexer or operator. Reference results come back as object, so callers must
 * cast them again. The helpers hold no state and need no order among themselves; any sequence
 * comes from their callers. Because the casts are unchecked, a receiver of the wrong type throws
 * InvalidCastException, and a null receiver throws NullReferenceException at the forwarded member.
 * NoInlining stops the JIT from folding any helper into its caller.
 */
using System;
namespace EcmaScript.NET
{
	public partial class Parser
	{
		/// <summary>
		/// Formats the int with Convert.ToString, which uses the current culture; for example 42
		/// yields "42". The string comes back typed as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object IntToText(int value) =>System.Convert.ToString(value);
		/// <summary>
		/// Sends a runtime error to the supplied ErrorReporter and passes its result through
		/// unchanged. message, sourceName and lineSource are cast to string, so a null for any of
		/// them is forwarded as null. A null reporter throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReportRuntimeError(object reporter, object message, object sourceName, int line, object lineSource, int lineOffset) =>((EcmaScript.NET.ErrorReporter)reporter).RuntimeError((string)message, (string)sourceName, line, (string)lineSource, lineOffset);
		/// <summary>
		/// Property setter on the script or function node. A null name is cast and stored as null,
		/// and nothing is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSourceName(object node, object name)=>((EcmaScript.NET.ScriptOrFnNode)node).SourceName=(string)name;
		/// <summary>
		/// Stores the base line number exactly as given; no range check happens here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBaseLineno(object node, int value)=>((EcmaScript.NET.ScriptOrFnNode)node).BaseLineno=value;
		/// <summary>
		/// Stores the end line number as given. Nothing here checks that it is not less than the
		/// value set through SetBaseLineno.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetEndLineno(object node, int value)=>((EcmaScript.NET.ScriptOrFnNode)node).EndLineno=value;
		/// <summary>
		/// start and end are forwarded in that order. No reordering happens here, so swapped
		/// arguments reach setEncodedSourceBounds swapped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetEncodedSourceBounds(object node, int start, int end)=>((EcmaScript.NET.ScriptOrFnNode)node).setEncodedSourceBounds(start, end);
		/// <summary>
		/// The factory receives the call, with the script and body as its arguments; the script is
		/// not called directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AttachNodeToScript(object factory, object script, object body)=>((Ast.INodeFactory)factory).AttachToScript((EcmaScript.NET.ScriptOrFnNode)script, (EcmaScript.NET.Node)body);
		/// <summary>
		/// Reads a bool from the CompilerEnvirons; no state is kept here between calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsGeneratingSource(object environs) =>((EcmaScript.NET.CompilerEnvirons)environs).isGeneratingSource();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDecompiledSource(object decompiler) =>((EcmaScript.NET.Decompiler)decompiler).GetSource();
		/// <summary>
		/// Passes the int straight to the factory's GetChild and returns the result as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetChildNode(object factory, int value) =>((Ast.INodeFactory)factory).GetChild(value);
		/// <summary>
		/// Returns GetOffset's int result unchanged; no boxing is involved.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDecompilerOffset(object decompiler, int value) =>((EcmaScript.NET.Decompiler)decompiler).GetOffset(value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteDecompiledName(object decompiler, object name)=>((EcmaScript.NET.Decompiler)decompiler).WriteName((string)name);
		/// <summary>
		/// Bool option read from the CompilerEnvirons, forwarded without caching.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAllowMemberExprAsFunctionName(object environs) =>((EcmaScript.NET.CompilerEnvirons)environs).isAllowMemberExprAsFunctionName();
		/// <summary>
		/// Builds a name node from a string. It differs from CreateStringNode only in which factory
		/// member is called.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateNameNode(object factory, object name) =>((Ast.INodeFactory)factory).CreateName((string)name);
		/// <summary>
		/// Builds a string node through the factory's CreateString; the text argument must be a
		/// string or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateStringNode(object factory, object text) =>((Ast.INodeFactory)factory).CreateString((string)text);
		/// <summary>
		/// Returns the int from addFunction unchanged. The function argument must be a
		/// FunctionNode, or the cast fails first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int RegisterFunction(object script, object function) =>((EcmaScript.NET.ScriptOrFnNode)script).addFunction((EcmaScript.NET.FunctionNode)function);
		/// <summary>
		/// Returns hasParamOrVar's bool for the name. A non-string name throws InvalidCastException
		/// before the node is consulted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasParamOrVar(object script, object name) =>((EcmaScript.NET.ScriptOrFnNode)script).hasParamOrVar((string)name);
		/// <summary>
		/// Declared void, so the caller gets no confirmation value from addParam.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddParameter(object script, object name)=>((EcmaScript.NET.ScriptOrFnNode)script).addParam((string)name);
		/// <summary>
		/// Forwards one token code to EmitToken; the int is passed as is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EmitTokenCode(object decompiler, int token)=>((EcmaScript.NET.Decompiler)decompiler).EmitToken(token);
		/// <summary>
		/// Returns ReadCode's int result for the given token unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ReadDecompiledCode(object decompiler, int token) =>((EcmaScript.NET.Decompiler)decompiler).ReadCode(token);
		/// <summary>
		/// Returns the Context.Versions enum value directly rather than as object, so callers need
		/// no cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static EcmaScript.NET.Context.Versions GetLanguageVersion(object environs) =>((EcmaScript.NET.CompilerEnvirons)environs).LanguageVersion;
		/// <summary>
		/// The two ints sit at positions two and four of the factory call, between the function and
		/// the statements. Their order here fixes their order there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateFunctionNode(object factory, object function, int first, object statements, int second) =>((Ast.INodeFactory)factory).CreateFunction((EcmaScript.NET.FunctionNode)function, first, (EcmaScript.NET.Node)statements, second);
		/// <summary>
		/// nodeType comes first, then left and right. The factory call keeps that order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateBinaryNode(object factory, int nodeType, object left, object right) =>((Ast.INodeFactory)factory).CreateBinary(nodeType, (EcmaScript.NET.Node)left, (EcmaScript.NET.Node)right);
		/// <summary>
		/// The operand comes before the int here, the reverse of CreateBinaryNode's argument order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateUnaryNode(object factory, object operand, int value) =>((Ast.INodeFactory)factory).CreateUnary((EcmaScript.NET.Node)operand, value);
		/// <summary>
		/// Calls Dispose through IDisposable. Any disposable object works; a non-disposable object
		/// throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReleaseResources(object disposable)=>((System.IDisposable)disposable).Dispose();
		/// <summary>
		/// The Hashtable indexer returns null for a missing key. A null result therefore cannot
		/// tell a missing key from one stored with null; use TableHasKey to separate them. A null
		/// key throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupTableEntry(object table, object key) =>((System.Collections.Hashtable)table)[key];
		/// <summary>
		/// Forwards a node and an int to CreateLabel.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateLabelNode(object factory, object node, int value) =>((Ast.INodeFactory)factory).CreateLabel((EcmaScript.NET.Node)node, value);
		/// <summary>
		/// Three nodes and an int, forwarded in the same order to CreateTernary.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateTernaryNode(object factory, object first, object second, object third, int value) =>((Ast.INodeFactory)factory).CreateTernary((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third, value);
		/// <summary>
		/// Declared void, so no value comes back to the caller from this helper.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CreateIfNode(object factory, object first, object second, object third)=>((Ast.INodeFactory)factory).CreateIf((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third);
		/// <summary>
		/// Declared void. The node is handed to the factory's AddStatement with nothing returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddStatementNode(object factory, object node)=>((Ast.INodeFactory)factory).AddStatement((EcmaScript.NET.Node)node);
		/// <summary>
		/// Forwards three nodes to CreateLoop in the given order; any of them may be null after the
		/// cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateLoopNode(object factory, object first, object second, object third) =>((Ast.INodeFactory)factory).CreateLoop((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third);
		/// <summary>
		/// Three nodes in order to CreateCall. The result comes back as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateCallNode(object factory, object first, object second, object third) =>((Ast.INodeFactory)factory).CreateCall((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third);
		/// <summary>
		/// string.Equals(string) is ordinal and case sensitive: "a" with "A" gives false. A null
		/// text throws NullReferenceException, while a null other gives false. StringsEqual below
		/// accepts null on both sides.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool TextEquals(object text, object other) =>((string)text).Equals((string)other);
		/// <summary>
		/// Four nodes plus a bool, with the bool forwarded as the last argument of CreateForLoop.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateForLoopNode(object factory, object first, object second, object third, object fourth, bool flag) =>((Ast.INodeFactory)factory).CreateForLoop((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third, (EcmaScript.NET.Node)fourth, flag);
		/// <summary>
		/// Five nodes forwarded in fixed order. Each must be a Node or null, or its cast fails
		/// before the factory is called.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateTryNode(object factory, object first, object second, object third, object fourth, object fifth) =>((Ast.INodeFactory)factory).CreateTry((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third, (EcmaScript.NET.Node)fourth, (EcmaScript.NET.Node)fifth);
		/// <summary>
		/// The name is cast to string and precedes the two nodes and the int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateVarDeclaration(object factory, object name, object first, object second, int value) =>((Ast.INodeFactory)factory).CreateVarDeclaration((string)name, (EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, value);
		/// <summary>
		/// Three nodes and an int, in the same order as the factory's CreateSwitch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateSwitchNode(object factory, object first, object second, object third, int value) =>((Ast.INodeFactory)factory).CreateSwitch((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, (EcmaScript.NET.Node)third, value);
		/// <summary>
		/// A node and an int go to CreateWith; the result comes back as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateWithNode(object factory, object node, int value) =>((Ast.INodeFactory)factory).CreateWith((EcmaScript.NET.Node)node, value);
		/// <summary>
		/// Returns the ObjArray's size() as an int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStackSize(object array) => ((EcmaScript.NET.Collections.ObjArray)array).size();
		/// <summary>
		/// Returns peek() from the ObjArray typed as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object PeekStack(object array) =>((EcmaScript.NET.Collections.ObjArray)array).peek();
		/// <summary>
		/// The node comes before the int in the call to CreateReturn.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateReturnNode(object factory, object node, int value) =>((Ast.INodeFactory)factory).CreateReturn((EcmaScript.NET.Node)node, value);
		/// <summary>
		/// Takes only a node, with no int, unlike the neighbouring Create helpers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateThrowNode(object factory, object node) =>((Ast.INodeFactory)factory).CreateThrow((EcmaScript.NET.Node)node);
		/// <summary>
		/// The node and int are forwarded to CreateBreak in that order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateBreakNode(object factory, object node, int value) =>((Ast.INodeFactory)factory).CreateBreak((EcmaScript.NET.Node)node, value);
		/// <summary>
		/// Two nodes then an int, forwarded to CreateIndex.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateIndexNode(object factory, object first, object second, int value) =>((Ast.INodeFactory)factory).CreateIndex((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, value);
		/// <summary>
		/// A node and an int to CreateMember.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateMemberNode(object factory, object node, int value) =>((Ast.INodeFactory)factory).CreateMember((EcmaScript.NET.Node)node, value);
		/// <summary>
		/// Only a kind code is passed; no node argument is involved.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateConstantNode(object factory, int kind)=>((Ast.INodeFactory)factory).CreateConstant(kind);
		/// <summary>
		/// A node and an int to CreateNew.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateNewNode(object factory, object node, int value) =>((Ast.INodeFactory)factory).CreateNew((EcmaScript.NET.Node)node, value);
		/// <summary>
		/// The string == operator compares by value, ordinally. Two nulls give true, "a" with null
		/// gives false, and it never throws for string or null arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringsEqual(object left, object right) =>(string)left==(string)right;
		/// <summary>
		/// Zero-based indexer: ("abc", 1) gives 'b'. An index of 3 or more on "abc", or any
		/// negative index, throws IndexOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static char GetCharAt(object text, int index) =>((string)text)[index];
		/// <summary>
		/// String.Concat treats null as empty, so (null, "x") gives "x" and ("a", "b") gives "ab".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatText(object left, object right) =>System.String.Concat((string)left, (string)right);
		/// <summary>
		/// Calls addChildToBack on the parent with the child as its argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AppendChildNode(object parent, object child)=>((EcmaScript.NET.Node)parent).addChildToBack((EcmaScript.NET.Node)child);
		/// <summary>
		/// Hashtable.Synchronized returns a thread-safe wrapper over the same table, not a copy.
		/// Writes through the wrapper are seen in the original table.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateSynchronizedTable(object table)=>System.Collections.Hashtable.Synchronized((System.Collections.Hashtable)table);
		/// <summary>
		/// ContainsKey reports presence even when the stored value is null. A null key throws
		/// ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool TableHasKey(object table, object key) =>((System.Collections.Hashtable)table).ContainsKey(key);
		/// <summary>
		/// The indexer setter adds a missing key or replaces an existing value. A duplicate key
		/// overwrites silently instead of throwing, as Add would.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTableEntry(object table, object key, object value)=>((System.Collections.Hashtable)table)[key]=value;
		/// <summary>
		/// Remove on a key that is not present does nothing and raises no error.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveTableEntry(object table, object key)=>((System.Collections.Hashtable)table).Remove(key);
		/// <summary>
		/// Two nodes forwarded to CreateCompoundAssign in order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateCompoundAssign(object factory, object first, object second) =>((Ast.INodeFactory)factory).CreateCompoundAssign((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second);
		/// <summary>
		/// The factory builds a node from an int kind alone.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateNodeOfKind(object factory, int kind) =>((Ast.INodeFactory)factory).CreateNodeOfKind(kind);
		/// <summary>
		/// The name is cast to string and passed to addVar; nothing is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddVariable(object script, object name)=>((EcmaScript.NET.ScriptOrFnNode)script).addVar((string)name);
		/// <summary>
		/// Same argument order as CreateBinaryNode, but it calls the factory's CreateInfix.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateInfixNode(object factory, int nodeType, object left, object right) =>((Ast.INodeFactory)factory).CreateInfix(nodeType, (EcmaScript.NET.Node)left, (EcmaScript.NET.Node)right);
		/// <summary>
		/// Condition, true branch, then false branch, forwarded in that order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateConditionalNode(object factory, object condition, object ifTrue, object ifFalse) =>((Ast.INodeFactory)factory).CreateConditional((EcmaScript.NET.Node)condition, (EcmaScript.NET.Node)ifTrue, (EcmaScript.NET.Node)ifFalse);
		/// <summary>
		/// nodeType first, then the node.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateTypeOfNode(object factory, int nodeType, object node) =>((Ast.INodeFactory)factory).CreateTypeOf(nodeType, (EcmaScript.NET.Node)node);
		/// <summary>
		/// The int, the bool and then the node, in the factory's order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateGroupNode(object factory, int nodeType, bool flag, object node) =>((Ast.INodeFactory)factory).CreateGroup(nodeType, flag, (EcmaScript.NET.Node)node);
		/// <summary>
		/// Reads the current token type from the ITokenStream.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetTokenType(object tokenStream) => ((Scanning.ITokenStream)tokenStream).GetTokenType();
		/// <summary>
		/// Trim removes leading and trailing whitespace, so "  x y " becomes "x y". A null text
		/// throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimText(object text) => ((string)text).Trim();
		/// <summary>
		/// StartsWith(string) compares using the current culture. An empty prefix always gives
		/// true, and a null prefix throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool TextStartsWith(object text, object prefix) =>((string)text).StartsWith((string)prefix);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AppendDecompiledLine(object decompiler, object text)=>((EcmaScript.NET.Decompiler)decompiler).AppendLine((string)text);
		/// <summary>
		/// The name is cast to string, then looked up through the factory; the result comes back as
		/// object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupNameEntry(object factory, object name) =>((Ast.INodeFactory)factory).LookupName((string)name);
		/// <summary>
		/// Returns the stream's bool; it is called on the token stream itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HasMoreTokens(object tokenStream) => ((Scanning.ITokenStream)tokenStream).HasMoreTokens();
		/// <summary>
		/// Returns the next token's int from ReadNextToken.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ReadNextToken(object tokenStream) => ((Scanning.ITokenStream)tokenStream).ReadNextToken();
		/// <summary>
		/// nodeType, then the node, passed to CreateExpression.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateExpressionNode(object factory, int nodeType, object node) =>((Ast.INodeFactory)factory).CreateExpression(nodeType, (EcmaScript.NET.Node)node);
		/// <summary>
		/// The node is followed by two strings and an int. Both strings are cast, so either may be
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreatePropertyNode(object factory, object node, object first, object second, int value) =>((Ast.INodeFactory)factory).CreateProperty((EcmaScript.NET.Node)node, (string)first, (string)second, value);
		/// <summary>
		/// Two nodes and an int go to CreateBlock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateBlockNode(object factory, object first, object second, int value) =>((Ast.INodeFactory)factory).CreateBlock((EcmaScript.NET.Node)first, (EcmaScript.NET.Node)second, value);
		/// <summary>
		/// A node, a string name, a second node and an int, in that order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateLabeledNode(object factory, object node, object name, object second, int value) =>((Ast.INodeFactory)factory).CreateLabeled((EcmaScript.NET.Node)node, (string)name, (EcmaScript.NET.Node)second, value);
		/// <summary>
		/// Calls the static Context.ReportRuntimeError, so unlike ReportRuntimeError above it needs
		/// no reporter instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReportContextRuntimeError(object message, object sourceName, int lineno, object lineSource, int lineOffset) =>EcmaScript.NET.Context.ReportRuntimeError((string)message, (string)sourceName, lineno, (string)lineSource, lineOffset);
		/// <summary>
		/// The @ makes add a verbatim identifier, naming the ObjArray member add.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AppendToArray(object array, object item)=>((EcmaScript.NET.Collections.ObjArray)array).@add(item);
		/// <summary>
		/// The ObjArray is passed whole to CreateArgumentList along with the int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateArgumentList(object factory, object array, int value) =>((Ast.INodeFactory)factory).CreateArgumentList((EcmaScript.NET.Collections.ObjArray)array, value);
		/// <summary>
		/// Forwards any object to ScriptRuntime.ToValue and returns the result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConvertToValue(object value) =>EcmaScript.NET.ScriptRuntime.ToValue(value);
		/// <summary>
		/// Returns a double from the stream's ReadNumber.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double ReadNumericValue(object tokenStream) => ((Scanning.ITokenStream)tokenStream).ReadNumber();
		/// <summary>
		/// Writes a double through WriteNumber; nothing is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteDecompiledNumber(object decompiler, double number) =>((EcmaScript.NET.Decompiler)decompiler).WriteNumber(number);
		/// <summary>
		/// Wraps a double through ScriptRuntime.WrapNumber and returns the result as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BoxNumber(double number) =>EcmaScript.NET.ScriptRuntime.WrapNumber(number);
		/// <summary>
		/// Builds a block from an entire ObjArray rather than from separate nodes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateBlockFromList(object factory, object array) =>((Ast.INodeFactory)factory).CreateBlockFromList((EcmaScript.NET.Collections.ObjArray)array);
		/// <summary>
		/// Passes an int index to the factory's GetNodeByIndex.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetNodeByIndex(object factory, int index) =>((Ast.INodeFactory)factory).GetNodeByIndex(index);
		/// <summary>
		/// Builds a number node from a double value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateNumberNodeFromValue(object factory, double number) =>((Ast.INodeFactory)factory).CreateNumber(number);
		/// <summary>
		/// Returns a token to the stream through PushBackToken.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void PushBackToken(object tokenStream, int token)=>((Scanning.ITokenStream)tokenStream).PushBackToken(token);
		/// <summary>
		/// Two strings go to WritePair in the given order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteDecompiledPair(object decompiler, object first, object second)=>((EcmaScript.NET.Decompiler)decompiler).WritePair((string)first, (string)second);
		/// <summary>
		/// Returns addRegexp's int for the pattern and flags strings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int RegisterRegexp(object script, object pattern, object flags) =>((EcmaScript.NET.ScriptOrFnNode)script).addRegexp((string)pattern, (string)flags);
		/// <summary>
		/// Builds a literal node from an int kind.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateLiteralNode(object factory, int kind) =>((Ast.INodeFactory)factory).CreateLiteral(kind);
		/// <summary>
		/// Inverse of StringsEqual: ("a", "a") gives false, and (null, "a") gives true, without
		/// throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringsDiffer(object left, object right) =>(string)left!=(string)right;
	}
}
