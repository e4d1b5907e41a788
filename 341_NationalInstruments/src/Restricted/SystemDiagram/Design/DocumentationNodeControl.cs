/*
 * Keeps a documentation node's Height in step with the text and image content of its template.
 * OnApplyTemplate looks up the named template parts and subscribes to their events. Text and
 * visibility changes raise a shared _resizeRequired flag, and the next size change of the contents
 * grid or the image grid uses it up. Growth of the contents grid sets Height to the grid height
 * plus the surrounding margins. A height change of the image grid adjusts Height by the
 * difference. Each applied resize is reported to the DataContext when it is an
 * IVisualBoundsChangeHandler.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public class DocumentationNodeControl : SystemDiagramControl
    {
        private Grid _outerGrid;
        private Grid _borderGrid;
        private Grid _innerGrid;
        private Image _nodeImage;
        private Grid _contentsGrid;
        private TextBox _titleTextBox;
        private TextBox _subTitleTextBox;
        private TextBox _descriptionTextBox;
        private Grid _imageGrid;

        /// <summary>
        /// Starts true so the first growth of the contents grid resizes the node; both Should
        /// methods reset it to false whether or not they allow a resize.
        /// </summary>
        private bool _resizeRequired = true;

        private IVisualBoundsChangeHandler VisualBoundsChangeHandler
        {
            get { return DataContext as IVisualBoundsChangeHandler; }
        }

        private bool IsImageVisible
        {
            get { return _nodeImage.Visibility == Visibility.Visible; }
        }

        /// <summary>
        /// Assumes each grid's bottom margin equals its top margin: the four top margins are summed
        /// and doubled. Example: top margins 2, 1, 1 and 4 give 16.
        /// </summary>
        private double HeightOutsideContentsGrid
        {
            get
            {
                return 2 * (_outerGrid.Margin.Top + _borderGrid.Margin.Top + _innerGrid.Margin.Top +
                            _contentsGrid.Margin.Top);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _outerGrid = (Grid)GetTemplateChild("_outerGrid");
            _borderGrid = (Grid)GetTemplateChild("_borderGrid");
            _innerGrid = (Grid)GetTemplateChild("_innerGrid");
            _nodeImage = (Image)GetTemplateChild("_nodeImage");
            _contentsGrid = (Grid)GetTemplateChild("_contentsGrid");
            _titleTextBox = (TextBox)GetTemplateChild("_titleTextBox");
            _subTitleTextBox = (TextBox)GetTemplateChild("_subTitleTextBox");
            _descriptionTextBox = (TextBox)GetTemplateChild("_descriptionTextBox");
            _imageGrid = (Grid)GetTemplateChild("_imageGrid");
            // Handlers are attached only after every part is fetched, so no handler can run
            // against a part that is still unset.
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            _contentsGrid.SizeChanged += ContentsGridOnSizeChanged;
            _titleTextBox.IsVisibleChanged += SetResizeRequired;
            _subTitleTextBox.IsVisibleChanged += SetResizeRequired;
            _descriptionTextBox.TextChanged += SetResizeRequired;
            _descriptionTextBox.IsVisibleChanged += SetResizeRequired;
            _imageGrid.SizeChanged += ImageGridOnSizeChanged;
        }

        //The node should resize to fit the contents grid when the user changes the text.
        private void ContentsGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            Size newSize = sizeChangedEventArgs.NewSize;
            Size previousSize = sizeChangedEventArgs.PreviousSize;
            if (!ShouldUpdateContentsGridSize(newSize, previousSize)) { return; }
            // Example: the contents grid grows from 100 to 120 and the margins total 16, so Height
            // becomes 136.
            Height = newSize.Height + HeightOutsideContentsGrid;
            if (VisualBoundsChangeHandler != null)
            {
                VisualBoundsChangeHandler.OnVisualBoundsChanged(new SMSize(Width, Height));
            }
        }

        //The node should only resize here when the user removes lines of text from the text box.
        private void ImageGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            Size newSize = sizeChangedEventArgs.NewSize;
            Size previousSize = sizeChangedEventArgs.PreviousSize;
            bool heightChanged = sizeChangedEventArgs.HeightChanged;
            if (!ShouldUpdateImageGridSize(newSize, previousSize, heightChanged)) { return; }

            // Example: the image grid shrinks from 80 to 50, so Height drops by 30; a taller grid
            // would give a negative difference and lower Height further.
            Height += previousSize.Height - newSize.Height;
            if (VisualBoundsChangeHandler != null)
            {
                VisualBoundsChangeHandler.OnVisualBoundsChanged(new SMSize(Width, Height));
            }
        }

        /// <summary>
        /// Generic so the one method can be attached both as an IsVisibleChanged handler and as a
        /// TextChanged handler; T is inferred from each event's delegate type.
        /// </summary>
        private void SetResizeRequired<T>(object sender, T eventArgs)
        {
            _resizeRequired = true;
        }

        private bool ShouldUpdateContentsGridSize(Size newSize, Size previousSize)
        {
            double newSizeHeight = newSize.Height;
            double previousSizeHeight = previousSize.Height;
            bool grewLength = newSizeHeight > previousSizeHeight;
            bool shouldUpdateGridSize = _resizeRequired && grewLength;
            // Cleared even when no resize happens, so one text or visibility change allows at most
            // one resize, through whichever grid changes size first.
            _resizeRequired = false;
            return shouldUpdateGridSize;
        }

        private bool ShouldUpdateImageGridSize(Size newSize, Size previousSize, bool heightChanged)
        {
            int newSizeWidth = (int)newSize.Width;
            int previousSizeWidth = (int)previousSize.Width;
            // Widths are truncated to whole pixels, so a sub-pixel width change still counts as
            // unchanged; zero height with the same width is taken as the grid collapsing.
            bool collapsed = (int)newSize.Height == 0 && newSizeWidth == previousSizeWidth;
            // A collapse allows a resize even without a pending flag, but only while the image is
            // visible and the height actually changed.
            bool shouldUpdateGridSize = (_resizeRequired || collapsed) && IsImageVisible && heightChanged;
            _resizeRequired = false;
            return shouldUpdateGridSize;
        }
    }
}
