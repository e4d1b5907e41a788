using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Divelements.SandRibbon;


namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A group of contextual ribbon tabs.
    /// </summary>
	public class RibbonContextualTabGroup : EditingContext
	{
        /// <summary>
        /// Creates a contextual ribbon tab
        /// </summary>
		public RibbonContextualTabGroup(string name, string title, Color color)
		{
			Style = ThemeHelpers.GetThemeStyle(typeof(EditingContext));
            // The name becomes Reference, which RibbonTab.SetContext copies to attach tabs; the
            // title is the displayed text.
            Reference = name;
			Color = color;
			Text = title;
		}
	}
}
