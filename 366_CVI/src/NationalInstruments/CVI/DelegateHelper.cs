using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

namespace NationalInstruments.CVI
{
    /// <summary>
    /// AddDelegateHandler helper class
    /// </summary>
    public class DelegateHelper
    {
        //
        // userCallbackFn is expected to be a callback that has a C++ calling
        // convention ala CVICALLBACK
        //
        private IntPtr _userCallbackFn;
        private IntPtr _userCallbackData;
        private IntPtr _reserved;
        private Type   _delegateType;
        private Type   _dynamicHandlerType;
        private object _handler;
        private Delegate _delegate;

        private static ulong _dyanmicTypeNameId = 0;
        private static Hashtable _dynamicHandlerTypes = null;
        private static ModuleBuilder _moduleBuilder = null;

        public DelegateHelper(Type delegateType, IntPtr callbackFn, IntPtr callbackData, IntPtr reserved)
        {
            // Only delegate types have an Invoke method and can be bound by CreateDelegate, so
            // anything else is rejected before a type is generated.
            if (!delegateType.IsSubclassOf(typeof(Delegate)))
            {
                throw new ReflectionError(-6595);
            }

            _delegateType       = delegateType;
            _userCallbackFn     = callbackFn;
            _userCallbackData   = callbackData;
            _reserved           = reserved;

            //
            //  dynamically generate a type that wraps a user defined callback function and maps it UINs that implement _delegateType
            //
            _dynamicHandlerType = CreateDynamicDelegateHandlerType();

            //
            // handler is an instance of a type that implements said UINs
            //
            object  handler =_dynamicHandlerType.GetConstructor(new Type[] { this.GetType() }).Invoke(new object[] { this });

            _handler        = handler;

            //
            // create an instance of a type defined by the user - _delegateType
            // as a delegate that points to the method named "Handler" within
            // handler
            //
            _delegate = Delegate.CreateDelegate(_delegateType, handler, "Handler");
        }

        public Delegate GetDelegate()
        {
            return _delegate;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int UserCallback(IntPtr @delegate, IntPtr parameters, UIntPtr numParameters,
            IntPtr returnValue, IntPtr callbackData, IntPtr reserved);

        // Indexed by the type ids of ConvertFromObject; any other type travels as a handle (17).
        private static readonly Type[] _typeIds = { null, typeof(string), typeof(bool), typeof(byte),
            typeof(sbyte), typeof(short), typeof(int), typeof(long), typeof(ushort), typeof(uint),
            typeof(ulong), typeof(float), typeof(double), typeof(decimal), typeof(char), typeof(IntPtr) };

        //
        // Handler is what the generated handler type calls with the delegate's arguments. They are
        // copied into native slots laid out as ConvertToObject(Type, void*) reads them, so enums are
        // plain values, and the user callback gets (delegate, parameters[], numParameters,
        // returnValue, callbackData, reserved). By-reference arguments are read back into the array
        // and the return value is returned. A negative callback result is thrown as a
        // ReflectionError with that code.
        //
        public unsafe object Handler(object[] parameters)
        {
            MethodInfo invokeMethodInfo = _delegateType.GetMethod("Invoke");
            ParameterInfo[] invokeParamsInfo = invokeMethodInfo.GetParameters();
            Type returnType = invokeMethodInfo.ReturnType;
            int count = invokeParamsInfo.Length;

            void** slots = (void**)Module1.AllocateMemory((ulong)((count + 1) * sizeof(void*)), true);
            void* returnValue = returnType.Equals(typeof(void)) ? null : Module1.AllocateParameterValue(returnType);
            ulong delegateHandle = Module1.ToHandle(_delegate);
            try
            {
                for (int i = 0; i < count; ++i)
                {
                    Type paramType = invokeParamsInfo[i].ParameterType;
                    slots[i] = Module1.AllocateParameterValue(paramType);
                    if (parameters[i] == null)
                        continue;
                    if (GetElementType(paramType).IsEnum)
                        Module1.GetEnumValue(parameters[i], slots[i]);
                    else
                        Module1.ConvertFromObject(parameters[i], GetTypeId(paramType), slots[i], GetElementType(paramType).IsArray);
                }

                // A pointer to a managed delegate's thunk gives back that delegate, whatever its type,
                // so the callback is invoked late-bound.
                Delegate callback = Marshal.GetDelegateForFunctionPointer(_userCallbackFn, typeof(UserCallback));
                int result = (int)callback.DynamicInvoke(new IntPtr((long)delegateHandle), new IntPtr(slots),
                    new UIntPtr((uint)count), new IntPtr(returnValue), _userCallbackData, _reserved);
                if (result < 0)
                    throw new ReflectionError(result);

                for (int i = 0; i < count; ++i)
                {
                    if (invokeParamsInfo[i].ParameterType.IsByRef)
                        parameters[i] = Module1.ConvertToObject(invokeParamsInfo[i].ParameterType, slots[i]);
                }
                return returnValue == null ? null : Module1.ConvertToObject(returnType, returnValue);
            }
            finally
            {
                for (int i = 0; i < count; ++i)
                {
                    FreeSlot(slots + i, invokeParamsInfo[i].ParameterType);
                }
                FreeSlot(&returnValue, returnType);
                Module1.FreeMemory(&slots);
                Module1.DiscardHandle(delegateHandle);
            }
        }

        private static Type GetElementType(Type type)
        {
            while (type.IsByRef)
                type = type.GetElementType();
            return type;
        }

        private static uint GetTypeId(Type type)
        {
            int typeId = Array.IndexOf(_typeIds, GetElementType(type));
            return typeId > 0 ? (uint)typeId : 17u;
        }

        // Releases what the slot holds (a string or a handle; enums are values) and then the slot.
        private static unsafe void FreeSlot(void** slotPtr, Type type)
        {
            if (*slotPtr == null)
                return;
            if (!GetElementType(type).IsEnum)
                Module1.FreeParameter(*slotPtr, GetTypeId(type));
            Module1.FreeMemory(slotPtr);
        }

        //----------------------------------------------------------------
        //  CreateDynamicDelegateHandlerType
        //
        //  creates a type that calls a user defined callback (CVI callback
        //  with a C++ calling convention) and maps it a UIN that corresponds
        //  with UIN declared in the delegate type provided by the caller.
        //
        //  it is up to the caller to ensure that the UIN on the delegate type
        //  and the user defined callback match. If they don't, you are going
        //  to get garbage, but there are no guarantees
        //-----------------------------------------------------------------
        private Type CreateDynamicDelegateHandlerType()
        {
            ILGenerator                 emitter                 = null;
            LocalBuilder                localMarshalledParams   = null;
            LocalBuilder                localReturnParam        = null;
            Type                        handlerType             = null;
            MethodInfo                  invokeMethodInfo        = null;
            ParameterInfo[]             invokeParamsInfo        = null;
            Type                        invokeReturnType        = null;
            Type[]                      invokeParamTypes        = null;
            FieldBuilder                helper                  = null;
            Type                        helperType              = null;
            MethodBuilder               handlerMethod           = null;
            ConstructorBuilder          handlerContructor       = null;
            TypeBuilder                 handlerTypeBuilder      = null;

            Type[]                      ctorParamTypes          = null;
            MethodInfo                  helperMethodInfo        = null;


            // The handler type cache, the module builder and the name counter are all static and
            // shared, so every use of them stays inside this lock.
            CriticalSection.EnterCriticalSection();

            try
            {

            // On the first call the table is empty, so the lookup is skipped rather than done on a
            // new table.
            if (_dynamicHandlerTypes == null)
            {
                _dynamicHandlerTypes = new Hashtable();
            }
            else
            {
                handlerType = (Type) _dynamicHandlerTypes[_delegateType];
                if (handlerType != null)
                {
                    // An early return would skip the leave at the end of the try, so the lock is
                    // released here.
                    CriticalSection.LeaveCriticalSection();
                    return handlerType;
                }
            }

            invokeMethodInfo        = _delegateType.GetMethod("Invoke");
            invokeParamsInfo        = invokeMethodInfo.GetParameters();
            invokeReturnType        = invokeMethodInfo.ReturnType;
            invokeParamTypes        = new Type[invokeParamsInfo.Length];
            for (int i = 0; i < invokeParamsInfo.Length; ++i)
            {
                invokeParamTypes[i] = invokeParamsInfo[i].ParameterType;
            }

            // One dynamic assembly and module per AppDomain serve every handler type; Run access
            // keeps them in memory only.
            if (_moduleBuilder == null)
            {
                AssemblyName        assemblyName            = new AssemblyName();
                AssemblyBuilder     assemblyBuilder         = null;
                
                assemblyName.Name   = "NI_CVI_CDotNet_DynamicAssembly";

                assemblyBuilder = System.Threading.Thread.GetDomain().DefineDynamicAssembly(assemblyName,
                                                                                            AssemblyBuilderAccess.Run);

                _moduleBuilder  = assemblyBuilder.DefineDynamicModule("DynamicModule");
            }

            // Counter-based names such as "_1", "_2" keep each type unique within the shared
            // module; it only ever grows.
            ++_dyanmicTypeNameId;
            string  dynamicTypeName         = String.Format("_{0}",_dyanmicTypeNameId);

            handlerTypeBuilder              = _moduleBuilder.DefineType(dynamicTypeName, TypeAttributes.Public);

            //
            //  define class internal _helper
            //
            helperType                      = this.GetType();
            helper                          = handlerTypeBuilder.DefineField("_helper", helperType, FieldAttributes.Private);

            ctorParamTypes                  = new Type[] { helperType };

            //
            //  define constructor that we use to save away an instance of a DelegateHelper
            //
            handlerContructor               = handlerTypeBuilder.DefineConstructor(MethodAttributes.Public,
                                                                                CallingConventions.Standard,
                                                                                ctorParamTypes);
            emitter                         = handlerContructor.GetILGenerator();
            // this base ctor call is necessary
            emitter.Emit(OpCodes.Ldarg_0);
            // Instance constructors built through TypeBuilder must call the base constructor
            // themselves.
            emitter.Emit(OpCodes.Call, typeof(object).GetConstructor(new Type[0]));
            // this call sets our internal _helper for future user
            emitter.Emit(OpCodes.Ldarg_0);
            emitter.Emit(OpCodes.Ldarg_1);
            // Stack is this, then the helper argument; stfld needs the object below the value.
            emitter.Emit(OpCodes.Stfld, helper);
            emitter.Emit(OpCodes.Ret);


            //
            // create a method with signature that matches the signature declared by
            // invokeMethodInfo
            //
            handlerMethod                   = handlerTypeBuilder.DefineMethod("Handler",
                                                                            MethodAttributes.Public,
                                                                            CallingConventions.Standard,
                                                                            invokeReturnType,
                                                                            invokeParamTypes
                                                                            );

            emitter                         = handlerMethod.GetILGenerator();

            localMarshalledParams           = emitter.DeclareLocal(typeof(object[]));
            localReturnParam                = emitter.DeclareLocal(typeof(object));

            int paramIdx;

            //
            // Marshall cdecl arguments to object[] for SendUserDataPointer
            //
            emitter.Emit(OpCodes.Ldc_I4, invokeParamTypes.Length);
            emitter.Emit(OpCodes.Newarr, typeof(object)); // invokeParamTypes.Length
            emitter.Emit(OpCodes.Stloc, localMarshalledParams);
            bool isByRef;
            Type paramType;

            for (paramIdx = 0; paramIdx < invokeParamTypes.Length; ++paramIdx)
            {
                paramType = invokeParamTypes[paramIdx];
                isByRef = paramType.IsByRef;
                // A ref or out parameter arrives as a managed pointer, so the element type is used
                // for loading and boxing.
                if (paramType.HasElementType && isByRef)
                {
                    paramType = paramType.GetElementType();
                }

                emitter.Emit(OpCodes.Ldloc, localMarshalledParams);
                emitter.Emit(OpCodes.Ldc_I4, paramIdx);
                // Ldarg 0 is this, so delegate parameter i is argument i + 1; for example, the
                // third parameter is Ldarg 3.
                int inParamIdx = paramIdx + 1; // arg0 is 'this' so invokeParamIdx is the index of actual params plus one
                emitter.Emit(OpCodes.Ldarg, inParamIdx);

                // if typeBeingMarshalled is 'byref' then it is a pointer to the actualvalue so we have to
                // load the obj value (pointed to) which could be a value type (primative, struct, etc) or
                // a ref type
                if (isByRef)
                {
                    emitter.Emit(OpCodes.Ldobj, paramType);
                }

                // box only if value type (primative, struct, etc), if it is a reference type this step is skipped
                // and the referenced obj is added to the array
                if (paramType.IsValueType)
                {
                    emitter.Emit(OpCodes.Box, paramType);
                }
                // Stelem_Ref needs array, index and object reference on the stack, which is why
                // boxing comes just before it.
                emitter.Emit(OpCodes.Stelem_Ref);
            }

            emitter.Emit(OpCodes.Ldarg_0);
            emitter.Emit(OpCodes.Ldfld, helper);
            emitter.Emit(OpCodes.Ldloc, localMarshalledParams);

            helperMethodInfo = helperType.GetMethod("Handler");
            emitter.Emit(OpCodes.Call, helperMethodInfo);
            // Whatever the helper returns is held until the by-reference values have been written
            // back.
            emitter.Emit(OpCodes.Stloc, localReturnParam);

            //
            // unmarshall out/inout/ret arguments
            //
            for (paramIdx = 0; paramIdx < invokeParamTypes.Length; ++paramIdx)
            {
                paramType = invokeParamTypes[paramIdx];
                if (paramType.HasElementType && paramType.IsByRef)
                {
                    paramType = paramType.GetElementType();
                    // The target address is pushed first because both stobj and stind.ref take the
                    // address below the value.
                    emitter.Emit(OpCodes.Ldarg, paramIdx + 1);
                    emitter.Emit(OpCodes.Ldloc, localMarshalledParams);
                    emitter.Emit(OpCodes.Ldc_I4, paramIdx);
                    emitter.Emit(OpCodes.Ldelem_Ref);

                    if (paramType.IsValueType)
                    {
                        // Unbox yields the address of the boxed value and ldobj copies it out; a
                        // null or wrongly typed slot throws here.
                        emitter.Emit(OpCodes.Unbox, paramType);
                        emitter.Emit(OpCodes.Ldobj, paramType);
                        emitter.Emit(OpCodes.Stobj, paramType);
                    }
                    else
                    {
                        // A cast to object is not needed; any other reference type is checked so
                        // the typed slot gets a matching value.
                        if (!paramType.Equals(typeof(object)))
                        {
                            emitter.Emit(OpCodes.Castclass, paramType);
                        }
                        emitter.Emit(OpCodes.Stind_Ref);
                    }
                }
            }

            //
            // a value type return is unboxed from the object returned by the helper,
            // a reference type return is cast to the declared type unless it is object
            //
            if (!invokeReturnType.Equals(typeof(void)))
            {
                // For a value-type return, a null or wrongly typed result from the helper throws
                // at the unbox.
                emitter.Emit(OpCodes.Ldloc, localReturnParam);

                if (invokeReturnType.IsValueType)
                {
                    emitter.Emit(OpCodes.Unbox, invokeReturnType);
                    emitter.Emit(OpCodes.Ldobj, invokeReturnType);
                }
                else if (!invokeReturnType.Equals(typeof(object)))
                {
                    emitter.Emit(OpCodes.Castclass, invokeReturnType);
                }
            }

            emitter.Emit(OpCodes.Ret);

            handlerType = handlerTypeBuilder.CreateType();
            // Add throws on a duplicate key, but the cache check and this insert run under the
            // same lock, so each delegate type is added once.
            _dynamicHandlerTypes.Add(_delegateType, handlerType);                                                       // share this type with the next user that requests it

            CriticalSection.LeaveCriticalSection();

            }
            catch (Exception e)
            {
                // The lock is released before the exception goes to the caller, so a failed build
                // does not block later callers.
                CriticalSection.LeaveCriticalSection();
                throw e;
            }

            return handlerType;
        }
    }

    //
    // helper class
    //
    internal class CriticalSection
    {
        static private readonly object _criticalSectionObject = new object();
        public static void EnterCriticalSection()
        {
            System.Threading.Monitor.Enter(CriticalSection._criticalSectionObject);
        }

        public static void LeaveCriticalSection()
        {
            System.Threading.Monitor.Exit(CriticalSection._criticalSectionObject);
        }
    }
}
