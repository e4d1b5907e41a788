/* NOTE TO DEVELOPERS:
 * Changes to this file may cause incorrect behavior and WILL be lost if
 * the code is regenerated.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives.Tables
{
	public partial class FrameworkElementCache
	{
		/// <summary>
		/// Callback for when the VisualTreePanel property has changed. Moves the
		/// hidden canvas from the old panel to the new one.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
			Justification = "Partial method definitions are not required to use method parameters.")]
		private void VisualTreePanelChanged(Panel oldValue)
		{
			if (oldValue != null)
			{
				// The canvas has to leave its old parent before it is added to a new one, because
				// a WPF element can have only one parent.
				oldValue.Children.Remove(_hiddenCanvas);
			}
			if (this.VisualTreePanel != null)
			{
				// Setting the panel to null leaves the hidden canvas detached, along with all
				// cached elements on it.
				this.VisualTreePanel.Children.Add(_hiddenCanvas);
			}
		}
	}
}
