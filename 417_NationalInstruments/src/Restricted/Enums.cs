using System;

namespace NationalInstruments.Restricted
{
	// The enumerations of this namespace that stand nowhere in the tree, written from their callers (members and
	// their order from the uses; flags where the callers combine them).

	/// <summary>Identifies the kind of a control array scale mode.</summary>
	public enum ControlArrayScaleModeType
	{
		Fixed,
		Automatic,
		FixedCount,
		AutomaticFitToData,
		StrictLength
	}

	/// <summary>Identifies the kind of a date-time format mode.</summary>
	public enum DateTimeFormatModeType
	{
		ShortTime,
		LongTime
	}

	/// <summary>Specifies which kind of value a range edit box edits.</summary>
	public enum EditRangeMode
	{
		Numeric,
		DateTime,
		ElapsedTime,
		FirstValueOnly,
		LastValueOnly,
		Complete
	}

	/// <summary>Specifies which end of a range an edit box edits.</summary>
	public enum EditRangeValue
	{
		Minimum,
		Maximum
	}

	/// <summary>Flags the properties of an error data mode descriptor that are set.</summary>
	[Flags]
	public enum ErrorDataModeProperties
	{
		None = 0,
		IsSymmetric = 1,
		HighOffset = 2,
		LowOffset = 4,
		SymmetricOffset = 8
	}

	/// <summary>Flags the properties of a numeric format mode descriptor that are set.</summary>
	[Flags]
	public enum NumericFormatModeProperties
	{
		None = 0,
		Precision = 1,
		Padding = 2,
		Uppercase = 4,
		WysiwygEditing = 8,
		Format = 16
	}

	/// <summary>Identifies the kind of an error data mode.</summary>
	public enum ErrorDataModeType
	{
		None,
		Constant,
		Percent
	}

	/// <summary>Identifies the kind of a numeric format mode.</summary>
	public enum NumericFormatModeType
	{
		Generic,
		SimpleDouble,
		Scientific,
		Engineering,
		Binary,
		Hexadecimal
	}

	/// <summary>Identifies the kind of a plot arrow display mode.</summary>
	public enum PlotArrowDisplayModeType
	{
		None,
		Fixed,
		Automatic
	}

	/// <summary>Identifies the kind of a scale range fill style.</summary>
	public enum ScaleRangeFillStyleType
	{
		Solid,
		Gradient,
		FillStyle
	}

	/// <summary>Identifies the kind of a shape style.</summary>
	public enum ShapeStyleType
	{
		None,
		Diamond,
		Oval,
		Rectangle,
		Asterisk,
		Arc,
		Line
	}

	/// <summary>Identifies the kind of axis of a graph.</summary>
	public enum XYAxisType
	{
		X,
		Y,
		Color
	}
}
