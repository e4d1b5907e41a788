using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A text box for search queries, with a clear button in its template (PART_ClearButton). Written new (declared in
    /// no part) from its subclass, the launcher's search box; it sits in the Shell group's folder because only the
    /// launcher uses it.
    /// </summary>
    public class SearchBox : TextBox
    {
        /// <summary>The name of the clear button's template part.</summary>
        public const string ClearButtonTemplatePartName = "PART_ClearButton";

        static SearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchBox), new FrameworkPropertyMetadata(typeof(SearchBox)));
        }

        /// <summary>Gets the clear button of the template; a detached button when the template has none.</summary>
        protected ButtonBase ClearButton { get; private set; } = new Button();

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ClearButton = GetTemplateChild(ClearButtonTemplatePartName) as ButtonBase ?? ClearButton;
        }
    }
}
