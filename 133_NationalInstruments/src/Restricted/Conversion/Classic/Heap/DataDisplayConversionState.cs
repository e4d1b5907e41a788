using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the result of a conversion on a <see cref="DataDisplay"/>.
    /// </summary>
    internal class DataDisplayConversionState
    {
        private bool _hasTypeMismatchError;
        private readonly List<ConversionMessage> _messagesToLog = new List<ConversionMessage>();

        /// <summary>
        /// Gets a value determining if there exist an equivalent control for the heap DataDisplay.
        /// </summary>
        internal bool HasEquivalentControlClass
        {
            get
            {
                // The display has an equivalent control only if creation produced no
                // not-equivalent message and no type mismatch was flagged; a null creation result
                // counts as no such message.
                return !(ControlCreationResult?.ConversionMessages.Any(m => m.MessageId == ConversionMessageId.ControlReferenceClassChanged) ?? false) 
                       && !_hasTypeMismatchError;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ControlCreationResult"/> determining if the control was converted.
        /// </summary>
        internal ControlCreationResult ControlCreationResult
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the conversion messages previously registered with <see cref="RegisterAssociatedConversionMessage"/>.
        /// </summary>
        internal IEnumerable<ConversionMessage> AssociatedConversionMessages 
        {
            get { return _messagesToLog; }
        }

        /// <summary>
        /// One-way flag: once set, HasEquivalentControlClass stays false for this state.
        /// </summary>
        internal void SetHasTypeMismatchError()
        {
            _hasTypeMismatchError = true;
        }
        
        /// <summary>
        /// Saves off a conversion message that should be logged in the context of the <see cref="DataDisplay"/>.
        /// </summary>
        /// <param name="message">The conversion message to save off.</param>
        internal void RegisterAssociatedConversionMessage(ConversionMessage message)
        {
            // Messages are kept in registration order and duplicates are not removed.
            _messagesToLog.Add(message);
        }
    }
}
