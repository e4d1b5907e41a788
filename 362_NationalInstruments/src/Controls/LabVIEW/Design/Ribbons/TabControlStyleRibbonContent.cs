/*
 * Describes the tab control's style ribbon content as fixed data: three brush entries (header
 * font, background and border) and four value entries (width, height, border thickness and
 * opacity). Each entry pairs a property identifier with its ribbon label, and each value entry
 * also gives the edited type; all of them are wrapped in one XamlElementStyleInfo.
 */
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// StyleRibbonContent for TabControl
	/// </summary>
	[ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(LVTabControl))]
	public class TabControlStyleRibbonContent : IProvideStyleRibbonContent
	{
		/// <summary>
		/// StyleInfo
		/// </summary>
		public XamlElementStyleInfo StyleInfo
		{
			// Every instance returns the same static object.
			get { return _styleInfo; }
		}

		static StyleInfoBrushEntry[] _colorProperties = new[]
		{
			new StyleInfoBrushEntry(new PropertyIdentifier("HeaderForeground"), "Font")
			, new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background")
			, new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
		};
		static StyleInfoValueEntry[] _valueProperties = new[]
		{
			new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double))
			, new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double))
			, new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(System.Windows.Thickness))
			, new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
		};

		/// <summary>
		/// Static initializers run in textual order, so this must stay below both arrays or it
		/// would be built from nulls.
		/// </summary>
		static XamlElementStyleInfo _styleInfo =
			new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
	}
}
