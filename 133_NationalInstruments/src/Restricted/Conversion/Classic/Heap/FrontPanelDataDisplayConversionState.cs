using System.Diagnostics.Contracts;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Internal helper class to retain some state between the (abstract) modifier converter 
    /// and the derived flat control ref converter.
    /// </summary>
    internal class FrontPanelDataDisplayConversionState
    {
        private readonly bool _hastypeMismatchError;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelDataDisplayConversionState"/> class.
        /// </summary>
        /// <param name="hasTypeMismatchError">Specified whether there was a type mismatch error during construction or not.</param>
        internal FrontPanelDataDisplayConversionState(bool hasTypeMismatchError)
        {
            _hastypeMismatchError = hasTypeMismatchError;
        }

        internal bool HasEquivalentControlClass
        {
            get
            {
                ControlCreationResult controlCreationResult = ControlCreationResult;
                // A null creation result counts as no class mismatch, so before it is set only the
                // type mismatch flag decides.
                bool hasClassNotEquivalent = controlCreationResult != null &&
                    controlCreationResult.ConversionMessages.Any(m => m.MessageId == "ControlNotEquivalentForControlReference");
                // Equivalent only when neither a type mismatch was recorded at construction nor
                // the control creation result reports a non-equivalent control class.
                return !hasClassNotEquivalent && !_hastypeMismatchError;
            }
        }

        /// <summary>
        /// Set after construction; the equivalence check may change once this is assigned.
        /// </summary>
        internal ControlCreationResult ControlCreationResult { get; set; }
    }
}
