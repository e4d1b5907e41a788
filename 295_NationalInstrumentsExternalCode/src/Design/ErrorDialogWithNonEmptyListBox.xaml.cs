/*
 * Modal error dialog that shows a message and a list of assembly names, used when loading an
 * assembly or its dependencies fails. Show builds and displays it in one call, and the constructor
 * fills the named controls and sorts the list by simple name.
 */
using NationalInstruments.Controls.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using ListView = NationalInstruments.Controls.Shell.ListView;

namespace NationalInstruments.ExternalCode.Design
{
    public partial class ErrorDialogWithNonEmptyListBox
    {
        public ErrorDialogWithNonEmptyListBox(string errorMessage, string caption, string listBoxLabel, IEnumerable<AssemblyName> listItems)
        {
            DataContext = this;
            InitializeComponent();

            ErrorMessageText.Text = errorMessage;
            Title = caption;
            ListBoxLabel.Content = listBoxLabel;
            // Sorts by simple name using the default culture-aware string comparison, and ToList
            // takes a snapshot so the list box does not re-run the query.
            ListBox.ItemsSource = GetSortedList(listItems);
        }

        internal TextBlock ErrorMessageText => _errorMessageText;
        internal Label ListBoxLabel => _listBoxLabel;
        internal ListView ListBox => _listBox;

        protected override void InitializeSize()
        {
            base.InitializeSize();
            // Runs after the base sizing so that this setting replaces whatever the base chose,
            // and the window stops resizing itself to fit its content, such as a long list.
            SizeToContent = System.Windows.SizeToContent.Manual;
        }

        /// <summary>
        /// Shows the error message along with a list of items in a list box, when fetching an assembly and its dependencies fail for any reason.
        /// </summary>
        internal static void Show(string errorMessage, string caption, string listBoxLabel, IEnumerable<AssemblyName> listItems)
        {
            new ErrorDialogWithNonEmptyListBox(errorMessage, caption, listBoxLabel, listItems)
                .ShowModal();
        }

        private IEnumerable<AssemblyName> GetSortedList(IEnumerable<AssemblyName> listItems)
        {
            return listItems.OrderBy(x => x.Name).ToList();
        }
    }
}
