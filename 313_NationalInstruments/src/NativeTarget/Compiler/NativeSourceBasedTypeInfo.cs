/*
 * Answers runtime-name queries for source-based types from a ClassRuntimeNameMapping supplied at
 * construction, and fails instead of returning a default when a type is absent.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Native implementation of IJsonSourceBasedTypeInfo
    /// </summary>
    internal class NativeSourceBasedTypeInfo : IJsonSourceBasedTypeInfo
    {
        private readonly ClassRuntimeNameMapping _classRuntimeNameMapping;
        
        internal ClassRuntimeNameMapping ClassRuntimeNameMapping => _classRuntimeNameMapping;
        
        public NativeSourceBasedTypeInfo(ClassRuntimeNameMapping classRuntimeNameMapping)
        {
            _classRuntimeNameMapping = classRuntimeNameMapping;
        }
        
        /// <summary>
        /// Only names already present in the mapping are returned; an unmapped type raises
        /// FailedToGetRuntimeNameException carrying that type.
        /// </summary>
        public string GetRuntimeName(ValriTor sourceBasedType)
        {
            if(_classRuntimeNameMapping.TryGetValue(sourceBasedType, out var runtimeName))
            {
                return runtimeName;
            }
            throw new FailedToGetRuntimeNameException(sourceBasedType);
        }
    }
}
