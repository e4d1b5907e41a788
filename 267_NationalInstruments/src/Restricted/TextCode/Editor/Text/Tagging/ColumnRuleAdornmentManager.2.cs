/*
 * Draws vertical dashed guide lines at configured column numbers across the editor's text area,
 * but only while the view model reports a monospaced editor font, because a column's x position is
 * computed as column × width of one character. Every trigger funnels into AddAdornments, which
 * wipes the layer and redraws every rule: text-area layout, view-model changes to the rule colour
 * or column list, a change in monospace state, and a background-priority pass queued by the
 * constructor. _enabled is the shared switch; SetEnabledState redraws only when it actually flips.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.TextCode.Compiler;
using NationalInstruments.TextCode.Design;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class ColumnRuleAdornmentManager : AdornmentManagerBase<IEditorView>
    {
        readonly ITextEditorViewModel _viewModel;
        private bool _enabled;

        /// <summary>
        /// The enabled state is set immediately and again in a background-priority callback on the
        /// host. That callback also calls AddAdornments unconditionally, because SetEnabledState
        /// redraws only when the flag changes and would otherwise skip a redraw when the state is
        /// unchanged.
        /// </summary>
        public ColumnRuleAdornmentManager(IEditorView view, ITextEditorViewModel viewModel, ICompositionHost host)
            : base(view, EditorAdornmentLayerDefinitions.ColumnRules, false)
        {
            View.TextAreaLayout += OnViewTextAreaLayout;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            SetEnabledState(_viewModel.IsEditorFontMonospaced);
            host.BeginInvoke(AsyncTaskPriority.Background, () =>
            {
                SetEnabledState(_viewModel.IsEditorFontMonospaced);
                AddAdornments();
            });
        }

        public void SetEnabledState(bool enabled)
        {
            if (_enabled != enabled)
            {
                _enabled = enabled;
                AddAdornments();
            }
        }

        /// <summary>
        /// The rendered width of "A" in the editor's current font, size and formatting mode serves
        /// as the cell width. This is only meaningful for monospaced fonts, which is why the rules
        /// are disabled otherwise.
        /// </summary>
        private double GetFontCharacterWidth()
        {
            Typeface typeface = new Typeface(View.SyntaxEditor.FontFamily, View.SyntaxEditor.FontStyle, View.SyntaxEditor.FontWeight, View.SyntaxEditor.FontStretch);
            FormattedText formattedText = new FormattedText("A",
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.RightToLeft,
                typeface,
                View.SyntaxEditor.FontSize,
                Brushes.Black,
                null,
                TextOptions.GetTextFormattingMode(View.SyntaxEditor));
            return formattedText.Width;
        }

        /// <summary>
        /// Each rule is a zero-width line from (0,0) to (0,height), dashed 2 on and 2 off, placed
        /// at characterWidth × column. For example, with a character width of 7.2 and column 80,
        /// the rule is drawn at x = 576.
        /// </summary>
        private void DrawColumnRule(int column, double height, double characterWidth)
        {
            var line = new Line
            {
                StrokeDashArray = new DoubleCollection(new double[] { 2, 2 }),
                Y2 = height,
                X2 = 0,
                StrokeThickness = 1,
                Stroke = _viewModel.ColumnRuleLineColor
            };
            AdornmentLayer.AddAdornment(line, new Point(characterWidth * column, 0), _viewModel.ColumnRuleLineColor);
        }

        /// <summary>
        /// The layer is cleared first so that repeated redraws never stack duplicate lines. When
        /// disabled, the method returns with the layer left empty, and an empty ColumnRuleLines
        /// list draws nothing.
        /// </summary>
        private void AddAdornments()

        {
            AdornmentLayer.RemoveAllAdornments();

            if (!_enabled)
            {
                return;
            }

            var characterWidth = GetFontCharacterWidth();

            foreach (var column in _viewModel.ColumnRuleLines)
            {
                // Rules span the full viewport height, which is read for each rule so they match
                // the current text-area size.
                var drawingHeight = View.TextAreaViewportBounds.Height;
                DrawColumnRule(column, drawingHeight, characterWidth);
            }
        }

        /// <summary>
        /// Layout fires on resizes and font changes, so the rules are redrawn to keep their height
        /// and spacing current.
        /// </summary>
        private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
        {
            AddAdornments();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ColumnRuleLineColor"
                || e.PropertyName == "ColumnRuleLines")
            {
                AddAdornments();
            }
            else if (e.PropertyName == "IsEditorFontMonospaced")
            {
                SetEnabledState(_viewModel.IsEditorFontMonospaced);
            }
        }

        /// <summary>
        /// Both event handlers are detached before the layer is cleared, so no late layout or
        /// property event can redraw onto a closed manager.
        /// </summary>
        protected override void OnClosed()
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            View.TextAreaLayout -= OnViewTextAreaLayout;
            AdornmentLayer.RemoveAllAdornments();

            base.OnClosed();

            if (View.Properties.ContainsKey(typeof(ColumnRuleAdornmentManager)))
            {
                View.Properties.Remove(typeof(ColumnRuleAdornmentManager));
            }
        }
    }
}
