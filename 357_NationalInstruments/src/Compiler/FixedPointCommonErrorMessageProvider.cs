using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides the resources for the common fixed point error messages.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "FixedPointCommon")]
    public sealed class FixedPointCommonErrorMessageProvider : IStringResourceProvider
    {
        /// <summary>
        /// Gets the resource manager that provides messages.
        /// </summary>
        public System.Resources.ResourceManager Descriptions => FixedPointCommonErrorsDescription.ResourceManager;

        /// <summary>
        /// Gets the resource manager that provides attributes.
        /// </summary>
        public System.Resources.ResourceManager AttributeTitles => null;

        /// <summary>
        /// Gets the translator function that translates values of certain attributes.
        /// </summary>
        public System.Func<string, object, string> AttributeValuesTranslator => null;
    }
}
