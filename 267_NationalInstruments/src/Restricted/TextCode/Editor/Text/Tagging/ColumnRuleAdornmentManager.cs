using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using NationalInstruments.Composition;
using NationalInstruments.TextCode.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Draws a dashed vertical line at each column in ColumnRuleLines, only while the editor font
    /// is monospaced, because positions assume every character has one fixed width.
    /// </summary>
    internal class ColumnRuleAdornmentManager : AdornmentManagerBase<IEditorView>
    {
        private readonly ITextEditorViewModel _viewModel;

        private bool _enabled;            

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnRuleAdornmentManager"/> class.
        /// </summary>
        /// <param name="view">The editor view.</param>
        public ColumnRuleAdornmentManager(IEditorView view, ITextEditorViewModel viewModel, ICompositionHost host) :
            base(view, Design.Internal.EditorAdornmentLayerDefinitions.ColumnRules, false)
        {
            View.TextAreaLayout += OnViewTextAreaLayout;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            // _enabled starts false, so passing true here draws the rules at once.
            SetEnabledState(_viewModel.IsEditorFontMonospaced);

            // Add adornments after all the strings have been loaded. 
            host.BeginInvoke(NationalInstruments.Core.AsyncTaskPriority.Normal, () =>
            {
                // SetEnabledState redraws only when the state changes, so AddAdornments is called
                // explicitly to draw with the strings now loaded.
                SetEnabledState(_viewModel.IsEditorFontMonospaced);
                AddAdornments();
            }, ".ctor");
        }

        /// <summary>
        /// Sets the enabled state of the column rules.
        /// </summary>
        /// <param name="enabled">Indicates whether rules are enabled.</param>
        public void SetEnabledState(bool enabled)
        {
            // Only an actual change triggers a redraw.
            if (_enabled != enabled)
            {
                _enabled = enabled;
                AddAdornments();
            }
        }

        //Get the type face of the code editor font and find the standard character width.
        private double GetFontCharacterWidth()
        {
            // Retrieve the currently configured font information for the syntax editor.
            Typeface typeFace = new Typeface(View.SyntaxEditor.FontFamily,
                View.SyntaxEditor.FontStyle, View.SyntaxEditor.FontWeight, View.SyntaxEditor.FontStretch);
            FormattedText formattedText = new FormattedText("A", CultureInfo.CurrentUICulture,
                FlowDirection.RightToLeft, typeFace, View.SyntaxEditor.FontSize, Brushes.Black, null,
                TextOptions.GetTextFormattingMode(View.SyntaxEditor));
            // With a monospaced font this width applies to every column, e.g. 7.5 wide at column
            // 80 gives x = 600.
            return formattedText.Width;
        }

        private void DrawColumnRule(int column, double height, double characterWidth)
        {
            // Create a line for the column rule. This would have to 
            // be created for every column rule. 
            DoubleCollection doubles = new DoubleCollection { 2, 2 };
            // X2 = 0 keeps the line vertical, running from the top to the given height.
            Line columnAdorner = new Line()
            {
                StrokeDashArray = doubles,
                Y2 = height,
                X2 = 0,
                StrokeThickness = 1,
                Stroke = _viewModel.ColumnRuleLineColor,
            };
            // The rule sits at column times character width, e.g. column 4 with width 8 at x = 32.
            AdornmentLayer.AddAdornment(columnAdorner, new Point(characterWidth * column, 0),
                 _viewModel.ColumnRuleLineColor, null);
        }

        /// <summary>
        /// Adds an adornment to the editor list of adornments.
        /// </summary>
        private void AddAdornments()
        {
            // Remove all previously created adornments
            AdornmentLayer.RemoveAllAdornments();

            // Existing rules are cleared first, so disabling leaves none drawn.
            if (!_enabled)
                return;

            // Get the standard width of a character
            double characterWidth = GetFontCharacterWidth();

            foreach (int column in _viewModel.ColumnRuleLines)
            {
                // The rule spans only the visible viewport height, which is why re-layout redraws.
                double height = View.TextAreaViewportBounds.Height;
                DrawColumnRule(column, height, characterWidth);
            }
        }

        /// <summary>
        /// Called when the text area of the view is re-layed out
        /// </summary>
        /// <param name="sender">The text view.</param>
        /// <param name="e">The text view text area layout event arguments.</param>
        private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
        {
            // The viewport size may have changed, so all rules are rebuilt.
            AddAdornments();
        }

        /// <summary>
        /// Called when the enabled/disabled column rule lines property or the column rule lines has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == @"ColumnRuleLineColor" || e.PropertyName == @"ColumnRuleLines")
            {
                AddAdornments();
            }
            else if(e.PropertyName == @"IsEditorFontMonospaced")
            {
                // A font change can make column positions meaningless, so it toggles drawing
                // rather than just redrawing.
                SetEnabledState(_viewModel.IsEditorFontMonospaced);
            }
        }

        /// <summary>
        /// When overridden in a derived class, performs cleanup when the <see cref="CloseableObject"/> closes.
        /// </summary>
        protected override void OnClosed()
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            View.TextAreaLayout -= OnViewTextAreaLayout;
            // Adornments are removed before the base close so none stay on the layer.
            AdornmentLayer.RemoveAllAdornments();
            base.OnClosed();
            if (View.Properties.ContainsKey(typeof(ColumnRuleAdornmentManager)))
                View.Properties.Remove(typeof(ColumnRuleAdornmentManager));
        }
    }
}
