using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.SourceModel;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.MocCommon.Design
{
    // Written new: the grab handles the array constant's soft-select adorners share (ArrayConstantViewModel.GetSoftSelectAdorners
    // shows ArrayGrowAdorner, ArrayElementResizeAdorner and ArrayIndexAdorner on its bound viewer). A drag previews on the viewer
    // and writes the model in one transaction when it ends; a cancelled drag puts the preview back.
    /// <summary>
    /// An adorner of an array constant's viewer that shows square grab handles.
    /// </summary>
    public abstract class ArrayThumbAdorner : Adorner
    {
        /// <summary>
        /// Width and height of each grab handle; a handle is centred on its anchor point.
        /// </summary>
        protected const double GrabHandleSize = 7;

        private readonly VisualCollection _visuals;
        private readonly List<Thumb> _thumbs = new List<Thumb>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayThumbAdorner"/> class.
        /// </summary>
        /// <param name="viewModel">The array constant's view model.</param>
        /// <param name="transactionManager">The transaction manager of the array constant.</param>
        /// <param name="viewer">The bound array viewer, the adorned element.</param>
        protected ArrayThumbAdorner(ArrayConstantViewModel viewModel, ITransactionManager transactionManager, ArrayLiteralControl viewer)
            : base(viewer)
        {
            ViewModel = viewModel;
            TransactionManager = transactionManager;
            // The adorner layer arranges the adorner again when the viewer's size changes.
            _visuals = new VisualCollection(this);
        }

        /// <summary>Gets the array constant's view model.</summary>
        protected ArrayConstantViewModel ViewModel { get; }

        /// <summary>Gets the transaction manager the drag's edit is made in.</summary>
        protected ITransactionManager TransactionManager { get; }

        /// <summary>Gets the adorned array viewer.</summary>
        protected ArrayViewer Viewer => (ArrayViewer)AdornedElement;

        /// <summary>
        /// Gets the top left corner of the viewer's cells, in the viewer's coordinates (right of the index editor).
        /// </summary>
        protected Point CellsOrigin
        {
            get
            {
                var cells = Viewer.TabularView;
                if (cells != null && cells.IsVisible)
                {
                    return cells.TranslatePoint(new Point(0, 0), Viewer);
                }
                return new Point(Viewer.IndexVisibility == Visibility.Visible ? Viewer.IndexEditorWidth : 0, 0);
            }
        }

        /// <summary>
        /// Adds a grab handle.
        /// </summary>
        /// <param name="cursor">The cursor shown over the handle.</param>
        /// <returns>The handle.</returns>
        protected Thumb AddThumb(Cursor cursor)
        {
            var thumb = new Thumb { Width = GrabHandleSize, Height = GrabHandleSize, Cursor = cursor };
            thumb.DragStarted += (sender, args) => OnDragStarted((Thumb)sender);
            thumb.DragDelta += (sender, args) => OnDragDelta((Thumb)sender, args.HorizontalChange, args.VerticalChange);
            thumb.DragCompleted += (sender, args) => EndDrag((Thumb)sender, !args.Canceled);
            _thumbs.Add(thumb);
            _visuals.Add(thumb);
            return thumb;
        }

        /// <summary>Gets where a handle's centre lies, in the viewer's coordinates; null hides it.</summary>
        protected abstract Point? GetThumbCenter(Thumb thumb);

        /// <summary>Called when a drag of a handle starts.</summary>
        protected abstract void OnDragStarted(Thumb thumb);

        /// <summary>Called as a handle is dragged; the changes are the distance from where the drag started.</summary>
        protected abstract void OnDragDelta(Thumb thumb, double horizontalChange, double verticalChange);

        /// <summary>Called when a drag ends: writes the dragged value to the model, or puts the preview back.</summary>
        protected abstract void OnDragCompleted(Thumb thumb, bool commit);

        /// <summary>
        /// Runs an edit of the array constant's model as one undoable transaction.
        /// </summary>
        /// <param name="name">The transaction's name.</param>
        /// <param name="edit">The edit.</param>
        protected void EditModel(string name, System.Action edit)
        {
            using (var transaction = TransactionManager.BeginTransaction(name, TransactionPurpose.User))
            {
                edit();
                transaction.Commit();
            }
        }

        private void EndDrag(Thumb thumb, bool commit)
        {
            OnDragCompleted(thumb, commit);
            InvalidateArrange();
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => _visuals.Count;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => _visuals[index];

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var thumb in _thumbs)
            {
                var center = GetThumbCenter(thumb);
                thumb.Visibility = center.HasValue ? Visibility.Visible : Visibility.Collapsed;
                if (center.HasValue)
                {
                    thumb.Arrange(new Rect(center.Value.X - GrabHandleSize / 2, center.Value.Y - GrabHandleSize / 2, GrabHandleSize, GrabHandleSize));
                }
            }
            return finalSize;
        }
    }
}
