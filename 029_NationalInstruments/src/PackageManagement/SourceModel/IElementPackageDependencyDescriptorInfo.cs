using System.Collections.Generic;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Describes which element types support package dependency representation.
    /// </summary>
    public interface IElementPackageDependencyDescriptorInfo
    {
        /// <summary>
        /// Gets the list of element types that support package dependency representation.
        /// </summary>
        IEnumerable<string> SupportedModelTypeNames { get; }
    }
}
