using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// What ClassSerializationHelper writes into the class XML for one member function of a type definition: its
    /// signature (ValriTor.Unset when the type map has none) and its override requirements.
    /// </summary>
    internal class TypeMemberFunctionPropertiesForSerialization
    {
        public TypeMemberFunctionPropertiesForSerialization(ValriTor signature, bool mustOverride, bool overrideMustCallParent)
        {
            Signature = signature;
            MustOverride = mustOverride;
            OverrideMustCallParent = overrideMustCallParent;
        }

        public ValriTor Signature { get; }

        public bool MustOverride { get; }

        public bool OverrideMustCallParent { get; }
    }
}
