using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.Shell.Launcher.View
{
	/// <summary>
	/// Re-usable control that displays a list of recent items in several different formats - each complete with Browse/More Results links.
	/// </summary>
	public class RecentLeavesListControl : UserControl
	{
		/// <summary>
		/// The <c>DependencyProperty</c> used by ListItemCommand.
		/// </summary>
		public static readonly DependencyProperty ListItemCommandProperty = DependencyProperty.Register("ListItemCommand",
			typeof(ICommand),
			typeof(RecentLeavesListControl),
			new FrameworkPropertyMetadata(default(ICommand)));

		/// <summary>
		/// The <c>DependencyProperty</c> used by BrowseCommand.
		/// </summary>
		public static readonly DependencyProperty BrowseCommandProperty = DependencyProperty.Register("BrowseCommand",
			typeof(ICommand),
			typeof(RecentLeavesListControl),
			new FrameworkPropertyMetadata(default(ICommand)));

		/// <summary>
		/// The <c>DependencyProperty</c> used by BrowseText.
		/// </summary>
		public static readonly DependencyProperty BrowseTextProperty = DependencyProperty.Register("BrowseText",
			typeof(string),
			typeof(RecentLeavesListControl),
			new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.AffectsRender));

		#region Private Properties

		/// <summary>
		/// Must match the part name in the control template; if it does not, GetTemplateChild
		/// returns null and so does LeavesItemsControl.
		/// </summary>
		internal const string LeavesItemsControlTemplatePartName = "PART_LeavesItemsControl";

		/// <summary>
		/// Gets the items control that displays the items.
		/// </summary>
		internal ItemsControl LeavesItemsControl { get; private set; }

		#endregion
		#region Public Properties

		/// <summary>
		/// Gets or sets the command that gets fired when the an item in the list is clicked.
		/// </summary>
		public ICommand ListItemCommand
		{
			get { return (ICommand)GetValue(ListItemCommandProperty); }
			set { SetValue(ListItemCommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets the command that gets fired when the browse/results button is clicked.
		/// </summary>
		public ICommand BrowseCommand
		{
			get { return (ICommand)GetValue(BrowseCommandProperty); }
			set { SetValue(BrowseCommandProperty, value); }
		}

		/// <summary>
		/// String that appears at the end of the list that should enable the user to browse the objects in a different format.
		/// </summary>
		public string BrowseText
		{
			get { return (string)GetValue(BrowseTextProperty); }
			set { SetValue(BrowseTextProperty, value); }
		}
		#endregion

		/// <summary>
		/// Creates a new instance of RecentLeavesListControl.
		/// </summary>
		public RecentLeavesListControl()
		{
			// Makes the control pick up the default style keyed by RecentLeavesListControl rather
			// than the base UserControl style.
			DefaultStyleKey = typeof(RecentLeavesListControl);
		}

		/// <summary>
		/// Gets the leaves items control from the template.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The cast throws if the named part exists but is not an ItemsControl, and
			// LeavesItemsControl is null when the part is absent.
			LeavesItemsControl = (ItemsControl)GetTemplateChild(LeavesItemsControlTemplatePartName); ;
		}
	}
}
