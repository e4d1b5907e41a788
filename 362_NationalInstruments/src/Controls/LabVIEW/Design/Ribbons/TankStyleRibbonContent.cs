/*
 * Provides style ribbon content for tank controls. The export attribute registers it for every WPF
 * Control, so CanAcceptAdornedType is what narrows it: only elements whose runtime type passes the
 * check against Tank<> are accepted, and every other element is marked Invalid. Accepted elements
 * get four brush entries and six value entries; the last two add orientation and an inverted scale
 * to the usual size, border and opacity settings.
 */
using System;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// StyleRibbonContent for TankStyleRibbonContent
	/// </summary>
	[ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.Control))]
	public class TankStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
	{
		/// <summary>
		/// CanAcceptAdornedType
		/// </summary>
		/// <param name="element">Element</param>
		/// <returns>AdornedTypeAcceptability</returns>
		public AdornedTypeAcceptability CanAcceptAdornedType(System.Windows.FrameworkElement element)
		{
			// The generic definition is passed open, with no type argument, so the helper is given
			// Tank<> itself rather than one constructed type. A null element throws from GetType
			// before the check runs.
			if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), new Type[]
						   {
							   typeof(Controls.Tank<>)
						   }))
			{
				return AdornedTypeAcceptability.Invalid;
			}
			else
			{
				return AdornedTypeAcceptability.Valid;
			}
		}

		/// <summary>
		/// StyleInfo
		/// </summary>
		public XamlElementStyleInfo StyleInfo
		{
			get { return _styleInfo; }
		}

		static StyleInfoBrushEntry[] _colorProperties = new[]
		{
			new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font")
			, new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background")
			, new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
			, new StyleInfoBrushEntry(new PropertyIdentifier("Fill"), "Fill")
		};
		static StyleInfoValueEntry[] _valueProperties = new[]
		{
			new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double))
			, new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double))
			, new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(System.Windows.Thickness))
			, new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
			, new StyleInfoValueEntry(new PropertyIdentifier("Orientation"), "Orientation", typeof(System.Windows.Controls.Orientation))
			, new StyleInfoValueEntry(new PropertyIdentifier("IsInverted"), "Invert Scale", typeof(bool))
		};

		/// <summary>
		/// Kept below both arrays because static initializers run in textual order.
		/// </summary>
		static XamlElementStyleInfo _styleInfo =
			new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
	}
}
