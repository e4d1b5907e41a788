using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Knows the compare engine types and the file types they compare.
    /// </summary>
    public interface ICompareEngineManager
    {
        /// <summary>The model definition types some compare engine compares.</summary>
        IEnumerable<BindingKeyword> FileTypesSupportedByCompare { get; }

        /// <summary>The extension and name of each supported file type.</summary>
        Dictionary<BindingKeyword, FileExtensionAndName> FileExtensionsAndNamesSupportedByCompare { get; }

        /// <summary>Whether a compare engine compares the file type.</summary>
        bool IsFileTypeSupportedByCompare(BindingKeyword fileType);

        /// <summary>The compare engine type for the model definition type, or null.</summary>
        IDefinitionCompareEngineType GetBestDefinitionCompareEngineType(BindingKeyword modelDefinition);
    }
}
