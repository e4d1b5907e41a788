using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Shell
{
    // Written new (206's cache exports it, a part of the root container; declared in no part): the debug host of the
    // application, which keeps the messages logged to it for the output window (OutputWindowViewModel lists them).

    /// <summary>
    /// The debug host of the application: the messages logged to it, in order, and its assertion failures.
    /// </summary>
    [Export(typeof(NationalInstruments.Core.IDebugHost))]
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class RootDebugHost : NationalInstruments.Core.IDebugHost
    {
        private readonly ObservableCollection<IDebugMessage> _messages = new ObservableCollection<IDebugMessage>();

        /// <inheritdoc />
        public IEnumerable<IDebugMessage> Messages => _messages;

        /// <inheritdoc />
        public void LogMessage(IDebugMessage message)
        {
            _messages.Add(message);
        }

        /// <summary>Shows an assertion failure in a message box, then goes on.</summary>
        /// <param name="message">The assertion failure.</param>
        /// <param name="displayComplete">Gets the answer once the box is closed; may be null.</param>
        public void DisplayDebugAssert(string message, Action<DebugAssertResult> displayComplete)
        {
            NIMessageBox.Show(message);
            displayComplete?.Invoke(DebugAssertResult.Continue);
        }
    }
}
