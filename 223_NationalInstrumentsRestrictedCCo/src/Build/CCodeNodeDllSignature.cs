/*
 * Describes the compile signature of a C node's DLL function so that it can be compared with other
 * method types. The constructor builds the base signature from the method type: its parameters,
 * declaring type and calling convention, plus a thread affinity taken from its threading
 * restriction. The DLL path is kept on top of that. MatchesSignature, EqualsFields and GetHashCode
 * each add the DLL path to the base comparison. The serialization constructor and GetObjectData
 * store the path and the method type under matching keys.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.VI.Compiler;
using Reentrancy = NationalInstruments.Dfir.Reentrancy;

namespace NationalInstruments.Restricted.CCode.Build
{
    [Serializable]
    internal sealed class CCodeNodeDllSignature : NativeCompileSignature
    {
        private readonly string _dllPath;
        private readonly ValriTor _methodType;

        public override ValriTor SignatureType
        {
            get
            {
                return _methodType;
            }
        }

        /// <summary>
        /// Parameters get empty names and keep their position as their index, so a method type with
        /// three parameters gives indices 0, 1 and 2. A threading restriction of None allows either
        /// thread, and any other restriction maps to the user-interface thread.
        /// </summary>
        public CCodeNodeDllSignature(string dllPath, CompilableDefinitionName sourceModelName, ValriTor methodType,
            Reentrancy reentrancy, bool isYielding, bool isFunctional, bool shouldAlwaysInline, bool mayWantToInline, ExecutionPriority priority)
            : base(sourceModelName,
                methodType.GetParameters().Select((type, index) => new CompileSignatureParameter(string.Empty, string.Empty,
                    type, type.GetInputParameterPassingRule(), type.GetOutputParameterPassingRule(), index)),
                methodType.GetDeclaringType(), reentrancy, isYielding, isFunctional,
                NativeMethodType.GetThreadingRestriction(methodType) == NativeMethodThreadingRestriction.None ? ThreadAffinity.Either : ThreadAffinity.UserInterface, shouldAlwaysInline, mayWantToInline, priority,
                NativeMethodType.GetNativeCallingConvention(methodType),
                Enumerable.Empty<string>(), ClassRuntimeNameMapping.Empty)
        {
            _dllPath = dllPath;
            _methodType = methodType;
        }

        public override bool MatchesSignature(ValriTor otherMethodType)
        {
            if (!base.MatchesSignature(otherMethodType))
                return false;

            if (!NativeMethodType.IsNativeMethodType(otherMethodType))
                return false;

            // A method type that passes the base check but names a different library path does not
            // match.
            return _dllPath == NativeMethodType.GetLibraryPath(otherMethodType);
        }

        protected override bool EqualsFields(CompileSignature other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            if (GetType() != other.GetType())
                return false;

            // The exact-type check above ensures other is a CCodeNodeDllSignature before the cast.
            return base.EqualsFields(other) && ((CCodeNodeDllSignature)other)._dllPath == _dllPath;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (base hash * 397) ^ path hash,
            // built on the same DLL path that EqualsFields compares.
            return base.GetHashCode() * 397 ^ _dllPath.GetHashCode();
        }

        public CCodeNodeDllSignature(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match the ones written in GetObjectData.
            _dllPath = info.GetString("_dllPath");
            _methodType = CompileCacheSolvaNiaerializationHelpers.GetDeserializedType(info.GetString("_methodType"), context);
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_dllPath", _dllPath);
            // The method type is stored as a string through the helper and restored by the
            // deserializing constructor with the same streaming context.
            info.AddValue("_methodType", CompileCacheSolvaNiaerializationHelpers.GetSerializedType(_methodType, context));
        }
    }
}
