using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Dialogs
{
    // Written new (declared in no part): the configuration pane's warm-up makes one ahead of time; no other file of the
    // tree places one or names a member of it, so it holds only what its name says.

    /// <summary>
    /// A group of quick picks of a configuration pane: its items stand side by side and wrap to the pane's width.
    /// </summary>
    public class QuickPickerGroup : ItemsControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickPickerGroup"/> class.
        /// </summary>
        public QuickPickerGroup()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }
    }
}
