using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Linking;
using NationalInstruments.Shell;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Commands that display information about the test panel document.
    /// </summary>
    public static class TestPanelDocumentCommands
    {

        /// <summary>
        /// Shows the name of whichever document is active in the edit site; with no active document
        /// the command is unavailable and no text is set.
        /// </summary>
        static bool OnCanDisplayTestPanelDocumentName(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument;
            if (document != null)
            {
                TextCommandParameter.SetText(parameter, document.DocumentName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as the name command but shows the document's type name.
        /// </summary>
        static bool OnCanDisplayTestPanelDocumentType(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument;
            if (document != null)
            {
                TextCommandParameter.SetText(parameter, document.DocumentTypeName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Defines a command that displays the name of the current document.
        /// Create a factory for this command to display it, and must be added to the context.
        /// </summary>
        public static readonly ICommandEx DisplayTestPanelDocumentNameCommand = new ShellRelayCommand(null, OnCanDisplayTestPanelDocumentName)
        {
            UniqueId = "NI.TestPanelDocumentCommands:DisplayTestPanelDocumentName",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.DocumentCommands_DocumentNameLabel,
            Weight = 0.05
        }; 
       /// <summary>
       /// Defines a command that displays the type of the current document.
       /// Create a factory for this command to display it, and must be added to the context.
       /// </summary>
        public static readonly ICommandEx DisplayTestPanelDocumentTypeCommand = new ShellRelayCommand(null, OnCanDisplayTestPanelDocumentType)
        {
            UniqueId = "NI.TestPanelDocumentCommands:DisplayTestPanelDocumentType",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.ConfigurationHeaderControl_TypeLabel,
            Weight = 0.05
        }; 
    }
}
