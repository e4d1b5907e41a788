using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Composition
{
    // Written new (declared in no part): 368's RTSI command content service marks its export with it.

    /// <summary>
    /// Names, as the export's metadata, the opt-in option an export belongs to and the feature set that offers it.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class OptInOptionAttribute : Attribute
    {
        /// <summary>
        /// Marks an export as belonging to an opt-in option.
        /// </summary>
        /// <param name="optInOption">The option's identifier.</param>
        /// <param name="featureSet">The feature set that offers the option.</param>
        public OptInOptionAttribute(string optInOption, FeatureSetOption featureSet)
        {
            OptInOption = optInOption;
            FeatureSet = featureSet;
        }

        /// <summary>Gets the option's identifier.</summary>
        public string OptInOption { get; }

        /// <summary>Gets the feature set that offers the option.</summary>
        public FeatureSetOption FeatureSet { get; }
    }

    /// <summary>
    /// The feature sets an opt-in option is offered in (<see cref="OptInOptionAttribute"/>).
    /// </summary>
    public enum FeatureSetOption
    {
        /// <summary>The full feature set (number not in the tree: the enum's first value).</summary>
        Full,
    }
}
