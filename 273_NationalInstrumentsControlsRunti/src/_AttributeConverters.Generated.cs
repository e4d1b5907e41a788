/*
 * Registers type converters for control property types with ExportTypeConverterAttribute, pairing
 * a converted type with a name string. Most classes only inherit from EnumObjectConverter,
 * EnumSerializer or another existing converter and add no members, so all their behavior comes
 * from the base class. SMOrientationConverter and SMVisibilityConverter add static helpers that
 * map their enums to the WPF Orientation and Visibility enums and back, with a fixed fallback.
 * DoubleToSMThicknessConverter turns one number into an SMThickness and an SMThickness back into
 * its largest side. The classes share no state and can be used independently.
 */
#pragma warning disable 0105

using System;
using System.ComponentModel;
using System.Windows;
using System.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

#pragma warning restore 0105

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Unlike most entries, this derives from ArcSweepConverter rather than a generic enum base. It
	/// is exported with PreserveAttribute(AllMembers = true), as most classes here are.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ArcSweep), "ArcSweep")]
	public class ArcSweepTypeConverter : ArcSweepConverter
	{
	}
	
	/// <summary>
	/// Enum converters built on EnumObjectConverter start here. Others below use EnumSerializer,
	/// and each class keeps whichever base it names.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NumericPointerCoercionMode), "NumericPointerCoercionMode")]
	public class NumericPointerCoercionModeTypeConverter : EnumObjectConverter<NumericPointerCoercionMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SpeedometerScaleType), "SpeedometerScaleType")]
	public class SpeedometerScaleTypeConverter : EnumObjectConverter<SpeedometerScaleType>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(PointShape), "PointShape")]
	public class PointShapeTypeConverter : EnumObjectConverter<PointShape>
	{
	}
	
	/// <summary>
	/// This one uses EnumSerializer while its neighbours use EnumObjectConverter, so
	/// ListBoxSelectionMode follows that base's behavior.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ListBoxSelectionMode), "ListBoxSelectionMode")]
	public class ListBoxSelectionModeTypeConverter : EnumSerializer<ListBoxSelectionMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RangeAdjuster), "RangeAdjuster")]
	public class RangeAdjusterTypeConverter : EnumObjectConverter<RangeAdjuster>
	{
	}
	
	/// <summary>
	/// The rendering namespace is written out in full for FillBaseline, and the exported name is
	/// the short type name.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NationalInstruments.Controls.Rendering.FillBaseline), "FillBaseline")]
	public class FillBaselineTypeConverter : EnumObjectConverter<NationalInstruments.Controls.Rendering.FillBaseline>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RangeDivisionsMode), "RangeDivisionsMode")]
	public class RangeDivisionsModeTypeConverter : EnumObjectConverter<RangeDivisionsMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RangeScaleKind), "RangeScaleKind")]
	public class RangeScaleKindTypeConverter : EnumObjectConverter<RangeScaleKind>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(AngularScaleKind), "AngularScaleKind")]
	public class AngularScaleKindTypeConverter : EnumObjectConverter<AngularScaleKind>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RelativeOrientation), "RelativeOrientation")]
	public class RelativeOrientationTypeConverter : EnumObjectConverter<RelativeOrientation>
	{
	}
	
	/// <summary>
	/// From here on, the enum entries use EnumSerializer.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ArrowDirection), "ArrowDirection")]
	public class ArrowDirectionConverter : EnumSerializer<ArrowDirection>
	{
	}
	
	/// <summary>
	/// Registers the WPF ClickMode enum directly under the name "ClickMode".
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(System.Windows.Controls.ClickMode), "ClickMode")]
	public class ClickModeConverter : EnumSerializer<System.Windows.Controls.ClickMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(CompassInteractionModes), "CompassInteractionModes")]
	public class CompassInteractionModesConverter : EnumSerializer<CompassInteractionModes>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(DigitalPlotDisplayMode), "DigitalPlotDisplayMode")]
	public class DigitalPlotDisplayModeConverter : EnumSerializer<DigitalPlotDisplayMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NationalInstruments.Controls.Rendering.DigitalRenderMode), "DigitalRenderMode")]
	public class DigitalRenderModeConverter : EnumSerializer<NationalInstruments.Controls.Rendering.DigitalRenderMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NationalInstruments.Controls.Rendering.DigitalTransitionLocation), "DigitalTransitionLocation")]
	public class DigitalTransitionLocationConverter : EnumSerializer<NationalInstruments.Controls.Rendering.DigitalTransitionLocation>
	{
	}
	
	/// <summary>
	/// Registers the WPF Dock enum under "Dock".
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(System.Windows.Controls.Dock), "Dock")]
	public class DockConverter : EnumSerializer<System.Windows.Controls.Dock>
	{
	}

	/// <summary>
	/// The exported name "LineJoinStyle" differs from the type PlatformLineJoinStyle. LineCapStyle
	/// below follows the same pattern.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(PlatformLineJoinStyle), "LineJoinStyle")]
	public class LineJoinStyleConverter : EnumSerializer<PlatformLineJoinStyle>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(PlatformLineCapStyle), "LineCapStyle")]
	public class LineCapStyleConverter : EnumSerializer<PlatformLineCapStyle>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(HorizontalLocation), "HorizontalLocation")]
	public class HorizontalLocationConverter : EnumSerializer<HorizontalLocation>
	{
	}
	
	/// <summary>
	/// Covers the WPF Visibility enum itself. SMVisibility has its own converter further down.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(Visibility), "Visibility")]
	public class VisibilityConverter : EnumSerializer<Visibility>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(MechanicalAction), "MechanicalAction")]
	public class MechanicalActionConverter : EnumSerializer<MechanicalAction>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NumericPointerInteractionModes), "NumericPointerInteractionModes")]
	public class NumericPointerInteractionModesConverter : EnumSerializer<NumericPointerInteractionModes>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(OdometerInteractionModes), "OdometerInteractionModes")]
	public class OdometerInteractionModesConverter : EnumSerializer<OdometerInteractionModes>
	{
	}

	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RadixBase), "RadixBase")]
	public class RadixBaseConverter : EnumSerializer<RadixBase>
	{
	}

	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(TextEditMode), "TextEditMode")]
	public class TextEditModeConverter : EnumSerializer<TextEditMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RelativeLocation), "RelativeLocation")]
	public class RelativeLocationConverter : EnumSerializer<RelativeLocation>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SelectorInteractionModes), "SelectorInteractionModes")]
	public class SelectorInteractionModesConverter : EnumSerializer<SelectorInteractionModes>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SelectorVisualMode), "SelectorVisualMode")]
	public class SelectorVisualModeConverter : EnumSerializer<SelectorVisualMode>
	{
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(TimeStampTextBoxInteractionModes), "TimeStampTextBoxInteractionModes")]
	public class TimestampTextBoxInteractionModesConverter : EnumSerializer<TimeStampTextBoxInteractionModes>
	{
	}
	
	/// <summary>
	/// Adds static mappings between SMOrientation and the WPF Orientation enum on top of the
	/// serializer.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SMOrientation), "SMOrientation")]
	public class SMOrientationConverter : EnumSerializer<SMOrientation>
	{
		/// <summary>
		/// Maps member by member. For example, SMOrientation.Vertical gives Orientation.Vertical.
		/// </summary>
		public static System.Windows.Controls.Orientation ToOrientation(SMOrientation value)
		{
			switch (value)
			{
				case SMOrientation.Horizontal:
				{
					return System.Windows.Controls.Orientation.Horizontal;
				}
				case SMOrientation.Vertical:
				{
					return System.Windows.Controls.Orientation.Vertical;
				}
			}
			// Any value that matches no case, such as an integer cast outside the enum, falls back
			// to Horizontal.
			return System.Windows.Controls.Orientation.Horizontal;
		}
		
		/// <summary>
		/// Reverse of ToOrientation, with the same case-by-case mapping.
		/// </summary>
		public static SMOrientation FromOrientation(System.Windows.Controls.Orientation value)
		{
			switch (value)
			{
				case System.Windows.Controls.Orientation.Horizontal:
				{
					return SMOrientation.Horizontal;
				}
				case System.Windows.Controls.Orientation.Vertical:
				{
					return SMOrientation.Vertical;
				}
			}
			// Unmatched Orientation values fall back to SMOrientation.Horizontal, so a round trip
			// of an unknown value ends as Horizontal.
			return SMOrientation.Horizontal;
		}
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SMVisibility), "SMVisibility")]
	public class SMVisibilityConverter : EnumSerializer<SMVisibility>
	{
		/// <summary>
		/// Maps each of the three SMVisibility members to the WPF member of the same name.
		/// </summary>
		public static System.Windows.Visibility ToVisibility(SMVisibility value)
		{
			switch (value)
			{
				case SMVisibility.Visible:
				{
					return System.Windows.Visibility.Visible;
				}
				case SMVisibility.Hidden:
				{
					return System.Windows.Visibility.Hidden;
				}
				case SMVisibility.Collapsed:
				{
					return System.Windows.Visibility.Collapsed;
				}
			}
			// Any unmatched value becomes Visible.
			return System.Windows.Visibility.Visible;
		}
		
		/// <summary>
		/// Reverse mapping, where Hidden and Collapsed stay distinct rather than merging.
		/// </summary>
		public static SMVisibility FromVisibility(System.Windows.Visibility value)
		{
			switch (value)
			{
				case System.Windows.Visibility.Visible:
				{
					return SMVisibility.Visible;
				}
				case System.Windows.Visibility.Hidden:
				{
					return SMVisibility.Hidden;
				}
				case System.Windows.Visibility.Collapsed:
				{
					return SMVisibility.Collapsed;
				}
			}
			// Unmatched WPF values become SMVisibility.Visible.
			return SMVisibility.Visible;
		}
	}
	
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(RenderMode), "RenderMode")]
	public class RenderModeConverter : EnumSerializer<RenderMode>
	{
	}
	
	/// <summary>
	/// Exports TypeCode under the name "Type", even though the class is called TypeSerializer.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(TypeCode), "Type")]
	public class TypeSerializer : EnumSerializer<TypeCode>
	{
	}
	
	/// <summary>
	/// Registers the IRange interface type, with conversion inherited from RangeConverter.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NationalInstruments.Controls.Primitives.IRange), "IRange")]
	public class LVRangeConverter : RangeConverter
	{
	}
	
	/// <summary>
	/// SMOrientation is exported a second time, here under "Orientation", alongside the
	/// "SMOrientation" entry above. This class has no mapping helpers.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SMOrientation), "Orientation")]
	public class OrientationConverter : EnumSerializer<SMOrientation>
	{
	}
	
	/// <summary>
	/// The export name "AutoArrange" differs from the type name ClusterAutoArrange.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ClusterAutoArrange), "AutoArrange")]
	public class ClusterAutoArrangeConverter : EnumSerializer<ClusterAutoArrange>
	{
	}

	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NumericTextBoxInteractionModes), "NumericTextBoxInteractionModes")]
	public class NumericTextBoxInteractionModesConverter : EnumSerializer<NumericTextBoxInteractionModes>
	{
	}

	/// <summary>
	/// This and several following entries carry only the export attribute, without
	/// PreserveAttribute.
	/// </summary>
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(PathSelectorInteractionModes), "PathSelectorInteractionModes")]
	public class PathSelectorInteractionModesConverter : EnumSerializer<PathSelectorInteractionModes>
	{
	}
	
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(BrowseOption), "BrowseOption")]
	public class BrowseOptionConverter : EnumSerializer<BrowseOption>
	{
	}

	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(MultipleSelectionModes), "MultipleSelectionModes")]
	public class MultipleSelectionTypesConverter : EnumSerializer<MultipleSelectionModes>
	{
	}

	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(TreeSelectionMode), "TreeSelectionMode")]
	public class TreeSelectionModeConverter : EnumSerializer<TreeSelectionMode>
	{
	}

	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(LEDShape), "LEDShape")]
	public class LEDShapeConverter : EnumSerializer<LEDShape>
	{
	}

	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ButtonShape), "ButtonShape")]
	public class ButtonShapeConverter : EnumSerializer<ButtonShape>
	{
	}

	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(SwitchShape), "SwitchShape")]
	public class SwitchShapeConverter : EnumSerializer<SwitchShape>
	{
	}

	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ArrowLocation), "ArrowLocation")]
	public class ArrowLocationConverter : EnumSerializer<ArrowLocation>
	{
	}

	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(ArrowShape), "ArrowShape")]
	public class ArrowShapeConverter : EnumSerializer<ArrowShape>
	{
	}
	
	/// <summary>
	/// Registers System.ComponentModel.ListSortDirection under its own name.
	/// </summary>
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(System.ComponentModel.ListSortDirection), "ListSortDirection")]
	public class ListSortDirectionConverter : EnumSerializer<System.ComponentModel.ListSortDirection>
	{
	}
	
	/// <summary>
	/// The only export here without a type or name argument. It derives directly from TypeConverter
	/// and implements both directions itself.
	/// </summary>
	[NationalInstruments.Core.ExportTypeConverterAttribute]
	public class DoubleToSMThicknessConverter : System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Determines whether this converter can convert an object from the given source type.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only double and float sources are claimed, and other source types are left to the
			// base TypeConverter.
			if ((sourceType == typeof(double)) || (sourceType == typeof(float)))
			{
				return true;
			}
			
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Determines whether this converter can convert an object to the specified destination type.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// The same two numeric types are accepted as destinations.
			if ((destinationType == typeof(double)) || (destinationType == typeof(float)))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts an object to the destination type.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// Matches the exact runtime type, so value must be non-null, and boxed types other
			// than double or float fall through to the base.
			if (value.GetType() == typeof(double))
			{
				var aConvertDouble = (double)value;
				// The double is narrowed to float before building a thickness from that single
				// value. For example, 2.0 gives a thickness of 2 from one number.
				return new SMThickness((float)aConvertDouble);
			}
			if (value.GetType() == typeof(float))
			{
				var aConvertSingle = (float)value;
				return new SMThickness(aConvertSingle);
			}
			

			// Any other input type goes to the base TypeConverter.
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts to the specified destination type.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// The cast runs before the destination check, so value must be an SMThickness even
			// when the base conversion is reached.
			var smValue = (SMThickness)value;

			if (destinationType == typeof(double))
			{
				// Starts at 0 and keeps the largest side. For example, Top 1, Left 3, Right 2 and
				// Bottom 0 give 3, and all-negative sides give 0.
				double returnValue = 0;
				returnValue = (smValue.Top > returnValue) ? smValue.Top : returnValue;
				returnValue = (smValue.Left > returnValue) ? smValue.Left : returnValue;
				returnValue = (smValue.Right > returnValue) ? smValue.Right : returnValue;
				returnValue = (smValue.Bottom > returnValue) ? smValue.Bottom : returnValue;

				return returnValue;
			}
			else if (destinationType == typeof(float))
			{
				// Same maximum of the four sides, floored at 0, but returned as a float.
				float returnValue = 0f;
				returnValue = (smValue.Top > returnValue) ? smValue.Top : returnValue;
				returnValue = (smValue.Left > returnValue) ? smValue.Left : returnValue;
				returnValue = (smValue.Right > returnValue) ? smValue.Right : returnValue;
				returnValue = (smValue.Bottom > returnValue) ? smValue.Bottom : returnValue;

				return returnValue;
			}

			// Destination types other than double or float go to the base TypeConverter.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Exports ArrayElementIndex, with conversion inherited unchanged from
	/// ArrayElementIndexConverter.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NationalInstruments.DataValues.ArrayElementIndex), "ArrayElementIndex")]
	public class ArrayElementIndexTypeConverter : NationalInstruments.DataValues.ArrayElementIndexConverter
	{
	}

	/// <summary>
	/// Exports DataViewerLength, with conversion inherited unchanged from
	/// DataViewerLengthConverter.
	/// </summary>
	[Foundation.PreserveAttribute(AllMembers = true)]
	[NationalInstruments.Core.ExportTypeConverterAttribute(typeof(DataViewerLength), "DataViewerLength")]
	public class DataViewerLengthTypeConverter : DataViewerLengthConverter
	{
	}

}
