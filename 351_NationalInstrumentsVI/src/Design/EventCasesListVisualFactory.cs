namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.Shell;
    using System.Windows;

    /// <summary>
    /// Creates the visual implementation of the user interface for the cases list view.
    /// </summary>
    public class EventCasesListVisualFactory : VisualFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventCasesListVisualFactory"/> class.
        /// </summary>
        public EventCasesListVisualFactory()
            : base()
        {
            // The editor has no caption label of its own.
            CreateLabel = false;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            // The editor is hosted inside a shell content control so that it can be placed in the
            // shell.
            return new ShellContentControl { Content = new EventCasesListEditor() };
        }
    }
}
