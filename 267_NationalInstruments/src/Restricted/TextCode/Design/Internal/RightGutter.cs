using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;
using System.Windows.Input;
namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Represents the gutter used for the right-most portion of the editor.
    /// </summary>
    internal class RightGutter : Control, IEditorViewMargin
    {
        /// <summary>
        /// Key under which the editor registers this margin; it must stay unique among the view's
        /// margins.
        /// </summary>
        private const string RightGutterKey = "RightGutter";

        /// <summary>
        /// Initializes a new instance of the RightGutter class.
        /// </summary>
        public RightGutter()
        {
            // Lets the theme supply a template keyed by this type instead of the base Control
            // style.
            DefaultStyleKey = typeof(RightGutter);

            // Keeps the arrow pointer rather than the text-beam cursor used over the text area.
            Cursor = Cursors.Arrow;
        }

        #region IEditorViewMargin Members

        /// <summary>
        /// Gets the placement of the margin.
        /// </summary>
        /// <value>The default value is <see cref="EditorViewMarginPlacement.Trailing" />.</value>
        public EditorViewMarginPlacement Placement
        {
            get
            {
                return EditorViewMarginPlacement.Trailing;
            }
        }

        /// <summary>
        /// Gets the visual element associated with the margin.
        /// </summary>
        /// <value>The visual element associated with the margin.</value>
        public System.Windows.FrameworkElement VisualElement
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region IOrderable Members

        /// <summary>
        /// Gets an <see cref="IEnumerable{IOrdering}" /> for this instance.
        /// </summary>
        public IEnumerable<Ordering> Orderings
        {
            get
            {
                // No ordering constraints, so its position among trailing margins is left to the
                // editor.
                return Enumerable.Empty<Ordering>();
            }
        }

        #endregion

        #region IKeyedObject Members

        /// <summary>
        /// Gets the unique key for this instance.
        /// </summary>
        public string Key
        {
            get { return RightGutterKey; }
        }

        #endregion
    }
}
