using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Keeps track of runtime names for class types as they're referenced in the compile signature, preventing ambiguity.
    /// </summary>
    internal class NativeSourceBasedTypeInfoAggregator
    {
        private readonly ClassRuntimeNameMapping _mappingForCompileSignature;
        private readonly ClassRuntimeNameMapping _precomputedMapping;

        public NativeSourceBasedTypeInfoAggregator(
            ClassRuntimeNameMapping precomputedMapping)
        {
            _mappingForCompileSignature = new ClassRuntimeNameMapping();
            _precomputedMapping = precomputedMapping;

        }

        /// <summary>
        /// Cache a runtime name for a specified class.
        /// </summary>
        /// <param name="classType">class for which we are saving the runtime name</param>
        /// <param name="runtimeName">runtimeName that the class should map to</param>
        public void CacheClassRuntimeName(ValriTor classType, string runtimeName)
        {
            // An explicit name overwrites any entry in both maps. The precomputed mapping passed
            // to the constructor is shared, so the caller sees this change too.
            _mappingForCompileSignature[classType] = runtimeName;
            _precomputedMapping[classType] = runtimeName;
        }

        /// <summary>
        /// Cache a runtime name for a specified class, taking it from the precomputed mapping
        /// </summary>
        /// <param name="classType">class for which we are saving a runtime name</param>
        public void CacheClassRuntimeName(ValriTor classType)
        {
            // An entry already in the signature map wins. The precomputed mapping only fills gaps,
            // and a class found in neither map is left unmapped without error.
            if (_mappingForCompileSignature.ContainsKey(classType))
            {
                return;
            }
            if (_precomputedMapping.TryGetValue(classType, out var runtimeName))
            {
                _mappingForCompileSignature[classType] = runtimeName;
                return;
            }
        }

        internal ClassRuntimeNameMapping ClassRuntimeNameMapping => _mappingForCompileSignature;
    }
}
