/*
 * Implements the value-level work of a stack interpreter for a script language, in which each
 * stack slot either holds an object or holds UniqueTag.DoubleMark. A DoubleMark slot keeps its
 * number at the same index in a parallel double array. Addition and argument gathering read and
 * write that pair of arrays together, so any DoubleMark slot must already have its number in the
 * double array when these helpers run. Bytecode emission grows the shared code buffer through
 * programCounter. Executed instruction totals build up on the Context and are reported once they
 * pass its threshold. Most other members are static wrappers that cast object parameters to their
 * real types and forward one call, so a wrong argument type fails with InvalidCastException at the
 * cast.
 */
using System;
using System.IO;
using EcmaScript.NET.Collections;
namespace EcmaScript.NET
{
	public partial class Interpreter
	{
        /// <summary>
        /// Adds the values in slots c and c+1 of the object stack a, using b as its parallel double
        /// array, under script + rules. If either operand is an IScriptable, AddObjectOperands does
        /// the work and d is passed through unchanged. Otherwise a string operand means
        /// concatenation, and in all remaining cases both operands become numbers. The result is
        /// always written to slot c, either as an object in a or as DoubleMark plus a value in b;
        /// slot c+1 is read but never changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DoAdd(object a, object b, int c, object d)
        {
            object[] stack = (object[])a;
            double[] sDbl = (double[])b;
            object rhs = stack[c + 1];
            object lhs = stack[c];
            double number;
            bool leftRightOrder;
            // When the right operand is an unboxed number, it is held in number. leftRightOrder
            // true records that the number was on the right, so later steps can keep the original
            // operand order.
            if (rhs == UniqueTag.DoubleMark) 
            {
                number = sDbl[c + 1];
                if (lhs == UniqueTag.DoubleMark) 
                {
                    // Fast path where both slots are unboxed. Slot c already carries DoubleMark,
                    // so only its double is updated: for example, 2 + 3 leaves sDbl[c] as 5 with
                    // no allocation.
                    sDbl[c] += number;
                    return;
                }
                leftRightOrder = true;
            }
            else if (lhs == UniqueTag.DoubleMark) 
            {
                // Only the left side is unboxed, so number takes its value and lhs is reassigned
                // to the other operand. From here on lhs always names the non-numeric operand, and
                // leftRightOrder false says the number came first.
                number = sDbl[c];
                lhs = rhs;
                leftRightOrder = false;
            }
            else 
            {
                // Neither slot is unboxed. IScriptable is tested before string, so an object added
                // to a string goes to AddObjectOperands rather than being concatenated here.
                if (lhs is IScriptable || rhs is IScriptable) 
                {
                    stack[c] = AddObjectOperands(lhs, rhs, d);
                }
                else if (lhs is string) 
                {
                    string left = (string)lhs;
                    // The string side is used as is; only the other operand goes through
                    // ConvertToString before ConcatStrings joins them in source order.
                    string right = (string)ConvertToString(rhs);
                    stack[c] = ConcatStrings(left, right);
                }
                else if (rhs is string) 
                {
                    string left = (string)ConvertToString(lhs);
                    string right = (string)rhs;
                    stack[c] = ConcatStrings(left, right);
                }
                else 
                {
                    double left = IsSpecialNumber(lhs) ? ToDouble(lhs) : ToNumber(lhs);
                    double right = IsSpecialNumber(rhs) ? ToDouble(rhs) : ToNumber(rhs);
                    stack[c] = UniqueTag.DoubleMark;
                    sDbl[c] = left + right;
                }
                return;
            }
            // Mixed case with one unboxed number. The number is boxed into rhs, and the operands
            // are swapped back when the number was originally on the left, so AddObjectOperands
            // sees them in source order.
            if (lhs is IScriptable) 
            {
                rhs = number;
                if (!leftRightOrder) 
                {
                    object temp = lhs;
                    lhs = rhs;
                    rhs = temp;
                }
                stack[c] = AddObjectOperands(lhs, rhs, d);
            }
            else if (lhs is string) 
            {
                string text = (string)lhs;
                // Example: with lhs "x" and number 1 taken from the right slot, leftRightOrder is
                // true and the result is ConcatStrings("x", NumberToString(1)). Had the 1 been in
                // slot c instead, the number text would come first.
                string numberText = (string)NumberToString(number);
                if (leftRightOrder) 
                {
                    stack[c] = ConcatStrings(text, numberText);
                }
                else 
                {
                    stack[c] = ConcatStrings(numberText, text);
                }
            }
            else 
            {
                // lhs is neither a string nor an IScriptable, so it is converted as in the general
                // case and added to the unboxed number; the result stays unboxed in slot c.
                double left = IsSpecialNumber(lhs) ? ToDouble(lhs) : ToNumber(lhs);
                stack[c] = UniqueTag.DoubleMark;
                sDbl[c] = left + number;
            }
        }
        /// <summary>
        /// Appends the opcode v at programCounter in interpreterData.codeBytes. The buffer is grown
        /// through GrowCodeBuffer first when fewer than three bytes remain, for example with N
        /// equal to 10 and a length of 12. Only the opcode byte is written; programCounter moves
        /// past it and two further bytes, which this method leaves as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddGotoOp(int v)
        {
            sbyte[] bArray = (sbyte[])interpreterData.codeBytes;
            int N = programCounter;
            if (N + 3 > bArray.Length) 
            {
                // bArray is rebound to the array GrowCodeBuffer returns, so the write below lands
                // in the grown buffer and not the old one.
                bArray = GrowCodeBuffer(3);
            }
            bArray[N] = (sbyte)v;
            programCounter = N + 1 + 2;
        }
        /// <summary>
        /// Builds a plain argument array from d consecutive stack slots starting at c, replacing
        /// each DoubleMark slot with its value from the double array b, boxed as a double. A count
        /// of 0 returns the shared ScriptRuntime.EmptyArgs instead of a new array, and a negative
        /// count makes the allocation throw OverflowException. Example: with c 4 and d 2, slots
        /// holding "s" and DoubleMark, and 7 at index 5 of b, the result is { "s", 7.0 }.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object[] CollectArguments(object a, object b, int c, int d)
        {
            object[] result = d == 0 ? ScriptRuntime.EmptyArgs : new object[d];
            for (int i = 0; i != d; ++i) 
            {
                object value = ((object[])a)[c + i];
                if (value == UniqueTag.DoubleMark) 
                {
                    value = ((double[])b)[c + i];
                }
                result[i] = value;
            }
            return result;
        }
        /// <summary>
        /// Adds to cx.instructionCount the difference between the frame's flO8tllUb and VbcGQEdtK
        /// fields, plus the extra count c. Once the total is above cx.instructionThreshold,
        /// NotifyInstructionCount receives the context and that total, and the counter restarts at
        /// zero. Each notification therefore covers only the instructions since the previous one,
        /// and a total exactly equal to the threshold does not yet notify.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddInstructionCount(object a, object b, int c)
        {
            Context cx = (Context)a;
            Interpreter.ExecutionFrame frame = (Interpreter.ExecutionFrame)b;
            cx.instructionCount = cx.instructionCount + (frame.flO8tllUb - frame.VbcGQEdtK + c);
            if (cx.instructionCount > cx.instructionThreshold) 
            {
                NotifyInstructionCount(a, cx.instructionCount);
                cx.instructionCount = 0;
            }
        }
        /// <summary>
        /// Gives each instance its own stringIdMap, an ObjToIntMap created with argument 20, and
        /// its own empty literalList. Entries added through one Interpreter are therefore never
        /// seen by another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Interpreter()
        {
            this.stringIdMap = new ObjToIntMap(20);
            this.literalList = new ObjArray();
        }
        /// <summary>
        /// This wrapper and all those below forward exactly one call. NoInlining keeps each one a
        /// real method call, so each stays a separate frame in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TestCodeFlag(int a) { return HasCodeFlag(a); }
        /// <summary>
        /// Convert.ToString on an int formats with the current culture, so the minus sign of a
        /// negative value follows that culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object IntToText(int a) { return Convert.ToString(a); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckIntFlag(int a) { return HasIntFlag(a); }
        /// <summary>
        /// Passes the code straight to Token.name; no range check is done here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TokenName(int token) { return Token.name(token); }
        /// <summary>
        /// Constant result; AlwaysFalse below returns the opposite, and both fit wherever a
        /// bool-returning call is expected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() { return true; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() { return false; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsTokenFlag(int a) { return HasTokenFlag(a); }
        /// <summary>
        /// Returns the process-wide Console.Out writer as an object. Text sent to it through
        /// WriteLineTo or WriteText mixes with every other console output in the process.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConsoleOut() { return Console.Out; }
        /// <summary>
        /// a must be a Node and b a ScriptOrFnNode, or the casts throw InvalidCastException; a null
        /// b is passed on to toStringTree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NodeToStringTree(object a, object b) { return ((Node)a).toStringTree((ScriptOrFnNode)b); }
        /// <summary>
        /// b must be a string or null; a null string makes WriteLine emit only the line terminator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineTo(object a, object b) { ((TextWriter)a).WriteLine((string)b); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFunctionNode(object a, int i) { return ((ScriptOrFnNode)a).getFunctionNode(i); }
        /// <summary>
        /// Returns Context.Versions directly rather than object, so the caller gets the enum
        /// without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Context.Versions GetLanguageVersion(object a) { return ((CompilerEnvirons)a).LanguageVersion; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSourceName(object a) { return ((ScriptOrFnNode)a).SourceName; }
        /// <summary>
        /// Delegates to Helpers.HelperCalls and adds nothing around the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddValues(object a, object b) { return Helpers.HelperCalls.Add(a, b); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeScriptCall(object a, object b, object c, object d) { return Helpers.HelperCalls.InvokeCall(a, b, c, d); }
        /// <summary>
        /// This accessor and the three FunctionNode ones below require a FunctionNode; a node of
        /// any other type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFunctionType(object a) { return ((FunctionNode)a).FunctionType; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RequiresActivation(object a) { return ((FunctionNode)a).RequiresActivation; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFunctionName(object a) { return ((FunctionNode)a).FunctionName; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IgnoresDynamicScope(object a) { return ((FunctionNode)a).IgnoreDynamicScope; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool UsesDynamicScope(object a) { return ((CompilerEnvirons)a).UseDynamicScope; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastChild(object a) { return ((Node)a).LastChild; }
        /// <summary>
        /// Array.Copy throws when either range falls outside its array or the element types cannot
        /// be converted. Overlapping ranges within one array are copied as if through a temporary
        /// buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyArray(object a, int b, object c, int d, int e) { Array.Copy((Array)a, b, (Array)c, d, e); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMapSize(object a) { return ((ObjToIntMap)a).size(); }
        /// <summary>
        /// The iterator wrappers each expose one step of ObjToIntMap.Iterator: start, done, Key,
        /// Value and next. The caller drives the loop by calling them in its own order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewMapIterator(object a) { return ((ObjToIntMap)a).newIterator(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartIterator(object a) { ((ObjToIntMap.Iterator)a).start(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetIteratorKey(object a) { return ((ObjToIntMap.Iterator)a).Key; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetIteratorValue(object a) { return ((ObjToIntMap.Iterator)a).Value; }
        /// <summary>
        /// Returns whatever Context.CodeBug returns, typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CodeBug() { return Context.CodeBug(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AdvanceIterator(object a) { ((ObjToIntMap.Iterator)a).next(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsIteratorDone(object a) { return ((ObjToIntMap.Iterator)a).done(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetParamAndVarCount(object a) { return ((ScriptOrFnNode)a).ParamAndVarCount; }
        /// <summary>
        /// The names come back typed as object, so the caller casts them to the type it expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParamAndVarNames(object a) { return ((ScriptOrFnNode)a).ParamAndVarNames; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetParamCount(object a) { return ((ScriptOrFnNode)a).ParamCount; }
        /// <summary>
        /// Start and end of the encoded source are read through two separate wrappers, each casting
        /// a to ScriptOrFnNode again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetEncodedSourceStart(object a) { return ((ScriptOrFnNode)a).EncodedSourceStart; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetEncodedSourceEnd(object a) { return ((ScriptOrFnNode)a).EncodedSourceEnd; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetArraySize(object a) { return ((ObjArray)a).size(); }
        /// <summary>
        /// Returns the ObjArray contents produced by its ToArray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToObjectArray(object a) { return ((ObjArray)a).ToArray(); }
        /// <summary>
        /// Returns nothing; the only effect is whatever HandleNode does with a.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ProcessNode(object a) { HandleNode(a); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFunctionCount(object a) { return ((ScriptOrFnNode)a).FunctionCount; }
        /// <summary>
        /// Casts a to Interpreter and calls its Finish, so it can finish any Interpreter instance,
        /// not only the one that owns the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FinishInterpreter(object a) { ((Interpreter)a).Finish(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRegexpCount(object a) { return ((ScriptOrFnNode)a).RegexpCount; }
        /// <summary>
        /// Context.CurrentContext is read on each call, not cached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentContext() { return Context.CurrentContext; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetContextValue(object a) { return ((Context)a).GetValue(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRegexpString(object a, int index) { return ((ScriptOrFnNode)a).getRegexpString(index); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRegexpFlags(object a, int index) { return ((ScriptOrFnNode)a).getRegexpFlags(index); }
        /// <summary>
        /// a must be a RegExpProxy and b a Context, while c and d must be strings or null; any
        /// other types fail at the casts before Compile runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CompileRegexp(object a, object b, object c, object d) { return ((RegExpProxy)a).Compile((Context)b, (string)c, (string)d); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLineNumber(object a) { return ((Node)a).Lineno; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFirstChild(object a) { return ((Node)a).FirstChild; }
        /// <summary>
        /// Unlike GetIntProp below, this call supplies no default value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetExistingIntProp(object a, int propType) { return ((Node)a).getExistingIntProp(propType); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNextNode(object a) { return ((Node)a).Next; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PutIntProp(object a, int propType, int prop) { ((Node)a).putIntProp(propType, prop); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFinally(object a) { return ((Node.Jump)a).Finally; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStringValue(object a) { return ((Node)a).String; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetIntProp(object a, int propType, int defaultValue) { return ((Node)a).getIntProp(propType, defaultValue); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetParamOrVarIndex(object a, object b) { return ((ScriptOrFnNode)a).getParamOrVarIndex((string)b); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDoubleValue(object a) { return ((Node)a).Double; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProp(object a, int propType) { return ((Node)a).getProp(propType); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToArray(object a, object b) { ((ObjArray)a).@add(b); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLabelId(object a) { return ((Node)a).labelId(); }
        /// <summary>
        /// Uses the labelId overload that takes an argument, while GetLabelId above uses the one
        /// without.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelId(object a, int labelId) { ((Node)a).labelId(labelId); }
        /// <summary>
        /// PutUintEntry writes to a UintMap, whereas GetMapValue and PutMapValue below work on an
        /// ObjToIntMap keyed by object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PutUintEntry(object a, int key, int value) { ((UintMap)a).put(key, value); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMapValue(object a, object b, int defaultValue) { return ((ObjToIntMap)a).Get(b, defaultValue); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PutMapValue(object a, object b, int value) { ((ObjToIntMap)a).put(b, value); }
        /// <summary>
        /// a must be an object[], and a string[] also passes through array covariance.
        /// string.Concat throws ArgumentNullException for a null array and treats null elements as
        /// empty strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object a) { return string.Concat((object[])a); }
        /// <summary>
        /// Binds to the string.Concat(object, object) overload, so null arguments count as empty
        /// strings, as they also do in ConcatTriple below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatPair(object a, object b) { return string.Concat(a, b); }
        /// <summary>
        /// Pushes any text buffered in the writer out to its destination.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object a) { ((TextWriter)a).Flush(); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatTriple(object a, object b, object c) { return string.Concat(a, b, c); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteText(object a, object b) { ((TextWriter)a).Write((string)b); }
        /// <summary>
        /// These lookup wrappers pass their arguments through unchanged and return the lookup
        /// result as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ResolveTokenCode(int a) { return LookupTokenCode(a); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveTokenName(int a) { return LookupTokenName(a); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ResolveIndex(object a, int b) { return LookupIndex(a, b); }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ResolveSlot(object a, int b) { return LookupSlot(a, b); }
    }
}
