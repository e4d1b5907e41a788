using System.Collections.Generic;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Represents the gutter above the main editor
    /// </summary>
    [TemplatePart(Name = BreakpointOverlapPartName, Type = typeof(Border))]
    internal class TopGutter : Control, IEditorViewMargin
    {
        private const string TopGutterKey = "TopGutter";
        /// <summary>
        /// Optional template part; when the template lacks it, no bindings are made.
        /// </summary>
        private const string BreakpointOverlapPartName = "PART_BreakpointOverlap";
        /// <summary>
        /// Kept so the overlap border can look up the indicator margin each time the template is
        /// applied.
        /// </summary>
        private readonly QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView _view;
        private Border _breakpointOverlap;

        /// <summary>
        /// Initializes a new instance of the TopGutter class.
        /// </summary>
        public TopGutter(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView view)
        {
            _view = view;
            DefaultStyleKey = typeof(TopGutter);
            Cursor = Cursors.Arrow;
        }

        #region IEditorViewMargin Members

        /// <summary>
        /// Gets the placement of the margin.
        /// </summary>
        /// <value>The default value is <see cref="EditorViewMarginPlacement.Top" />.</value>
        public EditorViewMarginPlacement Placement
        {
            get
            {
                return EditorViewMarginPlacement.Top;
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
                return new Ordering[]
                    {
                        new Ordering("Ruler", OrderPlacement.After)
                    };
            }
        }

        #endregion

        #region IKeyedObject Members

        /// <summary>
        /// Gets the unique key for this instance.
        /// </summary>
        public string Key
        {
            get { return TopGutterKey; }
        }

        #endregion

        /// <summary>
        /// Makes the element mirror another margin's background, width and visibility so it lines
        /// up above that margin. Assumes a margin with marginKey is registered on the view.
        /// </summary>
        private static void SetBinding(FrameworkElement frameworkElement, IEditorView view, string marginKey)
        {
            if (frameworkElement is null)
            {
                return;
            }
            var margin = view.Margins[marginKey];

            frameworkElement.SetBinding(Border.BackgroundProperty, new Binding("Background") { Source = margin });
            // Binds to ActualWidth, not Width, so the overlap follows the laid-out width even when
            // the margin's Width is unset.
            frameworkElement.SetBinding(FrameworkElement.WidthProperty, new Binding("ActualWidth") { Source = margin });
            frameworkElement.SetBinding(VisibilityProperty, new Binding("Visibility") { Source = margin });
        }

        /// <summary>
        /// Clears the bindings of a border from an earlier template so it stops tracking the margin
        /// once replaced.
        /// </summary>
        private static void RemoveBinding(Border border)
        {
            if (border is null)
            {
                return;
            }

            BindingOperations.ClearBinding(border, BackgroundProperty);
            BindingOperations.ClearBinding(border, WidthProperty);
            BindingOperations.ClearBinding(border, VisibilityProperty);
        }

        /// <summary>
        /// Applies the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A re-applied template brings a new border, so the old one is unbound before it is
            // replaced.
            RemoveBinding(_breakpointOverlap);
            _breakpointOverlap = GetTemplateChild(BreakpointOverlapPartName) as Border;

            // Aligns the overlap border over the breakpoint indicator gutter, whose key must match
            // TextCodeIndicatorGutterKey.
            SetBinding(_breakpointOverlap, _view, TextCodeIndicatorGutter.TextCodeIndicatorGutterKey);
        }
    }
}
