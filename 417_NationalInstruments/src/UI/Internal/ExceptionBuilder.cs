/*
 * Provides static factory methods that build the exception objects the UI code reports for bad
 * arguments, invalid plot and cursor states, axis ownership conflicts and parse failures. Each
 * method fixes a message, usually formatting an argument name or a type name into it with the
 * invariant culture. It then hands the message to a helper inherited from ExceptionBuilderBase,
 * such as ArgumentOutOfRange, NotSupported, InvalidOperation, InvalidArgument or Format. A few
 * methods construct the exception directly and pass it through Trace. Most methods return the
 * exception for the caller to throw, but the six axis-position methods at the end throw it
 * themselves.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Restricted;
namespace NationalInstruments.UI.Internal
{
	sealed class ExceptionBuilder : ExceptionBuilderBase
	{
		/// <summary>
		/// Private, so no instance can be created; every member is static and is called on the
		/// type.
		/// </summary>
		private ExceptionBuilder()
		{
		}

		public static Exception CollectionArgumentNull()
		{
			// No parameter name is available here, so an empty string is passed and the message
			// alone describes the null item.
			return ArgumentNull(string.Empty, "The item being added to the collection is null."); //$NON-NLS-1$
		}

		/// <summary>
		/// CA2201 is a code-analysis rule about reserved exception types; the attribute only
		/// silences that warning and has no effect at run time. item must not be null, since
		/// item.GetType().Name goes into the message; for example, an item whose type is named
		/// Cursor gives "Another control owns the Cursor."
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification="Was present in previous version")]
		public static Exception AlreadyOwned(object item)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "Another control owns the {0}.", item.GetType().Name));
		}

		/// <summary>
		/// As in AlreadyOwned, only the runtime type name of item goes into the message, so item
		/// must be non-null even though it has been disposed.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification="Was present in previous version")]
		public static Exception CollectionCanNotTakeDisposedObjects(object item)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "The {0} being added to the collection has been disposed.", item.GetType().Name)); //$NON-NLS-1$
		}

		/// <summary>
		/// Uses the item's type name, not its value, so two items of the same type give identical
		/// messages.
		/// </summary>
		public static Exception AlreadyInCollection(object item)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "The {0} is already in this collection.", item.GetType().Name)); //$NON-NLS-1$
		}

		/// <summary>
		/// The message states the rule for callers: once PlotX, PlotY or PlotWaveform has been
		/// used, switching to another of them needs ClearData first.
		/// </summary>
		public static Exception WaveformPlotModeChanged()
		{
			return InvalidOperation("Cannot change plot method calls amongst PlotX, PlotY and PlotWaveform without calling ClearData."); //$NON-NLS-1$
		}

		public static Exception WaveformPlotIntervalPolarityChanged()
		{
			return InvalidOperation("Cannot change the increment from a positive to a negative value or from a negative to a positive value without calling ClearData."); //$NON-NLS-1$
		}

		public static Exception WaveformPlotWaveformAppendInvalidTiming()
		{
			return InvalidOperation("The timing information in the waveform is not continuous."); //$NON-NLS-1$
		}

		public static Exception SpecialValues()
		{
			return InvalidArgument(string.Empty, "Both the x and y values for a data point are special values."); //$NON-NLS-1$
		}

		/// <summary>
		/// argumentName is used twice, as the parameter name and inside the text; for example,
		/// "index" gives "index is less than zero or greater than or equal to Plot.HistoryCount".
		/// </summary>
		public static Exception DataIndexOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is less than zero or greater than or equal to Plot.HistoryCount", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// Both parameterless Format overloads carry the same CA2201 suppression; this message
		/// names no target type, while the next one names System.Double.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification="Was previously present for .NET 1.1")]
		public static Exception InvalidFormatToConvertFrom()
		{
			return Format("The input string is in an invalid format."); //$NON-NLS-1$
		}

		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification="Was previously present for .NET 1.1")]
		public static Exception InvalidFormatForDouble()
		{
			return Format("The input string is in an invalid format for System.Double."); //$NON-NLS-1$
		}

		/// <summary>
		/// The overloads differ only in what they add: this one names the argument, and the next
		/// also passes innerException on to Format together with the message.
		/// </summary>
		public static Exception InvalidFormatForDouble(string argumentName)
		{
			return Format(string.Format(CultureInfo.InvariantCulture, "{0} is in an invalid format for System.Double.", argumentName)); //$NON-NLS-1$
		}

		public static Exception InvalidFormatForDouble(string argumentName, Exception innerException)
		{
			return Format(
				string.Format(CultureInfo.InvariantCulture, "{0} is in an invalid format for System.Double.", argumentName), //$NON-NLS-1$
				innerException);
		}

		/// <summary>
		/// Same shape as the Double overload with an inner exception, but the message names
		/// System.Single.
		/// </summary>
		public static Exception InvalidFormatForSingle(string argumentName, Exception innerException)
		{
			return Format(
				string.Format(CultureInfo.InvariantCulture, "{0} is in an invalid format for System.Single.", argumentName), //$NON-NLS-1$
				innerException);
		}

		/// <summary>
		/// According to the message, zero is rejected as well as negative values.
		/// </summary>
		public static Exception HistoryCapacityOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is less than or equal to zero.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// Constructs the ArgumentException directly and passes it through the inherited Trace
		/// helper. Both array names go into the text, so "xData" and "yData" give "The xData and
		/// yData arrays have different lengths." ParamName stays unset because this constructor
		/// overload takes only a message.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification="Was present in previous version")]
		public static Exception DataLengthMismatch(string xParam, string yParam)
		{
			return Trace(new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The {0} and {1} arrays have different lengths.", xParam, yParam))); //$NON-NLS-1$
		}

		/// <summary>
		/// The null-axis and owner-mismatch cases for plots and cursors take no arguments and go
		/// through InvalidOperation, because they describe object state rather than a parameter.
		/// </summary>
		public static Exception PlotXAxisNull()
		{
			return InvalidOperation("The XAxis property value is null.");//$NON-NLS-1$
		}

		public static Exception PlotYAxisNull()
		{
			return InvalidOperation("The YAxis property value is null.");//$NON-NLS-1$
		}

		public static Exception CursorPlotOwnerMisMatch()
		{
			return InvalidOperation("Cursor.Plot and Cursor do not belong to the same graph.");//$NON-NLS-1$
		}

		public static Exception CursorPlotXAxisNull()
		{
			return InvalidOperation("The XAxis property value for Cursor.Plot is null.");//$NON-NLS-1$
		}

		public static Exception CursorPlotYAxisNull()
		{
			return InvalidOperation("The YAxis property value for Cursor.Plot is null.");//$NON-NLS-1$
		}

		public static Exception CursorPlotXAxisOwnerMisMatch()
		{
			return InvalidOperation("Cursor.Plot and the XAxis for the plot do not belong to the same graph.");//$NON-NLS-1$
		}

		public static Exception CursorPlotYAxisOwnerMisMatch()
		{
			return InvalidOperation("Cursor.Plot and the YAxis for the plot do not belong to the same graph.");//$NON-NLS-1$
		}

		/// <summary>
		/// A plot whose axis belongs to another graph is built with NotSupported, not with
		/// InvalidOperation as in the cursor cases above.
		/// </summary>
		public static Exception PlotXAxisOwnerMismatch()
		{
			return NotSupported("The plot and XAxis do not belong to the same graph.");//$NON-NLS-1$
		}

		public static Exception PlotYAxisOwnerMismatch()
		{
			return NotSupported("The plot and YAxis do not belong to the same graph.");//$NON-NLS-1$
		}

		/// <summary>
		/// The message rejects Size.Empty as well as negative sides, so a zero-by-zero size is
		/// invalid even though neither side is negative.
		/// </summary>
		public static Exception SizeOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is Size.Empty or has negative width or height.", argumentName)); //$NON-NLS-1$
		}

		public static Exception RectangleOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is an empty rectangle or has negative width or height.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// Builds an InvalidCastException directly and passes it through Trace, as
		/// DataLengthMismatch does; argumentName appears only in the message text.
		/// </summary>
		public static Exception ArrayTypeMismatch(string argumentName)
		{
			return Trace(new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "The type of {0} is different from the type of items in the collection.", argumentName))); //$NON-NLS-1$
		}

		/// <summary>
		/// Same message text as HistoryCapacityOutOfRange; only the method name tells the two cases
		/// apart.
		/// </summary>
		public static Exception LineWidthOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is less than or equal to zero.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// The {0} placeholder is used twice, so "logBase" gives "logBase is less than or equal to
		/// zero, or logBase is equal to 1."; a base of 1 is excluded in addition to non-positive
		/// values.
		/// </summary>
		public static Exception LogBaseOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is less than or equal to zero, or {0} is equal to 1.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// Width and height have separate messages that allow zero and name only negative values,
		/// unlike SizeOutOfRange, which also rejects Size.Empty.
		/// </summary>
		public static Exception WidthOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "The width of {0} is less than zero.", argumentName)); //$NON-NLS-1$
		}

		public static Exception HeightOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "The height of {0} is less than zero.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// The message names only negative TimeSpan values; zero is not described as invalid.
		/// </summary>
		public static Exception TimeSpanMustBePositive(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "The value of {0} represents a negative TimeSpan.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// StyleCannotBeNull and StringCannotBeNull build identical messages through NotSupported;
		/// for example, "text" gives "The text is null."
		/// </summary>
		public static Exception StyleCannotBeNull(string argumentName)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "The {0} is null.", argumentName)); //$NON-NLS-1$
		}

		public static Exception StringCannotBeNull(string argumentName)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "The {0} is null.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// Here the formatted name is the one passed as returnValue.
		/// </summary>
		public static Exception RadiusLessThanOrEqualToZero(string returnValue)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "The {0} is less than or equal to zero", returnValue));
		}

		/// <summary>
		/// type must not be null, since type.Name is formatted into the message together with
		/// argumentName.
		/// </summary>
		public static Exception ValueCannotEqualCurrentInstance(string argumentName, Type type)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "The {0} parameter is equal to the current {1} instance.", argumentName, type.Name)); //$NON-NLS-1$
		}

		/// <summary>
		/// argumentName becomes only the parameter name; the text is fixed and always says Radius.
		/// </summary>
		public static Exception RadiusOutOfRange(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, "Radius is less than zero."); //$NON-NLS-1$
		}

		/// <summary>
		/// Covers NaN and both infinities; negative finite radii have their own message in
		/// RadiusOutOfRange.
		/// </summary>
		public static Exception RadiusDoesNotSupportSpecialValues()
		{
			return NotSupported("The radius cannot be NaN, NegativeInfinity, or PositiveInfinity."); //$NON-NLS-1$
		}

		/// <summary>
		/// Like DataLengthMismatch, this is a plain ArgumentException with no parameter name and
		/// with both names in the text.
		/// </summary>
		public static Exception PointsEqual(string argument1, string argument2)
		{
			return Trace(new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} cannot be equal to {1}", argument1, argument2))); //$NON-NLS-1$
		}

		public static Exception RangeDoesNotSupportSpecialValues(string argumentName)
		{
			return InvalidArgument(argumentName, "The range cannot have a lower bound of -infinity or an upper bound of +infinity."); //$NON-NLS-1$
		}

		public static Exception RangeCannotBeEmpty(string argumentName)
		{
			return InvalidArgument(argumentName, "The range cannot be set to Range.Empty."); //$NON-NLS-1$
		}

		/// <summary>
		/// This message names only negative values, so zero is accepted;
		/// ArgumentOutOfRangeZeroOrNegative further down also excludes zero.
		/// </summary>
		public static Exception ArgumentOutOfRangeNegative(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} must be greater than or equal to zero.", argumentName)); //$NON-NLS-1$
		}

		public static Exception ToDivisionsCoercionModeNotSupported()
		{
			return NotSupported("The object does not have divisions to support ToDivisions coercion."); //$NON-NLS-1$
		}

		/// <summary>
		/// string.Format gets no arguments here, so the text passes through unchanged.
		/// </summary>
		public static Exception InvalidTiming()
		{
			return InvalidOperation(string.Format(CultureInfo.InvariantCulture, "The default timing must have a time stamp and sample interval.")); //$NON-NLS-1$
		}

		public static Exception FormatStringModeNotSupported(string argumentName)
		{
			return NotSupported(string.Format(CultureInfo.InvariantCulture, "{0} format is not supported.", argumentName)); //$NON-NLS-1$
		}

		/// <summary>
		/// The parameter name is always the literal "minimum", whichever bound the caller compared.
		/// </summary>
		public static Exception RangeMinimumEqualsMaximum()
		{
			return InvalidArgument("minimum", "Specified minimum value is equal to the maximum value.");
		}

		/// <summary>
		/// These two format without an explicit culture, unlike most methods here; both inserted
		/// values are strings, so the current culture does not change the result.
		/// </summary>
		public static Exception ConvertingColorGeneratorToStringFailed(string argumentName, string colorGeneratorTypeName)
		{
			return Format(string.Format("Cannot convert {0} from {1} to string.", argumentName, colorGeneratorTypeName));
		}

		public static Exception ConvertingStringToColorGeneratorFailed(string argumentName, string colorGeneratorTypeName)
		{
			return Format(string.Format("Cannot convert {0} from string to {1}.", argumentName, colorGeneratorTypeName));
		}

		internal static Exception ColorMapDoesNotSupportSpecialValues(string argumentName)
		{
			return InvalidArgument(argumentName, "The color map entry value cannot be NaN, NegativeInfinity or PositiveInfinity.");
		}

		public static Exception AppendArraySizeMismatch(string argumentName)
		{
			return InvalidArgument(argumentName, "The size of the data to append does not match the size of already plotted data");
		}

		/// <summary>
		/// valueArray and colorArray appear only in the text; the parameter name handed to
		/// InvalidArgument is the literal "valueArray", not the value passed in.
		/// </summary>
		public static Exception ValueAndColorArraysSizeMismatch(string valueArray, string colorArray)
		{
			return InvalidArgument("valueArray", string.Format("The arrays {0} and {1} are of different size.", valueArray, colorArray));
		}

		public static Exception PlotColorScaleNull()
		{
			return InvalidOperation("The ColorScale property value is null.");
		}

		public static Exception PlotColorScaleOwnerMismatch()
		{
			return NotSupported("The plot and ColorScale do not belong to the same graph.");
		}

		public static Exception ArgumentOutOfRangeZeroOrNegative(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} must be greater than zero.", argumentName));
		}

		public static Exception IntensityColorMapItemValueCannotBeSetUsingIndexer()
		{
			return InvalidOperation("ColorMapEntry object cannot be set using indexers.");
		}

		/// <summary>
		/// From here on, each method throws the helper's result itself, so the call raises the
		/// exception at once and never returns a value.
		/// </summary>
		public static Exception XAxisGetBoundsDoesNotSupportTopBottomPosition()
		{
			throw NotSupported("Cannot return the bounds of both the top and bottom axes.");
		}

		public static Exception XAxisGetSizeDoesNotSupportTopBottomPosition()
		{
			throw NotSupported("Cannot return the size of both the top and bottom axes.");
		}

		public static Exception XAxisDrawDoesNotSupportTopBottomPosition()
		{
			throw NotSupported("Cannot draw both the top and bottom axes in the same rectangle.");
		}

		/// <summary>
		/// These mirror the three X-axis methods for the left and right positions and throw in the
		/// same way.
		/// </summary>
		public static Exception YAxisGetBoundsDoesNotSupportLeftRightPosition()
		{
			throw NotSupported("Cannot return the bounds of both the left and right axes.");
		}

		public static Exception YAxisGetSizeDoesNotSupportLeftRightPosition()
		{
			throw NotSupported("Cannot return the size of both the left and right axes.");
		}

		public static Exception YAxisDrawDoesNotSupportLeftRightPosition()
		{
			throw NotSupported("Cannot draw both the left and right axes in the same rectangle.");
		}
	}
}
