using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Reporting;
using SourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Represents the result of creating a VisualModel from a ControlConversionEntryBuilder.
    /// </summary>
    /// <remarks>
    /// Conversion messages are used to return messages from CreateVisualModel to the control and control-related
    /// context specific ConvertControlLater.
    /// </remarks>
    public class ControlCreationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlCreationResult"/> class.
        /// </summary>
        /// <param name="visualModel">The created VisualModel.</param>
        public ControlCreationResult(SourceModel.VisualModel visualModel)
        {
            // Every instance starts with an empty, non-null message list, so callers can add to or
            // iterate ConversionMessages without a null check.
            VisualModel = visualModel;
            ConversionMessages = new List<ConversionMessage>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlCreationResult"/> class.
        /// </summary>
        /// <param name="visualModel">The created VisualModel.</param>
        /// <param name="message">A control related message.</param>
        public ControlCreationResult(SourceModel.VisualModel visualModel, ConversionMessage message)
            : this(visualModel)
        {
            // Chaining to the single-argument constructor creates the list first, so this Add
            // always has a list to add to.
            ConversionMessages.Add(message);
        }

        /// <summary>
        /// Gets the created VisualModel.
        /// </summary>
        /// <value>The created VisualModel.</value>
        internal SourceModel.VisualModel VisualModel
        {
            // The setters are private, so the model and the list reference are fixed after
            // construction, though messages can still be added to the list.
            get;
            private set;
        }

        /// <summary>
        /// Gets the list of control related messages.
        /// </summary>
        /// <value>The list of control related messages.</value>
        internal List<ConversionMessage> ConversionMessages
        {
            // The list is mutable and exposed directly, which lets CreateVisualModel hand further
            // messages to ConvertControlLater through the same result.
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the converted control has an equivalent control class.
        /// </summary>
        /// <value>A value indicating whether the converted control has an equivalent control class.</value>
        internal bool HasEquivalentControlClass { get; set; } = false;
    }
}
