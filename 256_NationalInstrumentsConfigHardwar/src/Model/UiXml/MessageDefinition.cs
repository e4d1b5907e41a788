using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents a message to be presented to the user along with its severity.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Can only subclass from CommandAction")]
    public class MessageDefinition : DefinitionBase
    {
        /// <summary>
        /// Gets the caption that should be used when presenting the command to the user
        /// </summary>
        public string Message { get; internal set; }


        /// <summary>
        /// Gets a value indicating whether this command's visibility property will be set by some rule.
        /// </summary>
        /// <c>true</c> if the command will show in the UI; otherwise, <c>false</c>.
        public bool IsVisible { get; internal set; }


        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        public MessageSeverity Severity { get; internal set; }

    }
}
