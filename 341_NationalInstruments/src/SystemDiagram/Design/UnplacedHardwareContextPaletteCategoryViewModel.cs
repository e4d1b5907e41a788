using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This class represents the viewmodel for the Unplaced Hardware context driven palette.
    /// </summary>
    internal sealed class UnplacedHardwareContextPaletteCategoryViewModel : ContextPaletteItemViewModel, IPaletteItemPlaceAll
    {
        #region Member Variables

        /// <summary>
        /// The category viewmodel image.
        /// </summary>
        private ImageSource _image;

        /// <summary>
        /// Gets the image used to represent the view-model. Base class supplies the
        /// presentation model with instance of this image.
        /// </summary>
        public override ImageSource Image
        {
            // The image is built on first access and then cached, so later reads return the same
            // instance.
            get
            {
                if (_image == null)
                {
                    const string ImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/UnplacedHardware_16x16.xml";

                    // The vector image is loaded through the nine-grid path so that it can be
                    // rendered at a fixed size.
                    var nineGridData = new NineGridData
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(UnplacedHardwareContextPaletteCategoryViewModel), ImagePath)
                    };

                    // Unplaced hardware node is 16x16.
                    var desiredSize = new SMSize(16, 16);
                    _image = RenderData.NineGridToImage(nineGridData, desiredSize);
                }
                return _image;
            }
        }

        /// <summary>
        /// Backing field for PlaceAllCommand
        /// </summary>
        private ICommandEx _placeAllCommand;

        #endregion

        /// <summary>
        /// Created lazily and cached; it binds the place-all command for unplaced live hardware to
        /// this category as its parameter.
        /// </summary>
        public ICommandEx PlaceAllCommand
        {
            get
            {
                // Without the null check, each read would create a new command instance and break
                // reference equality for bound controls.
                if (_placeAllCommand == null)
                {
                    _placeAllCommand = new ShellCommandInstance(CommonContextMenuCommands.PlaceAllUnplacedLiveHardwareItems, this);
                }

                return _placeAllCommand;
            }
        }
    }
}
