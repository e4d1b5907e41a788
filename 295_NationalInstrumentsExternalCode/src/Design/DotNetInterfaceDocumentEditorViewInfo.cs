using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Controls;

namespace NationalInstruments.ExternalCode.Design
{
    internal class DotNetInterfaceDocumentEditorViewInfo<TViewModel, TEditControl>
       : DocumentEditControlViewModelInfo<TViewModel, TEditControl>
          where TViewModel : DocumentEditControlViewModel, new()
          where TEditControl : DocumentEditControl, new()
    {
        /// <summary>
        /// Should be used instead of EditsModelElement so that derived classes can be more specific without using Command.AllowedOn.
        /// This will hide the delegate tab for the dni document
        /// </summary>
        public override bool EditsModelElement(NationalInstruments.SourceModel.Element element)
        {
            // Elements under the definition's icon are not edited by this view, which keeps the
            // delegate tab hidden for the dni document; everything else defers to the base rule.
            if (RootElement is DotNetInterfaceDefinition dniDefinition && dniDefinition.Icon.IsAncestorOf(element))
            {
                return false;
            }
            return base.EditsModelElement(element);
        }

        public DotNetInterfaceDocumentEditorViewInfo(string uniqueId, NationalInstruments.Shell.Document document, NationalInstruments.SourceModel.Element rootElement, string name, string paletteIdentifier, string largeImagePath, string smallImagePath) : base(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
        {
        }
    }
}
