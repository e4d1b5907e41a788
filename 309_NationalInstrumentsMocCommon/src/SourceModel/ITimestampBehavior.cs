using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for timestamp behavior
    /// </summary>
    public interface ITimestampBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// The value format to use when converting to string
        /// </summary>
        string ValueFormat { get; set; }
    }
}
