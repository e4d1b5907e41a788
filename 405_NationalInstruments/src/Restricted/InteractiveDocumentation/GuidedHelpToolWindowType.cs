using NationalInstruments.Core;
using NationalInstruments.Restricted.InteractiveDocumentation.View;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.InteractiveDocumentation
{
    // Written new (declared in no part): the tool window type that the workbook's project service registers for each
    // workbook item (under the item's guided help id).

    /// <summary>
    /// The tool window type of a workbook item's reader: creates the reader of the workbook, in a frame that closes it.
    /// </summary>
    public class GuidedHelpToolWindowType : IToolWindowType
    {
        private readonly Envoy _workbookEnvoy;
        private PluginToolWindowWrapper _wrapper;
        private GuidedHelpReaderControl _reader;

        /// <summary>Initializes a new instance of the <see cref="GuidedHelpToolWindowType"/> class.</summary>
        /// <param name="workbookEnvoy">The workbook's envoy.</param>
        public GuidedHelpToolWindowType(Envoy workbookEnvoy)
        {
            _workbookEnvoy = workbookEnvoy;
        }

        /// <summary>Gets the title of the reader's tool window.</summary>
        public string Name { get; private set; }

        /// <inheritdoc />
        public PlatformVisual CreateToolWindow(ToolWindowEditSite editSite)
        {
            _reader = new GuidedHelpReaderControl(_workbookEnvoy, editSite);
            _wrapper = new PluginToolWindowWrapper(editSite) { Content = _reader, Title = Name };
            return _reader;
        }

        /// <summary>Closes the reader's tool window.</summary>
        public void CloseReader()
        {
            _reader?.Close();
        }

        /// <summary>Closes the reader's tool window and disposes the reader.</summary>
        public void CloseAndDisposeReader()
        {
            CloseReader();
            _reader?.Dispose();
            _reader = null;
            _wrapper = null;
        }

        /// <summary>Sets the title of the reader's tool window.</summary>
        /// <param name="name">The title.</param>
        public void UpdateName(string name)
        {
            Name = name;
            if (_wrapper != null)
            {
                _wrapper.Title = name;
            }
        }
    }
}
