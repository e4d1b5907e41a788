using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.ComponentModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Metadata interface for <see cref="IFeatureTogglesProvider"/> exports.
    /// </summary>
    public interface IFeatureTogglesProviderInfo
    {
        /// <summary>
        /// Gets the weight of the group. Defaults to the centered value.
        /// </summary>
        [DefaultValue(0.5)]
        double Weight { get; }
    }
}
