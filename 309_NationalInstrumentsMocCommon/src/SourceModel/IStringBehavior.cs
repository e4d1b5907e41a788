using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for string behavior
    /// </summary>
    public interface IStringBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// The text display mode
        /// </summary>
        SMTextDisplayMode TextDisplayMode { get; set; }
    }
}
