using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    ///     A command content builder class to be used with the Intelliglyph content.
    /// </summary>
    internal sealed class IntelliglyphCommandContentBuilder : RootCommandContentBuilder
    {
        /// <summary>
        ///     The Shell Relay Command for an IntelliglyphCommandContentBuilder.
        /// </summary>
        public static readonly ICommandEx IdentifierCommand = new ShellRelayCommand() { UniqueId = "IntelliglyphCommandContentBuilder" };

        public IntelliglyphCommandContentBuilder()
        {
            // This shared static command serves as the identifier for the builder, so every
            // instance reports the same command.
            Command = IdentifierCommand;
        }
    }
}
