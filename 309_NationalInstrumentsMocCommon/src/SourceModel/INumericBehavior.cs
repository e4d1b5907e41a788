using NationalInstruments.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Numeric behavior interface
    /// </summary>
    public interface INumericBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// Radix
        /// </summary>
        RadixBase Radix { get; set; }

        /// <summary>
        /// Interpretation
        /// </summary>
        LiteralInterpretation Interpretation { get; set; }
    }
}
