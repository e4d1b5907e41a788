using System;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the unknown content entry on the parts tab. This was added in TF for the "Swap Task Part" feature. 
    /// Appears disabled, but is available for users to drag-drop new hardware parts for selection.
    /// </summary>
    internal sealed class SystemHardwareUnknownPartsLeafViewModel : SystemHardwarePartsLeafViewModel
    {
        /// <summary>
        /// Initializes a new instances of the <see cref="SystemHardwareUnknownPartsLeafViewModel"/> class.
        /// </summary>
        /// <param name="viewElement">The associated <see cref="Element"/>.</param>
        public SystemHardwareUnknownPartsLeafViewModel(Element viewElement) : base(viewElement)
        {
        }

        /// <summary>
        /// Gets or sets the hardware part name;
        /// </summary>
        public override string HardwareName
        {
            get => LocalizedStrings.UnknownContentDisplayName;
            // Renaming always throws, so bindings must not write to this property.
            set => throw new InvalidOperationException("Unknown content cannot be renamed.");
        }

        /// <summary>
        /// Gets the image for the hardware this represents.
        /// </summary>
        ///<returns>The hardware's image or null if no image is available.</returns>
        public override PlatformImage IconImage
        {
            get
            {
                // The icon is rebuilt on every get, sized square from the content service's icon
                // size.
                var imageBrush = SystemDiagramBrushes.SDBanner.Brush;
                var vectorIconPath = Restricted.SystemDiagram.Design.SystemDiagramDesignImages.UnknownModule.Uri;

                var slotIconSize = SystemDocumentContentUtilities.GetSystemHardwareContentService(Hardware).IconSize;
                var iconSize = new SMSize(slotIconSize, slotIconSize);
                var image = NineGridParsing.LoadToImage(vectorIconPath, iconSize, imageBrush, SMStretch.UniformToFill);
                // Uses the base icon when the vector image could not be loaded.
                return image == PlatformImage.NullImage ? base.IconImage : image;
            }
        }

        /// <summary>
        /// Whether Find in Table has a table to look in: the active system diagram document's split editor holds its table editor.
        /// </summary>
        private bool CanFindInTable => (EditSite?.ActiveDocument as SystemDiagramDocument)?.SplitEditControl?.FindSctEditControl() != null;

        /// <summary>
        /// Adds the context menus for the element.
        /// </summary>
        /// <param name="args"><see cref="CreateContextMenuRoutedEventArgs"/> for collecting ObservableOrderedCommands.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // <DogToTail> S 41372
            // A user may want to swap this system hardware out for a new part, and the Find in Table 
            // command is the only available context menu command for this row. 
            if (CanFindInTable)
            {
                args.Add(CommonContextMenuCommands.FindInTable);
            }
        }
    }
}
