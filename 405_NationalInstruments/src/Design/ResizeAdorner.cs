using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 094 holds an older one): the adorner a view model shows over
    // its selected view to resize it (ViewElementViewModel.CreateResizeAdorner makes it; 309's literals, 341's hardware,
    // 351's structures and nodes, 362's controls make their own or derive from it).

    /// <summary>
    /// An adorner over a view with the thumbs of a <see cref="ResizeControl"/>: dragging a thumb resizes the view's element
    /// through the options' <see cref="ResizeAdornerHelper"/>.
    /// </summary>
    public class ResizeAdorner : Adorner
    {
        private float _dragX;
        private float _dragY;

        /// <summary>Initializes a new instance of the <see cref="ResizeAdorner"/> class over a view, with its thumbs.</summary>
        /// <param name="element">The view.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="options">The options.</param>
        /// <param name="control">The thumbs.</param>
        public ResizeAdorner(PlatformVisual element, DesignerEditControlViewModel designer, ResizeAdornerOptions options, ResizeControl control = null)
            : base(element.Visual as UIElement)
        {
            Designer = designer;
            Options = options ?? new ResizeAdornerOptions();
            ResizeControl = control ?? new ResizeControl(Options);
            ResizeControl.ResizeAdorner = this;
            AddVisualChild(ResizeControl);
        }

        /// <summary>Initializes a new instance of the <see cref="ResizeAdorner"/> class over a view model's view, with the
        /// standard thumbs.</summary>
        /// <param name="adornedItem">The view model.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="options">The options.</param>
        public ResizeAdorner(IViewElementViewModel adornedItem, DesignerEditControlViewModel designer, ResizeAdornerOptions options)
            : this(adornedItem?.View ?? PlatformVisual.NullVisual, designer, PrepareOptions(options, designer, adornedItem), null)
        {
            AdornedItem = adornedItem;
        }

        /// <summary>Gets the designer.</summary>
        public DesignerEditControlViewModel Designer { get; }

        /// <summary>Gets the view model adorned, when the adorner was made for one.</summary>
        public IViewElementViewModel AdornedItem { get; }

        /// <summary>Gets the options.</summary>
        public ResizeAdornerOptions Options { get; }

        /// <summary>Gets the thumbs.</summary>
        public ResizeControl ResizeControl { get; }

        /// <summary>Gets the margin around the adorned view the thumbs are arranged in: none by default.</summary>
        public virtual SMThickness ResizeControlMargin => default(SMThickness);

        /// <summary>Gets whether a resize is under way.</summary>
        public bool IsDragging { get; private set; }

        /// <summary>Makes a soft-selection adorner the hard selection's (351's stacked sequence keeps its frame's adorner
        /// when the frame's selection becomes hard): its thumbs are drawn as a hard selection's.</summary>
        public void UpdateToHardSelection()
        {
            Options.SoftSelect = false;
            InvalidateVisual();
        }

        /// <summary>Starts a resize by the given edges: the helper opens its transaction.</summary>
        /// <param name="resizeDirection">The edges dragged.</param>
        /// <param name="aspectRatioBehavior">How width and height relate.</param>
        /// <param name="position">Where the drag started.</param>
        protected virtual void StartDrag(ResizeDirections resizeDirection, AspectRatioBehavior aspectRatioBehavior, UIPosition position)
        {
            IsDragging = true;
            _dragX = 0;
            _dragY = 0;
            Options.ResizeAdornerHelper?.BeginResize();
        }

        /// <summary>Resizes by the drag so far (from its start).</summary>
        /// <param name="resizeDirection">The edges dragged.</param>
        /// <param name="deltaX">The horizontal drag from the start.</param>
        /// <param name="deltaY">The vertical drag from the start.</param>
        protected virtual void Drag(ResizeDirections resizeDirection, float deltaX, float deltaY)
        {
            Options.ResizeAdornerHelper?.Resize(resizeDirection, deltaX, deltaY);
        }

        /// <summary>Ends the resize: the helper commits its transaction.</summary>
        protected virtual void DragCompleted()
        {
            IsDragging = false;
            Options.ResizeAdornerHelper?.EndResize(false);
        }

        /// <summary>Cancels the resize: the helper cancels its transaction.</summary>
        protected virtual void DragCanceled()
        {
            IsDragging = false;
            Options.ResizeAdornerHelper?.EndResize(true);
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => 1;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => ResizeControl;

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            ResizeControl.Measure(constraint);
            return AdornedElement?.RenderSize ?? default(Size);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            var size = AdornedElement?.RenderSize ?? finalSize;
            var margin = ResizeControlMargin;
            ResizeControl.Arrange(new Rect(-margin.Left, -margin.Top, size.Width + margin.Left + margin.Right, size.Height + margin.Top + margin.Bottom));
            return finalSize;
        }

        internal void StartDragFromControl(ResizeDirections direction)
        {
            var position = Mouse.GetPosition(AdornedElement);
            StartDrag(direction, AdornedItem is ViewElementViewModel viewModel ? viewModel.AspectRatioBehavior : Options.AspectRatioBehavior,
                new UIPosition(new PlatformVisual(AdornedElement), new SMPoint((float)position.X, (float)position.Y)));
        }

        internal void DragDeltaFromControl(ResizeDirections direction, float deltaX, float deltaY)
        {
            var zoom = Designer?.WindowZoom ?? 1;
            _dragX += deltaX / (float)(zoom == 0 ? 1 : zoom);
            _dragY += deltaY / (float)(zoom == 0 ? 1 : zoom);
            Drag(direction, _dragX, _dragY);
        }

        internal void DragCompletedFromControl(bool canceled)
        {
            if (canceled)
            {
                DragCanceled();
            }
            else
            {
                DragCompleted();
            }
        }

        private static ResizeAdornerOptions PrepareOptions(ResizeAdornerOptions options, DesignerEditControlViewModel designer, IViewElementViewModel adornedItem)
        {
            options = options ?? new ResizeAdornerOptions();
            if (options.ResizeAdornerHelper == null)
            {
                options.ResizeAdornerHelper = new ResizeAdornerHelper(designer, adornedItem);
            }
            return options;
        }
    }
}
