using System;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Leaf view model for hardware content whose kind is not known. It shows a fixed localized
    /// name and a generic icon, and it cannot be renamed.
    /// </summary>
    internal class SystemHardwareUnknownPartsLeafViewModel : SystemHardwarePartsLeafViewModel
    {
        /// <summary>
        /// Constructor used by designer
        /// </summary>
        /// <param name="viewElement">View element</param>
        public SystemHardwareUnknownPartsLeafViewModel(Element viewElement)
            : base(viewElement)
        {
        }

        /// <summary>
        /// Gets or sets the name of the system parts of the hardware leaf model
        /// </summary>
        public override string HardwareName
        {
            // The name is always the localized unknown-content text, whatever the underlying
            // hardware is.
            get
            {
                return LocalizedStrings.UnknownContentDisplayName;
            }

            set
            {
                // The setter always throws, so callers that rename leaves must skip this type.
                throw new InvalidOperationException("Unknown content cannot be renamed.");
            }
        }

        /// <summary>
        /// Gets the icon image associated with the element's instance view model.
        /// </summary>
        public override PlatformImage IconImage
        {
            get
            {
                PlatformBrush brush = SystemDiagramBrushes.SDBanner.Brush;
                var iconUri = SystemDiagramDesignImages.UnknownModule.Uri;

                // The icon is square, and its size comes from the hardware content service of this
                // element's hardware.
                var size = SystemDocumentContentUtilities.GetSystemHardwareContentService(Hardware).IconSize;
                var imageSize = new SMSize(size, size);
                var image = NineGridParsing.LoadToImage(iconUri, imageSize, brush);

                // If there was a problem createing an icon image, return the default icon image.
                return image != PlatformImage.NullImage ? image : base.IconImage;
            }
        }

        /// <summary>
        /// Called to create context menu
        /// </summary>
        /// <param name="args">Arguments indicting what ContextMenuItem should be added</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Only Find in Table is offered; the base menu items are not added.
            args.Add(CommonContextMenuCommands.FindInTable);
        }
    }
}
