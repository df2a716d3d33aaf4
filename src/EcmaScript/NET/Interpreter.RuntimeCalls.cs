/*
 * Static call-through helpers for the interpreter. Each method is marked NoInlining, so the JIT
 * keeps it as a separate call rather than folding it into its caller. Most of them take loosely
 * typed object arguments and cast each one to the concrete type the target expects, such as
 * Context, IScriptable, ICallable, string, StringBuilder or ObjArray. They then forward to
 * ScriptRuntime, ScriptConvert, a collection, a DebugFrame or another Interpreter member, and
 * return that result unchanged. None of the helpers keeps state of its own. A wrong argument type
 * shows up only at run time as an InvalidCastException from the cast, while a null passes a
 * reference cast and fails later, wherever it is dereferenced.
 */
using System;
using System.Text;
using EcmaScript.NET.Collections;
using EcmaScript.NET.Debugging;
using EcmaScript.NET.Types;

namespace EcmaScript.NET {
    public partial class Interpreter
    {
        /// <summary>
        /// Forwards to ReadIndexedValue with both arguments unchanged. The code argument stays an
        /// object, so any check of its type happens in the callee, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetIndexedValue(object code, int index)
        {
            return ReadIndexedValue(code, index);
        }
    
        /// <summary>
        /// Exposes the Keys of a UintMap typed as plain object, so the caller must cast it back. A
        /// map argument that is not a UintMap throws InvalidCastException before Keys is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUintMapKeys(object map)
        {
            return ((UintMap)map).Keys;
        }
    
        /// <summary>
        /// Calls peek on the ObjArray. PushObjArray and PopObjArray call push and pop on the same
        /// kind of object, and these three helpers are the ObjArray stack operations in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PeekObjArray(object array)
        {
            return ((ObjArray)array).peek();
        }
    
        /// <summary>
        /// Fills a destination object[] that the caller supplies, using the ObjArray ToArray
        /// overload that takes a target array. Nothing is allocated or returned here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyObjArrayTo(object array, object target)
        {
            ((ObjArray)array).ToArray((object[])target);
        }
    
        /// <summary>
        /// Reads StringBuilder.Length, the number of chars appended so far. For example, after
        /// appending "ab" and then 'c', it is 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBuilderLength(object builder)
        {
            return ((StringBuilder)builder).Length;
        }
    
        /// <summary>
        /// Returns Environment.NewLine boxed as object. It is "\r\n" on Windows and "\n" on
        /// Unix-like systems, so text built with it differs by platform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }
    
        /// <summary>
        /// StringBuilder.Append returns the same builder instance, so the returned object can be
        /// used to chain further appends. A null text appends nothing and does not throw, but a
        /// non-string text throws InvalidCastException at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendString(object builder, object text)
        {
            return ((StringBuilder)builder).Append((string)text);
        }
    
        /// <summary>
        /// A null text passes the string cast and then throws NullReferenceException when Length is
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }
    
        /// <summary>
        /// Appends a single char and, like AppendString, hands back the same StringBuilder so calls
        /// can be chained.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendChar(object builder, char value)
        {
            return ((StringBuilder)builder).Append(value);
        }
    
        /// <summary>
        /// StringBuilder.Append(int) formats the number in decimal, so 42 appends the two chars '4'
        /// and '2'. The builder itself is returned for chaining.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendInt(object builder, int value)
        {
            return ((StringBuilder)builder).Append(value);
        }
    
        /// <summary>
        /// Searches from startIndex onward and returns the absolute position of the first match, or
        /// -1. For example, IndexOfFrom("a,b,c", ",", 2) skips the comma at 1 and returns 3.
        /// String.IndexOf(string, int) compares using the current culture. A null value throws
        /// ArgumentNullException, and a startIndex past the text length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfFrom(object text, object value, int startIndex)
        {
            return ((String)text).IndexOf((string)value, startIndex);
        }
    
        /// <summary>
        /// Indexes the string directly. GetCharAt("abc", 1) is 'b', while an index below 0 or at or
        /// past the length, such as 3 here, throws IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static char GetCharAt(object text, int index)
        {
            return ((string)text)[index];
        }
    
        /// <summary>
        /// Takes length chars starting at startIndex, so SubstringRange("abcdef", 2, 3) yields
        /// "cde". If startIndex plus length runs past the end, String.Substring throws
        /// ArgumentOutOfRangeException instead of truncating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }
    
        /// <summary>
        /// Takes everything from startIndex to the end, so SubstringFrom("abcdef", 4) yields "ef".
        /// A startIndex equal to the length yields an empty string rather than throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int startIndex)
        {
            return ((string)text).Substring(startIndex);
        }
    
        /// <summary>
        /// Passes all four arguments to Helpers.HelperCalls.Forward with no casts and returns its
        /// result. The meaning of flags is settled by that callee alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ForwardHelperCall(object first, object second, object third, int flags)
        {
            return Helpers.HelperCalls.Forward(first, second, third, flags);
        }
    
        /// <summary>
        /// Casts each argument and calls ScriptRuntime.initFunction. The function argument must be
        /// a BuiltinFunction, while type and fromEvalCode are passed through as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitFunction(object context, object scope, object function, int type, bool fromEvalCode)
        {
            ScriptRuntime.initFunction((Context)context, (IScriptable)scope, (BuiltinFunction)function, type, fromEvalCode);
        }
    
        /// <summary>
        /// Asks ScriptRuntime.hasTopCall about the given Context. DoTopCall further down is the
        /// related ScriptRuntime entry point that performs a top call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasTopCall(object context)
        {
            return ScriptRuntime.hasTopCall((Context)context);
        }
    
        /// <summary>
        /// Routes a call through SecurityController.callWithDomain. securityDomain is passed on
        /// without a cast. The callable, scope, this object and args are cast to ICallable,
        /// IScriptable, IScriptable and object[] respectively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallWithDomain(object controller, object securityDomain, object context, object callable, object scope, object thisObj, object args)
        {
            return ((SecurityController)controller).callWithDomain(securityDomain, (Context)context, (ICallable)callable, (IScriptable)scope, (IScriptable)thisObj, (object[])args);
        }
    
        /// <summary>
        /// Forwards ten arguments in the same order to HandleLongCall. The two int parameters sit
        /// sixth and seventh and have the same type, so swapping them here would still compile but
        /// would hand the callee the wrong values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DelegateLongCall(object arg1, object arg2, object arg3, object arg4, object arg5, int arg6, int arg7, object arg8, object arg9, object arg10)
        {
            HandleLongCall(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
        }
    
        /// <summary>
        /// Forwards its three arguments to HandleTripleCall in order and returns that result
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DelegateTripleCall(object arg1, object arg2, object arg3)
        {
            return HandleTripleCall(arg1, arg2, arg3);
        }
    
        /// <summary>
        /// Casts to System.IDisposable and calls Dispose. An object that does not implement it
        /// throws InvalidCastException, and a null throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }
    
        /// <summary>
        /// Casts the five arguments and returns the result of ScriptRuntime.DoTopCall. The args
        /// argument must be null or an array that converts to object[]; through array covariance,
        /// an array of another reference type such as string[] also passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DoTopCall(object callable, object context, object scope, object thisObj, object args)
        {
            return ScriptRuntime.DoTopCall((ICallable)callable, (Context)context, (IScriptable)scope, (IScriptable)thisObj, (object[])args);
        }
    
        /// <summary>
        /// Reads the Implementation property of a Continuation and returns it typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetContinuationImplementation(object continuation)
        {
            return ((Continuation)continuation).Implementation;
        }
    
        /// <summary>
        /// Calls push on the ObjArray. The value is not cast, so any object, including null, is
        /// handed to push.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PushObjArray(object array, object value)
        {
            ((ObjArray)array).push(value);
        }
    
        /// <summary>
        /// Calls cloneFrozen on the ExecutionFrame and returns the result typed as object. A frame
        /// of any other type fails at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CloneFrozenFrame(object frame)
        {
            return ((ExecutionFrame)frame).cloneFrozen();
        }
    
        /// <summary>
        /// Delegates to CheckContinuationValue and returns its boolean unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsContinuationValue(object value)
        {
            return CheckContinuationValue(value);
        }
    
        /// <summary>
        /// SetSlot, SetNumericSlot and GetDoubleSlot forward to StoreSlot, StoreNumericSlot and
        /// ReadDoubleSlot with their arguments in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSlot(object arg1, object arg2, object arg3)
        {
            StoreSlot(arg1, arg2, arg3);
        }
    
        /// <summary>
        /// The value arrives as a double and is passed on unboxed, unlike SetSlot, whose third
        /// argument is an object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumericSlot(object arg1, object arg2, double value)
        {
            StoreNumericSlot(arg1, arg2, value);
        }
    
        /// <summary>
        /// Reads a double at index through ReadDoubleSlot and returns it without boxing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDoubleSlot(object arg1, int index)
        {
            return ReadDoubleSlot(arg1, index);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ToNumber(object value)
        {
            return ScriptConvert.ToNumber(value);
        }
    
        /// <summary>
        /// IsLessOrEqual and IsLessThan hand both operands uncast to ScriptRuntime.cmp_LE and
        /// cmp_LT. Any coercion of mixed operand types happens inside ScriptRuntime, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLessOrEqual(object left, object right)
        {
            return ScriptRuntime.cmp_LE(left, right);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLessThan(object left, object right)
        {
            return ScriptRuntime.cmp_LT(left, right);
        }
    
        /// <summary>
        /// Takes property first and target second, in the order ScriptRuntime.In expects. Both are
        /// object, so swapping them would compile and test the wrong membership.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsInOperator(object property, object target, object context)
        {
            return ScriptRuntime.In(property, target, (Context)context);
        }
    
        /// <summary>
        /// Takes value first and type second, as ScriptRuntime.InstanceOf expects. Only the context
        /// is cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsInstanceOf(object value, object type, object context)
        {
            return ScriptRuntime.InstanceOf(value, type, (Context)context);
        }
    
        /// <summary>
        /// Compares an unboxed double with an arbitrary value through ScriptRuntime.EqualsNumber. A
        /// caller that already holds a number can use this instead of boxing it for IsEqual.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CompareDoubleToObject(double number, object value)
        {
            return ScriptRuntime.EqualsNumber(number, value);
        }
    
        /// <summary>
        /// IsEqual forwards to ScriptRuntime.eq, and IsShallowEqual further down forwards to
        /// ScriptRuntime.shallowEq. They are separate calls with the operands in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEqual(object left, object right)
        {
            return ScriptRuntime.eq(left, right);
        }
    
        /// <summary>
        /// Answers with TypeNameFormatting.TypeNameFormatter.IsNumericValue, passing value
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSpecialNumber(object value)
        {
            return TypeNameFormatting.TypeNameFormatter.IsNumericValue(value);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ToDouble(object value)
        {
            return Convert.ToDouble(value);
        }
    
        /// <summary>
        /// Forwards both operands uncast to ScriptRuntime.shallowEq.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsShallowEqual(object left, object right)
        {
            return ScriptRuntime.shallowEq(left, right);
        }
    
        /// <summary>
        /// HasIndexedSlot and SetIndexedSlot forward to CheckIndexedSlot and StoreIndexedSlot. In
        /// SetIndexedSlot the index is the third parameter, whereas in HasIndexedSlot it is the
        /// second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasIndexedSlot(object arg1, int index)
        {
            return CheckIndexedSlot(arg1, index);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIndexedSlot(object arg1, object arg2, int index)
        {
            StoreIndexedSlot(arg1, arg2, index);
        }
    
        /// <summary>
        /// Reads an int at index through ReadIntSlot. It has the same shape as GetIndexedValue at
        /// the top of the class but calls a different member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetIntSlot(object code, int index)
        {
            return ReadIntSlot(code, index);
        }
    
        /// <summary>
        /// The result is a long because the unsigned 32-bit range, up to 4294967295, does not fit
        /// in an int. Narrowing it to int would wrap values above 2147483647 to negatives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long ToUint32(double d)
        {
            return ScriptConvert.ToUint32(d);
        }
    
        /// <summary>
        /// Passes the two objects, count as an int, and then arg4 to InvokeWithArguments in that
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeWithArgs(object arg1, object arg2, int count, object arg4)
        {
            InvokeWithArguments(arg1, arg2, count, arg4);
        }
    
        /// <summary>
        /// Casts name to string, so a non-string name fails with InvalidCastException here rather
        /// than inside ScriptRuntime.bind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BindName(object context, object scope, object name)
        {
            return ScriptRuntime.bind((Context)context, (IScriptable)scope, (string)name);
        }
    
        /// <summary>
        /// Casts bound and scope to IScriptable and name to string, then returns the result of
        /// ScriptRuntime.setName. The value goes through uncast, so any script value can be stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetName(object bound, object value, object context, object scope, object name)
        {
            return ScriptRuntime.setName((IScriptable)bound, value, (Context)context, (IScriptable)scope, (string)name);
        }
    
        /// <summary>
        /// The key stays an object, so keys of any type reach ScriptRuntime.delete uncast. Only the
        /// context is cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DeleteProperty(object target, object key, object context)
        {
            return ScriptRuntime.delete(target, key, (Context)context);
        }
    
        /// <summary>
        /// GetObjectProperty and SetObjectProperty take the property as a string name.
        /// GetObjectElement and SetObjectElement take an uncast element, and GetObjectIndex and
        /// SetObjectIndex take a double index. Choose the variant that matches the key already at
        /// hand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetObjectProperty(object target, object property, object context)
        {
            return ScriptRuntime.getObjectProp(target, (string)property, (Context)context);
        }
    
        /// <summary>
        /// Registers getter under name through ScriptableObject.DefineGetter. The target must be a
        /// ScriptableObject, not just any IScriptable, or the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DefineGetterProperty(object target, object name, object getter)
        {
            ((ScriptableObject)target).DefineGetter((string)name, (ICallable)getter);
        }
    
        /// <summary>
        /// Setter counterpart of DefineGetterProperty, with the same cast requirements on target,
        /// name and the ICallable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DefineSetterProperty(object target, object name, object setter)
        {
            ((ScriptableObject)target).DefineSetter((string)name, (ICallable)setter);
        }
    
        /// <summary>
        /// The new value is passed uncast, and the result of ScriptRuntime.setObjectProp is
        /// returned to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetObjectProperty(object target, object property, object value, object context)
        {
            return ScriptRuntime.setObjectProp(target, (string)property, value, (Context)context);
        }
    
        /// <summary>
        /// The incrDecrMask bits are passed unchanged to ScriptRuntime.propIncrDecr and interpreted
        /// there. ElementIncrDecr, RefIncrDecr and NameIncrDecr take a parameter of the same name
        /// and pass it on the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PropertyIncrDecr(object target, object property, object context, int incrDecrMask)
        {
            return ScriptRuntime.propIncrDecr(target, (string)property, (Context)context, incrDecrMask);
        }
    
        /// <summary>
        /// Element lookup that leaves element unconverted, so ScriptRuntime.getObjectElem receives
        /// the original key object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetObjectElement(object target, object element, object context)
        {
            return ScriptRuntime.getObjectElem(target, element, (Context)context);
        }
    
        /// <summary>
        /// Index lookup with the key already a double, so no boxed number is needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetObjectIndex(object target, double dblIndex, object context)
        {
            return ScriptRuntime.getObjectIndex(target, dblIndex, (Context)context);
        }
    
        /// <summary>
        /// Element store: both element and value reach ScriptRuntime.setObjectElem uncast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetObjectElement(object target, object element, object value, object context)
        {
            return ScriptRuntime.setObjectElem(target, element, value, (Context)context);
        }
    
        /// <summary>
        /// Index store with an unboxed double index. The value passes uncast to
        /// ScriptRuntime.setObjectIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetObjectIndex(object target, double dblIndex, object value, object context)
        {
            return ScriptRuntime.setObjectIndex(target, dblIndex, value, (Context)context);
        }
    
        /// <summary>
        /// Forwards the uncast element and the mask to ScriptRuntime.elemIncrDecr.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ElementIncrDecr(object target, object element, object context, int incrDecrMask)
        {
            return ScriptRuntime.elemIncrDecr(target, element, (Context)context, incrDecrMask);
        }
    
        /// <summary>
        /// GetRefValue, SetRefValue, DeleteRef and RefIncrDecr each cast reference to IRef and call
        /// the matching ScriptRuntime ref method. A reference that is not an IRef fails at the
        /// cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRefValue(object reference, object context)
        {
            return ScriptRuntime.refGet((IRef)reference, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetRefValue(object reference, object value, object context)
        {
            return ScriptRuntime.refSet((IRef)reference, value, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DeleteRef(object reference, object context)
        {
            return ScriptRuntime.refDel((IRef)reference, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RefIncrDecr(object reference, object context, int incrDecrMask)
        {
            return ScriptRuntime.refIncrDecr((IRef)reference, (Context)context, incrDecrMask);
        }
    
        /// <summary>
        /// GetNameFunctionAndThis, GetPropFunctionAndThis, GetElemFunctionAndThis and
        /// GetValueFunctionAndThis start from a name, a property, an element or a plain value
        /// respectively. Each returns whatever its ScriptRuntime counterpart returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNameFunctionAndThis(object name, object context, object scope)
        {
            return ScriptRuntime.getNameFunctionAndThis((string)name, (Context)context, (IScriptable)scope);
        }
    
        /// <summary>
        /// Casts context and returns the result of ScriptRuntime.lastStoredScriptable for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastStoredScriptable(object context)
        {
            return ScriptRuntime.lastStoredScriptable((Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPropFunctionAndThis(object target, object property, object context)
        {
            return ScriptRuntime.getPropFunctionAndThis(target, (string)property, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetElemFunctionAndThis(object target, object element, object context)
        {
            return ScriptRuntime.GetElemFunctionAndThis(target, element, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValueFunctionAndThis(object value, object context)
        {
            return ScriptRuntime.getValueFunctionAndThis(value, (Context)context);
        }
    
        /// <summary>
        /// Passes the two objects, then start and count as ints, to CollectArguments in the same
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetArguments(object first, object second, int start, int count)
        {
            return CollectArguments(first, second, start, count);
        }
    
        /// <summary>
        /// Forwards to ScriptRuntime.newSpecial. The function argument is left uncast, args must
        /// convert to object[], and callType is passed through.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewSpecial(object context, object function, object args, object scope, int callType)
        {
            return ScriptRuntime.newSpecial((Context)context, function, (object[])args, (IScriptable)scope, callType);
        }
    
        /// <summary>
        /// Takes nine arguments in a fixed order for ScriptRuntime.callSpecial. fileName is cast to
        /// string, so a null fileName passes the cast, and lineNumber is passed as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallSpecial(object context, object function, object thisObj, object args, object scope, object callerThis, int callType, object fileName, int lineNumber)
        {
            return ScriptRuntime.callSpecial((Context)context, (ICallable)function, (IScriptable)thisObj, (object[])args, (IScriptable)scope, (IScriptable)callerThis, callType, (string)fileName, lineNumber);
        }
    
        /// <summary>
        /// Unlike CallICallable, this goes through ScriptRuntime.callRef, takes no scope, and takes
        /// the context last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallRef(object function, object thisObj, object args, object context)
        {
            return ScriptRuntime.callRef((ICallable)function, (IScriptable)thisObj, (object[])args, (Context)context);
        }
    
        /// <summary>
        /// Casts scope to IScriptable and returns the result of ScriptableObject.GetTopLevelScope.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTopLevelScope(object scope)
        {
            return ScriptableObject.GetTopLevelScope((IScriptable)scope);
        }
    
        /// <summary>
        /// Forwards its three objects unchanged to StoreFunctionValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DefineFunctionValue(object arg1, object arg2, object arg3)
        {
            StoreFunctionValue(arg1, arg2, arg3);
        }
    
        /// <summary>
        /// The function argument must be an IdFunctionObject. Any other non-null object fails the
        /// cast with InvalidCastException rather than producing false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsContinuationConstructor(object function)
        {
            return Continuation.IsContinuationConstructor((IdFunctionObject)function);
        }
    
        /// <summary>
        /// Hands arg1, arg2 and line to RaiseAt. Whether control comes back from here is up to
        /// RaiseAt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ThrowAt(object arg1, object arg2, int line)
        {
            RaiseAt(arg1, arg2, line);
        }
    
        /// <summary>
        /// Calls ICallable.Call directly with context, scope, thisObj and args in that interface's
        /// order. This differs from the parameter order of CallRef above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CallICallable(object callable, object context, object scope, object thisObj, object args)
        {
            return ((ICallable)callable).Call((Context)context, (IScriptable)scope, (IScriptable)thisObj, (object[])args);
        }
    
        /// <summary>
        /// The function argument must derive from BaseFunction; merely implementing IFunction,
        /// which is all ConstructFunction requires, is not enough here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateObjectFromFunction(object function, object context, object scope)
        {
            return ((BaseFunction)function).CreateObject((Context)context, (IScriptable)scope);
        }
    
        /// <summary>
        /// Returns the result of ScriptRuntime.NotFunctionError for value, typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NotFunctionError(object value)
        {
            return ScriptRuntime.NotFunctionError(value);
        }
    
        /// <summary>
        /// Calls Construct on an IFunction with the context, the scope and an object[] of
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConstructFunction(object function, object context, object scope, object args)
        {
            return ((IFunction)function).Construct((Context)context, (IScriptable)scope, (object[])args);
        }
    
        /// <summary>
        /// TypeOf works on a value already in hand. TypeOfName further down looks a name up in
        /// scope through ScriptRuntime.TypeofName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TypeOf(object value)
        {
            return ScriptRuntime.Typeof(value);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TypeOfName(object scope, object name)
        {
            return ScriptRuntime.TypeofName((IScriptable)scope, (string)name);
        }
    
        /// <summary>
        /// Name lookup through ScriptRuntime.name. Context comes first here, whereas TypeOfName and
        /// NameIncrDecr take no context at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNameValue(object context, object scope, object name)
        {
            return ScriptRuntime.name((Context)context, (IScriptable)scope, (string)name);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NameIncrDecr(object scope, object name, int incrDecrMask)
        {
            return ScriptRuntime.nameIncrDecr((IScriptable)scope, (string)name, incrDecrMask);
        }
    
        /// <summary>
        /// PutValue and GetValue call IScriptable.Put and IScriptable.Get directly on target. start
        /// is cast to IScriptable and passed as the second argument, and in PutValue the value
        /// stays uncast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PutValue(object target, object name, object start, object value)
        {
            return ((IScriptable)target).Put((string)name, (IScriptable)start, value);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValue(object target, object name, object start)
        {
            return ((IScriptable)target).Get((string)name, (IScriptable)start);
        }
    
        /// <summary>
        /// EnterWith and LeaveWith forward to ScriptRuntime.enterWith and leaveWith and return
        /// their results typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EnterWith(object value, object context, object scope)
        {
            return ScriptRuntime.enterWith(value, (Context)context, (IScriptable)scope);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LeaveWith(object scope)
        {
            return ScriptRuntime.leaveWith((IScriptable)scope);
        }
    
        /// <summary>
        /// For the catch scope, exception must be a System.Exception, lastCatchScope and scope must
        /// be IScriptable, and exceptionName must be a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewCatchScope(object exception, object lastCatchScope, object exceptionName, object context, object scope)
        {
            return ScriptRuntime.NewCatchScope((Exception)exception, (IScriptable)lastCatchScope, (string)exceptionName, (Context)context, (IScriptable)scope);
        }
    
        /// <summary>
        /// Asks an Enumeration.EnumerationSource for an enumeration for the context. enumValues is
        /// passed through as the flag to GetEnumeration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeration(object source, object context, bool enumValues)
        {
            return ((Enumeration.EnumerationSource)source).GetEnumeration((Context)context, enumValues);
        }
    
        /// <summary>
        /// On IdEnumeration, Current is a method taking the Context rather than a property.
        /// MoveNextEnum further down calls MoveNext on the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumCurrent(object enumeration, object context)
        {
            return ((IdEnumeration)enumeration).Current((Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextEnum(object enumeration)
        {
            return ((IdEnumeration)enumeration).MoveNext();
        }
    
        /// <summary>
        /// SpecialRef, MemberRef, MemberRefWithTarget, NameRef and NameRefWithTarget build
        /// references through ScriptRuntime. The WithTarget forms add an ns argument before the
        /// element or name and call the longer ScriptRuntime overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SpecialRef(object target, object name, object context)
        {
            return ScriptRuntime.specialRef(target, (string)name, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MemberRef(object target, object element, object context, int memberTypeFlags)
        {
            return ScriptRuntime.memberRef(target, element, (Context)context, memberTypeFlags);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MemberRefWithTarget(object target, object ns, object element, object context, int memberTypeFlags)
        {
            return ScriptRuntime.memberRef(target, ns, element, (Context)context, memberTypeFlags);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NameRef(object name, object context, object scope, int memberTypeFlags)
        {
            return ScriptRuntime.nameRef(name, (Context)context, (IScriptable)scope, memberTypeFlags);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NameRefWithTarget(object ns, object name, object context, object scope, int memberTypeFlags)
        {
            return ScriptRuntime.nameRef(ns, name, (Context)context, (IScriptable)scope, memberTypeFlags);
        }
    
        /// <summary>
        /// Forwards to StoreSlotValue with the three objects first and index last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DefineSlotValue(object arg1, object arg2, object arg3, int index)
        {
            StoreSlotValue(arg1, arg2, arg3, index);
        }
    
        /// <summary>
        /// Passes ids and values to ScriptRuntime.newObjectLiteral as two separate object[] arrays.
        /// How they pair up is left to that method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewObjectLiteral(object ids, object values, object context, object scope)
        {
            return ScriptRuntime.newObjectLiteral((object[])ids, (object[])values, (Context)context, (IScriptable)scope);
        }
    
        /// <summary>
        /// skipIndices must be an int[] or null. An object[] of boxed ints fails the cast, because
        /// array covariance does not apply to value-type arrays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NewArrayLiteral(object objects, object skipIndices, object context, object scope)
        {
            return ScriptRuntime.newArrayLiteral((object[])objects, (int[])skipIndices, (Context)context, (IScriptable)scope);
        }
    
        /// <summary>
        /// EnterDotQuery, UpdateDotQuery and LeaveDotQuery forward to the matching ScriptRuntime
        /// calls. UpdateDotQuery takes its value as an unboxed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EnterDotQuery(object value, object scope)
        {
            return ScriptRuntime.enterDotQuery(value, (IScriptable)scope);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UpdateDotQuery(bool value, object scope)
        {
            return ScriptRuntime.updateDotQuery(value, (IScriptable)scope);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LeaveDotQuery(object scope)
        {
            return ScriptRuntime.leaveDotQuery((IScriptable)scope);
        }
    
        /// <summary>
        /// Forwards ns uncast, together with the cast context, to
        /// ScriptRuntime.setDefaultNamespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetDefaultNamespace(object ns, object context)
        {
            return ScriptRuntime.setDefaultNamespace(ns, (Context)context);
        }
    
        /// <summary>
        /// EscapeAttributeValue and EscapeTextValue are separate calls to
        /// ScriptRuntime.escapeAttributeValue and escapeTextValue. Each passes the value uncast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EscapeAttributeValue(object value, object context)
        {
            return ScriptRuntime.escapeAttributeValue(value, (Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EscapeTextValue(object value, object context)
        {
            return ScriptRuntime.escapeTextValue(value, (Context)context);
        }
    
        /// <summary>
        /// NotifyDebuggerStatement, NotifyLineChange and NotifyExceptionThrown each cast the frame
        /// to DebugFrame and invoke one of its callbacks with the Context. None of them returns a
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void NotifyDebuggerStatement(object frame, object context)
        {
            ((DebugFrame)frame).OnDebuggerStatement((Context)context);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void NotifyLineChange(object frame, object context, int lineNumber)
        {
            ((DebugFrame)frame).OnLineChange((Context)context, lineNumber);
        }
    
        /// <summary>
        /// Reads the int stored under key through UintMap.getExistingInt and returns it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetExistingInt(object map, int key)
        {
            return ((UintMap)map).getExistingInt(key);
        }
    
        /// <summary>
        /// The exception must be a System.Exception for the cast to succeed before
        /// DebugFrame.OnExceptionThrown is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void NotifyExceptionThrown(object frame, object context, object exception)
        {
            ((DebugFrame)frame).OnExceptionThrown((Context)context, (Exception)exception);
        }
    
        /// <summary>
        /// Passes frame and flag unchanged to ComputeStackDepth and returns its int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStackDepth(object frame, bool flag)
        {
            return ComputeStackDepth(frame, flag);
        }
    
        /// <summary>
        /// Calls pop on the ObjArray and returns the result typed as object. PeekObjArray is the
        /// call that reads through peek instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PopObjArray(object array)
        {
            return ((ObjArray)array).pop();
        }

	}
}
