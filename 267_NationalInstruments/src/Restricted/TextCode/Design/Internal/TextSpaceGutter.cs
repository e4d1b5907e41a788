/*
 * Supplies a blank left-side editor margin with the arrow cursor, styled only by the default style
 * for its type. It reports the same five orderings as TextSeparatorGutter plus one placing it
 * after that separator, so it lands after the separator.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using NationalInstruments.Composition;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Shell;
using System.Windows.Shapes;
using Ellipse = System.Windows.Shapes.Ellipse;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Margin that adds space on the left side of the text in the editor view.
    /// </summary>
    internal class TextSpaceGutter : Control, IEditorViewMargin
    {
        /// <summary>
        /// This key is how the editor and any other margin's orderings refer to this margin.
        /// </summary>
        internal const string TextSpaceGutterKey = nameof(TextSpaceGutter);

        public TextSpaceGutter()
        {
            DefaultStyleKey = typeof(TextSpaceGutter);

            this.Cursor = Cursors.Arrow;
        }

        public EditorViewMarginPlacement Placement => EditorViewMarginPlacement.Left;

        public FrameworkElement VisualElement => this;

        public IEnumerable<Ordering> Orderings
        {
            get
            {
                // The first five entries match the separator gutter's list, so both margins end up
                // after the same set of margins.
                yield return new Ordering("TextCodeIndicatorGutter", OrderPlacement.After);
                yield return new Ordering("Line Number", OrderPlacement.After);
                yield return new Ordering("Indicator", OrderPlacement.After);
                yield return new Ordering("Selection", OrderPlacement.After);
                yield return new Ordering("Outlining", OrderPlacement.After);
                // This literal must equal TextSeparatorGutter.TextSeparatorGutterKey. If they
                // differ, this ordering no longer points at the separator margin.
                yield return new Ordering("TextSeparatorGutter", OrderPlacement.After);
            }
        }

        public string Key => TextSpaceGutterKey;

    }

}
