/*
 * Context-menu view model for one unplaced palette leaf that handles its own drag and drop.
 * Initialize checks the palette model, captures the leaf's element and resolves the designer edit
 * control view model. It throws ArgumentException if any of these is missing. Image and
 * StartDraggingAsync both depend on those captured values.
 */
using System;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.VI.Design
{
    ///<summary>
    /// Represents a UnplacedContext Palette Item.
    /// </summary>
    public class UnplacedContextPaletteItemViewModel : ContextPaletteItemViewModel, IPaletteItemCustomDragDrop
    {
        private ImageSource _image;

        internal DesignerEditControlViewModel ActiveDesignerViewModel { get; private set; }

        internal Element Element { get; private set; }

        /// <inheritdoc/>
        public bool HandleDragging
        {
            // Returns true unconditionally, reporting that this item does its own dragging through
            // StartDraggingAsync.
            get { return true; }
        }

        /// <inheritdoc/>
        public override void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, IPaletteItemViewModel parent)
        {
            var paletteElementLeaf = paletteModel as UnplacedItemsPaletteLeaf;
            if (paletteElementLeaf == null)
            {
                throw new ArgumentException("Palette element should be a UnplacedItemsPaletteLeaf");
            }

            base.Initialize(paletteModel, mocHostingViewModel, parent);
            // The leaf keeps only a weak reference, so this can be null if the view element was
            // already collected; that case is rejected below.
            Element = (Element)paletteElementLeaf.Element;
            if (Element == null)
            {
                throw new ArgumentException("UnplacedItemsPaletteLeaf should provide Element");
            }

            // A null result stops initialization here, because Image and StartDraggingAsync both
            // dereference this view model.
            ActiveDesignerViewModel = GetDesignerEditControlViewModel(mocHostingViewModel);
            if (ActiveDesignerViewModel == null)
            {
                throw new ArgumentException("ActiveDesignerViewModel should not be null");
            }
        }

        /// <summary>
        /// Given a mocHostingViewModel we find the underlying DesignerEditControlViewModel
        /// Needed wo we can launch the code that sets up the drag drop. 
        /// </summary>
        /// <param name="mocHostingViewModel"></param>
        /// <returns>The DesignerEditControlViewModel we need.</returns>
        private DesignerEditControlViewModel GetDesignerEditControlViewModel(IViewModel mocHostingViewModel)
        {
            if (mocHostingViewModel is DesignerEditControlViewModel)
            {
                return (DesignerEditControlViewModel)mocHostingViewModel;
            }

            // This happens when the PoppedOutMocWindow is currently hosting controls from another hosting document
            var elementViewModel = mocHostingViewModel as IElementViewModel;
            // Any other host yields null, which Initialize turns into an exception.
            if (elementViewModel != null)
            {
                return elementViewModel.EditControl;
            }

            return null;
        }

        /// <inheritdoc/>
        public override ImageSource Image
        {
            get
            {
                if (_image == null)
                {
                    var viewElementViewModel = GetViewElementViewModel();
                    if (viewElementViewModel != null) // can be null if the reference has been deleted
                    {
                        // The view model's nine-grid icon is rasterized at 40x40 and cached.
                        _image = RenderData.NineGridToImage(viewElementViewModel.IconData, new SMSize(40, 40));
                    }
                    else 
                    {
                        // The fallback is cached too, so the icon is not retried even if a view
                        // model becomes available later.
                        _image = base.Image;
                    }
                }

                return _image;
            }
        }

        /// <inheritdoc/>
        public Task StartDraggingAsync(bool clickPlacement, UIPosition position)
        {
            return UnplacedItemsPaletteUtilities.StartDraggingUnplacedPaletteItemAsync(ActiveDesignerViewModel, clickPlacement, Element, ElementId);
        }

        private ViewElementViewModel GetViewElementViewModel()
        {
            // A result that is not a ViewElementViewModel becomes null through the as cast, which
            // sends Image to its fallback.
            return ActiveDesignerViewModel.FindOrCreateViewModelForModel(null, Element) as ViewElementViewModel;
        }
    }
}
