using NationalInstruments.ContextualHelp;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// Interaction logic for TypeDefinitionMemberOverrideWindow.xaml
	/// </summary>
	public partial class TypeDefinitionMemberOverrideWindow
	{
		/// <summary>
		/// Help identifier for the help system, which looks it up by this property.
		/// </summary>
		public string UniqueId => HelpCommonHelpers.CreateFullHelpId("NI.MocCommon", "CreateVIForOverride");

		public TypeDefinitionMemberOverrideWindow(TypeDefinitionMemberOverrideWindowViewModel windowViewModel)
			: this(windowViewModel, Application.Current.MainWindow)
		{
		}

		internal TypeDefinitionMemberOverrideWindow(TypeDefinitionMemberOverrideWindowViewModel windowViewModel, Window owner)
		{
			InitializeComponent();
			// The owner must be set before ShowDialog so that CenterOwner startup has a reference
			// window.
			Owner = owner;
			DataContext = windowViewModel;
		}

		/// <summary>
		/// Handler for the ok button in the dialog.  Sets the result for the dialog to true.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments for the click.</param>
		private void OnOk(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult closes a modal window anyway, so Close only matters when the
			// window is shown modelessly.
			DialogResult = true;
			Close();
		}
	}
}
