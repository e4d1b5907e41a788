namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
	using System;
	using System.Windows;
	using System.Windows.Media;
	using NationalInstruments.Controls.Shell;
	using NationalInstruments.Core;
	using NationalInstruments.Shell;

	/// <summary>
	/// A drop down button class that allows users to show the drop down UI by the passed-in visual.
	/// </summary>
	public class ContentDropDownButton : ShellDropDownButton
	{
		private readonly Func<PlatformVisual> _getVisualAction;

		/// <summary>
		/// Initializes a new instance of ContentDropDownButton class.
		/// </summary>
		/// <param name="getVisualAction">the action that returns the PlatformVisual attached to the popup container.</param>
		public ContentDropDownButton(Func<PlatformVisual> getVisualAction)
		{
			// Keeps IsDropDownOpen true after the click; it is reset only when the popup reports
			// that it has closed.
			DropDownStaysOpen = true;
			ContextMenu = null;
			_getVisualAction = getVisualAction;
			Background = Brushes.Transparent;
			BorderBrush = Brushes.Transparent;
			Click += this.ContentDropDownButton_Click;
		}

		private void ContentDropDownButton_Click(object sender, RoutedEventArgs routedEventArgs)
		{
			var editSite = DocumentEditSite.GetEditSite(this);
			var visual = _getVisualAction();
			// A visual that already has a parent is still hosted in an open popup, so a repeated
			// click returns without opening a second one.
			if (visual.Parent != PlatformVisual.NullVisual)
			{
				return;
			}

			var popupControl = editSite.OpenPopup(visual, this, Placement.Bottom);

			if (popupControl != null)
		    {
		        // Keeps the button's open state in sync when the popup is closed by any means, not
		        // only by the button.
		        popupControl.PopupClosed += (s, e) => { IsDropDownOpen = false; };
		    }
		}
	}
}
