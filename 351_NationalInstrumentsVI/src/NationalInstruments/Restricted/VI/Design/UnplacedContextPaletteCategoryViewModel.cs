/*
 * Context-menu view model for the unplaced-items category. It lazily builds and caches two things:
 * a 16x16 icon rendered from a nine-grid vector resource, and a place-all command tied to this
 * view model.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows.Media;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Represents the unplaced items palette visible on context menus.
    /// </summary>
    class UnplacedContextPaletteCategoryViewModel : ContextPaletteItemViewModel, IPaletteItemPlaceAll
    {
        private const string _imagePath = @"Design/Resources/UnplacedItemsTray_16x16.xml";

        private ImageSource _image;
        private ICommandEx _placeAllCommand;

        /// <inheritdoc/>
        public override ImageSource Image
        {
            get
            {
                // The resource is loaded and rendered only on first access, and the cached image
                // is reused afterwards.
                if (_image == null)
                {
                    // Used to load Nine Grid visual.
                    var nineGrid = new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(typeof(UnplacedContextPaletteCategoryViewModel), _imagePath) };
                    var paletteIconSize = new SMSize(16, 16);

                    // Convert Nine Grid XAML visual to ImageSource.
                    _image = RenderData.NineGridToImage(nineGrid, paletteIconSize);
                }

                return _image;
            }
        }

        /// <inheritdoc/>
        public ICommandEx PlaceAllCommand
        {
            get
            {
                if(_placeAllCommand == null)
                {
                    // Wraps the shared place-all handler with this view model as its instance; it
                    // is created once and then reused.
                    _placeAllCommand = new ShellCommandInstance(UnplacedItemsPaletteUtilities.OnPlaceAllUnplacedItemsCommand, this);
                }

                return _placeAllCommand;
            }
        }
    }
}
