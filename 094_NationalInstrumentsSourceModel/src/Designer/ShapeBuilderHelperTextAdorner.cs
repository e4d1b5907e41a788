using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A simple two-liner adorner that displays helper text depending on the current ShapeChooserMode.
    /// </summary>
    public class ShapeBuilderHelperTextAdorner : Adorner
    {
        private readonly Canvas _canvas;
        private readonly TextBlock _helperText;
        private readonly TextBlock _posnHelperText;
        private readonly Core.VisualCollection _visuals;
        private Panel _editPanel;
        private Point _helperTextPosition;

        /// <summary>
        /// Initializes a new instance of the ShapeBuilderHelperTextAdorner class.
        /// </summary>
        /// <param name="element">Element to adorn with aid text.</param>
        /// <param name="helperText">Helper text.</param>
        /// <param name="posnHelperText">Text to display for the third panel.</param>
        /// <param name="editPanel">Drawing panel.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "posn", Justification = "TODO")]
        public ShapeBuilderHelperTextAdorner(UIElement element, string helperText, string posnHelperText, Panel editPanel)
            : base(element)
        {
            _editPanel = editPanel;
            _helperText = new TextBlock();
            _helperText.Text = helperText;
            _helperText.IsHitTestVisible = false;

            _posnHelperText = new TextBlock();
            _posnHelperText.Text = posnHelperText;
            _posnHelperText.IsHitTestVisible = false;

            _canvas = new Canvas();
            _canvas.Background = Brushes.Transparent;
            _canvas.Children.Add(_helperText);
            _canvas.Children.Add(_posnHelperText);
            _canvas.IsHitTestVisible = false;

            _visuals = new Core.VisualCollection(this);
            _visuals.Add(_canvas);
        }

        /// <summary>
        /// get or sets the position where the helper text appears.
        /// </summary>
        public Point HelperTextPosition
        {
            get 
            { 
                return _helperTextPosition; 
            }
            
            set
            {
                _helperTextPosition = value;
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Updates the third help text panel.
        /// </summary>
        /// <param name="posnHelperText">Text to update.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "posn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Posn", Justification = "TODO")]
        public void UpdatePosnHelper(string posnHelperText)
        {
            _posnHelperText.Text = posnHelperText;
            InvalidateArrange();
        }

        /// <summary>
        /// Arranges the adorner.
        /// </summary>
        /// <param name="finalSize">Size to arrange with.</param>
        /// <returns>Size given.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var parent = (FrameworkElement)Parent;       //// AdornerLayout

            var adornerLocation = _helperTextPosition;
            
            // Translate for the Helpertext
            adornerLocation = new Point(adornerLocation.X, adornerLocation.Y);
            var splashButtonTransform = DesignerNodeHelpers.GetAdornerTransform(this, _editPanel);
            adornerLocation = splashButtonTransform.Transform(adornerLocation);

            if (adornerLocation.X + _helperText.ActualWidth > parent.ActualWidth)
            {
                adornerLocation.X = parent.ActualWidth - _helperText.ActualWidth;
            }

            if (adornerLocation.Y + _helperText.ActualHeight < 0)
            {
                adornerLocation.Y = 0;
            }

            Canvas.SetLeft(_helperText, adornerLocation.X);
            Canvas.SetTop(_helperText, adornerLocation.Y - _helperText.ActualHeight - _posnHelperText.ActualHeight);
            Canvas.SetLeft(_posnHelperText, adornerLocation.X);
            Canvas.SetTop(_posnHelperText, adornerLocation.Y - _posnHelperText.ActualHeight);

            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Retrieves the count of the children.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Retrieves a child based on the index.
        /// </summary>
        /// <param name="index">Index to retrieve.</param>
        /// <returns>Child element.</returns>
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            if (index == 0)
            {
                return _canvas;
            }

            return null;
        }
    }
}
