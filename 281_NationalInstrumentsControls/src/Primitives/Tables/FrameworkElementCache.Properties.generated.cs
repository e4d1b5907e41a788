/* NOTE TO DEVELOPERS:
 * Changes to this file may cause incorrect behavior and WILL be lost if
 * the code is regenerated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives.Tables
{
	public partial class FrameworkElementCache
	{
		private Panel _privateBackingFieldForProperty_VisualTreePanel;
	
		/// <summary>
		/// The panel on which to place loaded frameworkElements.
		/// </summary>
		public Panel VisualTreePanel
		{
			get { return _privateBackingFieldForProperty_VisualTreePanel; }
			set
			{
				// The change callback runs only when the panel actually changes, so setting the
				// same panel again does not add the hidden canvas a second time.
				if (!EqualityComparer<Panel>.Default.Equals(_privateBackingFieldForProperty_VisualTreePanel, value))
				{
					var oldValue = _privateBackingFieldForProperty_VisualTreePanel;
					_privateBackingFieldForProperty_VisualTreePanel = value;
					// The field is updated before the callback, which reads the new panel from the
					// property while being given the old one.
					this.VisualTreePanelChanged(oldValue);
				}
			}
		}
	}
}
