/*
 * Shows a button bar bound to a CompareDocument. Its details button opens a
 * NavigationDropDownListForGroupControl popup at the bottom right of the button, through the
 * document edit site. The popup gets the same data context and holds the returned popup window so
 * it can close itself.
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
    /// Interaction logic for NavigationButtonsForGroupControl.xaml
    /// </summary>
    public partial class NavigationButtonsForGroupControl : ICommandSourceEx
    {
        public NavigationButtonsForGroupControl(CompareDocument compareDocument)
        {            
            InitializeComponent();
            DataContext = compareDocument;
        }

        private void OnShowChangeDetailsButton_OnClick(object sender, RoutedEventArgs e)
        {
            // With no edit site found for this control, the click does nothing.
            var edit = DocumentEditSite.GetEditSite(this);
            if (edit != null)
            {
                var changeListControl = new NavigationDropDownListForGroupControl();
                changeListControl.DataContext = DataContext;
                changeListControl.PopupWindow = edit.OpenPopup(changeListControl, _showChangeListButton, Placement.BottomRight);
            }
        }

        /// <summary>
        /// Plain storage for ICommandSourceEx; nothing shown here reads these properties.
        /// </summary>
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public IInputElement CommandTarget { get; set; }
    }
}
