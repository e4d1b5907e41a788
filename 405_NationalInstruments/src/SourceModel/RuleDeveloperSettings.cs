using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Settings to be used when testing rules that may be impacted by a rake test update.
    /// If <see cref="DisableAllRules"/> is true, all rules are disabled.
    /// </summary>
    [Export(typeof(IProvideSettings))]
#pragma warning disable MEF005 // Adding PartMetadataAttribute improves application performance
    [PartMetadata("RootContainer", null)]
#pragma warning restore MEF005 // Adding PartMetadataAttribute improves application performance
    public sealed class RuleDeveloperSettings : IProvideSettings
    {
        /// <summary>
        /// The private constructor keeps code outside this class from creating instances; the only
        /// state is the static DisableAllRules, whose setter is private to this class.
        /// </summary>
        private RuleDeveloperSettings()
        {
        }

        /// <summary>
        /// Gets a value indicating whether all registered rules are disabled.
        /// </summary>
        public static bool DisableAllRules { get; private set; }
    }
}
