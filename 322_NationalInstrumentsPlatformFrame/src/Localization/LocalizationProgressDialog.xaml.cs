using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    /// <summary>
    /// We followed the odd convention of naming this Dialog instead of Window which is the convention
    /// used throughout the Platform Framework.
    /// </summary>
    public partial class LocalizationProgressDialog : BaseWindow
    {
        public LocalizationProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null if DataContext is replaced with anything other than the view model declared
        /// in the XAML.
        /// </summary>
        public LocalizationProgressDialogViewModel ViewModel
        {
            get { return DataContext as LocalizationProgressDialogViewModel; }
        }
    }
}
