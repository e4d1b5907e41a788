using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the view element members the view models of later parts override (309's literals and docked constants,
    // 341's hardware view models, 351's structures and border nodes, 362's controls): the user's interactive operations,
    // the making and styling of the view, the modes commands, the snapping rules and the moves of its bounds.
    public partial class ViewElementViewModel
    {
        /// <summary>Called when an interactive operation of the given kind (a drag, a resize...) starts on this view
        /// model; nothing by default.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public virtual void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
        }

        /// <summary>Called when an interactive operation of the given kind ends on this view model; nothing by default.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public virtual void EndInteractiveOperation(InteractiveOperationKind kind)
        {
        }

        /// <summary>Called once the view was put into its parent's view; nothing by default.</summary>
        public virtual void PostAddedToVisualTree()
        {
        }

        /// <summary>Makes the element's view under its parent's view (<see cref="CreateVisualControl"/>), binds the view
        /// model to it, then lets the view model finish it (<see cref="VisualTransformsConstructed"/>,
        /// <see cref="StyleView"/>).</summary>
        /// <param name="parent">The parent's view.</param>
        /// <returns>The view, or the null visual.</returns>
        public virtual PlatformVisual CreateView(PlatformVisual parent)
        {
            var view = CreateVisualControl(parent);
            if (!view.IsEmpty)
            {
                BindToView(view);
                ApplyVisualTransforms(view);
                VisualTransformsConstructed();
                StyleView();
            }
            return view;
        }

        /// <summary>Lets go of the view at once: the view no longer shows the view model (its data context is cleared) and the
        /// view model has no view until one is made or bound again.</summary>
        public virtual void ForceDisposeView()
        {
            var view = View;
            if (!view.IsEmpty && view.DataContext == this)
            {
                view.DataContext = null;
            }
            View = PlatformVisual.NullVisual;
        }

        /// <summary>Lets go of the view (<see cref="ForceDisposeView"/>), as a parent does when it takes the child out.</summary>
        void IVirtualChild.DisposeView()
        {
            ForceDisposeView();
        }

        /// <summary>Places the element with its top left corner at a point of its parent (the caller's transaction takes
        /// the change; 309's array constant puts an element it takes in at its first cell).</summary>
        /// <param name="topLeft">The point, in the parent's coordinates.</param>
        public virtual void SetElementPosition(System.Windows.Point topLeft)
        {
            if (ViewElement != null)
            {
                ViewElement.Left = (float)topLeft.X;
                ViewElement.Top = (float)topLeft.Y;
            }
        }

        /// <summary>Gets the transforms drawn on the view (its render transform once <see cref="CreateView"/> made it, after
        /// any the view had): a view model adds its own in <see cref="VisualTransformsConstructed"/> (309's docked
        /// constant turns with its terminal).</summary>
        public System.Windows.Media.TransformGroup VisualTransforms
            => (System.Windows.Media.TransformGroup)(_visualTransforms ?? (_visualTransforms = new System.Windows.Media.TransformGroup()));

        // Made on first use and kept as a Transform, so a view model is made without the media types (the tests' stand-in
        // of them has no TransformGroup).
        private System.Windows.Media.Transform _visualTransforms;

        /// <summary>Gets or sets whether dropping the element from a palette offers the choice of its mode; this designer's
        /// drop offers none, so the view models that clear it (309's literals) keep the plain drop.</summary>
        public bool ShowModeSelectorOnDrop { get; set; }

        /// <summary>Focuses the element's editor for the user to edit in: at once when the editor (which may be made
        /// lazily) stands in a loaded view, else once it is loaded or, not made yet, once the view has been laid out.</summary>
        /// <param name="getEditElementFunc">Gives the editor (read when the focus is due).</param>
        /// <param name="focusFunc">Focuses the editor.</param>
        public void BeginFocusEdit(System.Func<PlatformVisual> getEditElementFunc, System.Action focusFunc)
        {
            var editor = getEditElementFunc().AsFrameworkElement;
            if (editor != null && editor.IsLoaded)
            {
                focusFunc();
                return;
            }
            if (editor != null)
            {
                System.Windows.RoutedEventHandler onLoaded = null;
                onLoaded = (sender, e) =>
                {
                    editor.Loaded -= onLoaded;
                    focusFunc();
                };
                editor.Loaded += onLoaded;
                return;
            }
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Action(() =>
            {
                if (getEditElementFunc().AsFrameworkElement != null)
                {
                    focusFunc();
                }
            }));
        }

        private void ApplyVisualTransforms(PlatformVisual view)
        {
            var element = view.AsUIElement;
            if (element == null || element.RenderTransform == VisualTransforms)
            {
                return;
            }
            _visualTransforms = new System.Windows.Media.TransformGroup();
            var previous = element.RenderTransform;
            if (previous != null && previous != System.Windows.Media.Transform.Identity)
            {
                VisualTransforms.Children.Add(previous);
            }
            element.RenderTransform = VisualTransforms;
        }

        /// <summary>Called once the view was made and bound (<see cref="CreateView"/>); nothing by default.</summary>
        protected virtual void VisualTransformsConstructed()
        {
        }

        /// <summary>Styles the element's view once it is made; nothing by default.</summary>
        protected virtual void StyleView()
        {
        }

        /// <summary>Called when the element's place or size changed; nothing by default.</summary>
        protected virtual void OnBoundsChanged()
        {
        }

        /// <summary>Called when the view was unloaded; nothing by default.</summary>
        protected virtual void OnViewUnloaded()
        {
        }

        /// <summary>Gets the label of the group of the element's modes commands: none by default.</summary>
        protected virtual string ModeLabel => null;

        /// <summary>Gets the folder of the resources the element's images come from: none by default.</summary>
        protected virtual string ResourcePath => string.Empty;

        /// <summary>Gets the commands that switch the element between its modes (shown in the palette of the given
        /// identifier): none by default.</summary>
        /// <param name="paletteIdentifier">The palette's identifier.</param>
        /// <returns>The commands.</returns>
        public virtual Task<IEnumerable<ShellCommandInstance>> GetModesCommandsAsync(string paletteIdentifier)
        {
            return Task.FromResult(Enumerable.Empty<ShellCommandInstance>());
        }

        /// <summary>Gets the offset that puts the element's top-left corner on the grid.</summary>
        public virtual SMPoint SnapToGridOffset => StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(Left, Top));

        /// <summary>Gets whether elements snap only to this element's outline, not to what it holds: no by default.</summary>
        public virtual bool SnapToIgnoreChildren => false;

        /// <summary>Gets the options of the element's resize adorner: the element's resize directions, the selection's
        /// softness and a helper that resizes the element in one transaction a drag.</summary>
        /// <param name="softSelect">Whether the element is soft selected.</param>
        /// <returns>The options.</returns>
        public virtual ResizeAdornerOptions GetResizeAdornerOptions(bool softSelect)
        {
            return new ResizeAdornerOptions
            {
                Directions = ResizeDirections,
                SoftSelect = softSelect,
                AspectRatioBehavior = AspectRatioBehavior,
                ResizeAdornerHelper = new ResizeAdornerHelper(EditControl, this)
            };
        }

        /// <summary>Makes the adorner that resizes the element over its view: none when the element is not resizable or
        /// has no view.</summary>
        /// <param name="softSelect">Whether the element is soft selected.</param>
        /// <returns>The adorner, or null.</returns>
        public virtual ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            if (!Resizable || View.IsEmpty || ResizeDirections == ResizeDirections.None)
            {
                return null;
            }
            var options = GetResizeAdornerOptions(softSelect);
            return new ResizeAdorner(View, EditControl, options, new ResizeControl(options));
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement == Element && (propertyName == "Bounds" || propertyName == "Left" || propertyName == "Top"
                || propertyName == "Width" || propertyName == "Height"))
            {
                OnBoundsChanged();
            }
        }
    }
}
