using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A modal, confirmation and text entry window used to ask the user for to confirm
	/// the refactoring and renaming of a type definition member of another node on their diagram.
	/// </summary>
	public partial class TypeDefinitionMemberRefactorWindow : BaseWindow
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="viewModel">data context</param>
		public TypeDefinitionMemberRefactorWindow(TypeDefinitionMemberRefactorWindowViewModel viewModel)
		{
			// The view model is assigned before InitializeComponent so XAML bindings resolve
			// against it when the window loads.
			this.ViewModel = viewModel;
			DataContext = viewModel;
			
			InitializeComponent();
			
			// Application.Current.MainWindow is the owner, which CenterOwner in the XAML needs to
			// center the dialog.
			Owner = Application.Current.MainWindow;
			PART_TextBox.SelectAll();
			PART_TextBox.Focus();
		}

		private TypeDefinitionMemberRefactorWindowViewModel ViewModel { get; }

		private void OnOk(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			// The dialog closes without waiting for the rename; exceptions from the task are not
			// seen here.
			AsyncHelpers.IgnoreAwait(ViewModel.RenameAndRefactorAsync());
		}
		
		private void OnCancel(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
	}
}
