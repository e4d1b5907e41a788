/*
 * Shows a button bar bound to a CompareDocument. Its details button opens a
 * NavigationDropDownListForObjectControl popup at the bottom right of the button, through the
 * document edit site. The popup shares this data context and keeps its own popup window so it can
 * close itself.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for NavigationButtonsForObjectControl.xaml
    /// </summary>
    public partial class NavigationButtonsForObjectControl : ICommandSourceEx
    {
        public NavigationButtonsForObjectControl(CompareDocument compareDocument)
        {            
            InitializeComponent();
            DataContext = compareDocument;
        }

        private void OnShowChangeDetailsButton_OnClick(object sender, RoutedEventArgs e)
        {
            // When no edit site is found for this control, nothing opens.
            var edit = DocumentEditSite.GetEditSite(this);
            if (edit != null)
            {
                var changeListControl = new NavigationDropDownListForObjectControl();
                changeListControl.DataContext = DataContext;
                changeListControl.PopupWindow = edit.OpenPopup(changeListControl, _showChangeListButton, Placement.BottomRight);
            }
        }

        /// <summary>
        /// Auto properties required by ICommandSourceEx; no shown code here uses them.
        /// </summary>
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public IInputElement CommandTarget { get; set; }
    }
}
