using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Metadata of a literal factory.
    /// </summary>
    [MetadataViewImplementation(typeof(LiteralFactoryInfoImplementation))]
    public interface ILiteralFactoryInfo
    {
        /// <summary>
        /// The weight of the factory.
        /// </summary>
        [DefaultValue(0.5)]
        double Weight { get; }
    }
}
