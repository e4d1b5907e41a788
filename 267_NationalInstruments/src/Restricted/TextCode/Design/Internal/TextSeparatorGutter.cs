/*
 * Supplies an empty left-side editor margin with the arrow cursor. Its appearance comes only from
 * the default style keyed to its type. The editor identifies it by Key and places it using the
 * orderings it reports.
 */
using NationalInstruments.Composition;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Shell;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Margin that displays a separator on the left side of the text in the editor view.
    /// </summary>
    internal class TextSeparatorGutter : Control, IEditorViewMargin
    {
        /// <summary>
        /// nameof gives "TextSeparatorGutter", and TextSpaceGutter uses that same literal in its
        /// orderings, so renaming this class changes a key that TextSpaceGutter still looks for.
        /// </summary>
        internal const string TextSeparatorGutterKey = nameof(TextSeparatorGutter);

        public TextSeparatorGutter()
        {
            DefaultStyleKey = typeof(TextSeparatorGutter);

            // Sets the pointer to an arrow while it is over the margin.
            this.Cursor = Cursors.Arrow;
        }

        public EditorViewMarginPlacement Placement => EditorViewMarginPlacement.Left;

        public FrameworkElement VisualElement => this;

        public IEnumerable<Ordering> Orderings
        {
            get
            {
                // Each ordering places this margin after the named margin. Being an iterator, each
                // enumeration yields new Ordering objects.
                yield return new Ordering("TextCodeIndicatorGutter", OrderPlacement.After);
                yield return new Ordering("Line Number", OrderPlacement.After);
                yield return new Ordering("Indicator", OrderPlacement.After);
                yield return new Ordering("Selection", OrderPlacement.After);
                yield return new Ordering("Outlining", OrderPlacement.After);
            }
        }

        public string Key => TextSeparatorGutterKey;
    }
}
