using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System.Collections.Concurrent;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The single member has the explicit value 4, which keeps that number stable.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "Statically Owned.")]
    public enum DependencyCategory
    {
        /// <summary>
        /// This indicates that envoys must be loaded as specified in order to judge existence of other envoys.
        /// </summary>
        Linking = 4,
    }
}
