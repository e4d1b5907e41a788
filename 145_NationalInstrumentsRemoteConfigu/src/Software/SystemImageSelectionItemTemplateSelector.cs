using sc = System.Windows.Controls;
using System.Windows;


namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Selects a DataTemplate for Choice
    /// </summary>
    public class SystemImageSelectionItemTemplateSelector : sc.DataTemplateSelector
    {
        #region Properties

        public DataTemplate TopLevelWithDescriptionTemplate { get; set; }

        public DataTemplate TopLevelSimpleTemplate { get; set; }

        public DataTemplate IndentedSimpleTemplate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Item must be a SystemImageChoice; any other type throws an InvalidCastException.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var details = (SystemImageChoice)item;

            // It's a choice
            if (!string.IsNullOrEmpty(details.SystemImage.Id))
            {
                return IndentedSimpleTemplate;
            }
            // It's a top level label and it has a description
            else if (!string.IsNullOrEmpty(details.Description) && details != SystemImageSelectionPageViewModel.CustomInstallationChoice)
            {
                return TopLevelWithDescriptionTemplate;
            }
            // It's a top level label
            else
            {
                return TopLevelSimpleTemplate;
            }
        }

        #endregion
    }
}
