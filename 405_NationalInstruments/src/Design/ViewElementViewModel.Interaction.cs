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
