/*
 * Describes the tachometer's style ribbon content: four brush entries (font, border, pointer and
 * warning arc) and four value entries (width, height, border thickness and opacity). Each entry
 * pairs a property identifier with its ribbon label, and all of them are combined into one static
 * XamlElementStyleInfo.
 */
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// StyleRibbonContent for Tachometer
	/// </summary>
	[ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Controls.Tachometer))]
	public class TachometerStyleRibbonContent : IProvideStyleRibbonContent
	{
		/// <summary>
		/// StyleInfo
		/// </summary>
		public XamlElementStyleInfo StyleInfo
		{
			// All instances share this one object, which is built once for the type.
			get { return _styleInfo; }
        }

        static StyleInfoBrushEntry[] _colorProperties = new[]
		{
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("PointerBrush"), "Pointer"),
            new StyleInfoBrushEntry(new PropertyIdentifier("WarningArcBrush"), "Warning Arc"),
		};
        static StyleInfoValueEntry[] _valueProperties = new[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(System.Windows.Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
		};

        /// <summary>
        /// Must stay after both arrays, because static initializers run top to bottom and an
        /// earlier position would pass nulls.
        /// </summary>
        static XamlElementStyleInfo _styleInfo =
            new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
  }
}
