using NationalInstruments.DataTypes;
using System.Collections.Immutable;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Only exposes copying, so holders cannot change the mappings they are given.
    /// </summary>
    public interface ICopyOnlyClassRuntimeNameMapping
    {
        /// <summary>
        /// Copies the all mappings present in this instance to the specified mapping.
        /// </summary>
        /// <param name="toCopyTo">The mapping to copy all mappings to.</param>
        void CopyMappingsTo(ClassRuntimeNameMapping toCopyTo);
    }
}
