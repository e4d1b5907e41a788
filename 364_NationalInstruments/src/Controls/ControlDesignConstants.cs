using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// This class provides various "default" values for color tables and for window/widget
	/// appearences.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "Need to hide Resources property")]
	public static class ControlDesignConstants
	{
		/// <summary>
		/// Contains the "shell transparent" style. Includes ControlDesign, palette, and layout parameters.
		/// </summary>
		public static readonly ControlDesign ShellTransparentButtonControlDesign = NineGridParsing.LoadControlDesignFromFile(@"/NationalInstruments.Controls.SkinProviders.Booleans;component/IDESkins/Resources/ShellTransparentBooleanButton_9Grid.xml");

		/// <summary>
		/// Contains the color scheme for the "default" style. Used for window frame, WPF LaunchPad, GMLR window.
		/// </summary>
		public static readonly ColorTable DefaultRightRailColorTable = NineGridParsing.LoadColorTableFromLocation(ResourceHelpers.MakeResourceUri(null, @"/NationalInstruments.Core;component/Resources/defaultRightRailColorTable_IDE.xml"));

		/// <summary>
		/// Contains the "shell transparent" style for comboboxes. Includes ControlDesign, palette, and layout parameters.
		/// </summary>
		public static readonly ControlDesign ShellTransparentComboBoxControlDesign = NineGridParsing.LoadControlDesignFromFile(@"/NationalInstruments.Controls.SkinProviders.LabVIEW;component/IDESkins/Resources/shellTransparentComboBox_IDE_9Grid.xml");
	}
}
