/*
 * Holds the per-class data passed to class serialization: a transfer-override flag and a read-only
 * view, keyed by function name, of each member function's serialization properties, both fixed in
 * the constructor.
 */
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal class ClassAndMemberFunctionPropertiesToSerialize
    {
        public bool TransferOverrideRequirement { get; }
        public IReadOnlyDictionary<string, TypeMemberFunctionPropertiesForSerialization> FunctionNameToProperties { get; }

        public ClassAndMemberFunctionPropertiesToSerialize(bool transferOverrideRequirement, Dictionary<string, TypeMemberFunctionPropertiesForSerialization> functionNameToProperties)
        {
            TransferOverrideRequirement = transferOverrideRequirement;
            FunctionNameToProperties = functionNameToProperties;
        }
    }
}
