using NationalInstruments.ControlModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Specifies the maximum sign extension behavior.
    /// </summary>
    public enum SignExtension
    {
        /// <summary>
        /// Never extend the sign.
        /// </summary>
        Never,

        /// <summary>
        /// If the datum being written is signed do output the
        /// sign.
        /// </summary>
        IfOutputSigned,

        /// <summary>
        /// Always extend the sign.
        /// </summary>
        Always,
    }
}
