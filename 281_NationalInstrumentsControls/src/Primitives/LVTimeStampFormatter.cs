using System;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives;

/// <summary>
/// Abstract base class for formatters that represent time values in the LabVIEW time format.
/// </summary>
public abstract class LVTimeStampFormatter : GeneralValueFormatter
{
  /// <summary>
  /// LabVIEW timestamp epoch.
  /// </summary>
  public static readonly PrecisionDateTime LVEpoch = PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc);

  /// <summary>
  /// Indicates whether to show the values relative to <see cref="LVEpoch"/> under <see cref="FormatCore{TData}"/>.
  /// </summary>
  public bool UseTimeStamp { get; set; }

  /// <inheritdoc />
  protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
  {
    // Values that cannot be converted to double use the base formatting, with no offset applied.
    if (!MathUtility.IsSuccess(ConversionUtility.TryConvertToType(value, out double currentValue)))
    {
      return base.FormatCore(value, args);
    }

    // With UseTimeStamp the zero may be replaced by the epoch; see GetRelativeStart.
    double rulerZeroValue = GetRelativeStart(args, UseTimeStamp);
    double formattedValue = currentValue - rulerZeroValue;
    // For relative display, an original value carried in args replaces the computed offset when
    // TData is continuous. Without one, the offset is used.
    if (!UseTimeStamp)
    {
      formattedValue = ConversionUtility.ConvertToType<double>(TryGetOriginalValue<TData>(args) ?? formattedValue);
    }

    return FormatTimeValueCore(value, formattedValue, args);
  }

  /// <summary>
  /// The value that the timestamps are relative to.
  /// </summary>
  protected static double GetRelativeStart(ValuePresenterArgs args, bool useLVEpoch)
  {
    args.Data.TryGetValue(ValuePresenterHelper.ZeroValue, out var zeroValue);
    // A non-default PrecisionDateTime zero is replaced by LVEpoch, so timestamps are measured from
    // the epoch. A default one is kept as it is.
    if (zeroValue is PrecisionDateTime pdt && useLVEpoch)
    {
      if (!pdt.Equals(default(PrecisionDateTime)))
      {
        zeroValue = LVEpoch;
      }
    }

    // A missing or null zero value counts as 0, which leaves the value unshifted.
    return ConversionUtility.ConvertToType<double>(zeroValue ?? 0d);
  }

  /// <summary>
  /// Formats the <paramref name="value"/> to a human-readable <see cref="string"/>using the
  /// <paramref name="resolvedValue"/>.
  /// </summary>
  /// <typeparam name="TData">
  /// The type of the display data.
  /// </typeparam>
  /// <param name="value">
  /// The display data being formatted.
  /// </param>
  /// <param name="resolvedValue">
  /// The display data converted to singleness.
  /// </param>
  /// <param name="args">
  /// The display data and it has additional information.
  /// </param>
  /// <returns>
  /// The formatted value.
  /// </returns>
  protected abstract string FormatTimeValueCore<TData>(TData value, double resolvedValue, ValuePresenterArgs args);

  /// <summary>
  /// Dispatches the formatting to the base <see cref="GeneralValueFormatter.FormatCore{TData}"/>.
  /// </summary>
  /// <typeparam name="TData">
  /// The type of the visible data added to the ruler.
  /// </typeparam>
  /// <param name="data">
  /// The display data being formatted.
  /// </param>
  /// <param name="args">
  /// Information and the display data conveyed by the ruler major tick.
  /// </param>
  /// <returns>
  /// The formatted data.
  /// </returns>
  protected string FormatCoreBase<TData>(TData data, ValuePresenterArgs args) => base.FormatCore(data, args);

  /// <summary>
  /// Returns the original value of generic data type.
  /// </summary>
  /// <typeparam name="TData">
  /// The type of the display data.
  /// </typeparam>
  /// <param name="args">
  /// The display data and it has additional information.
  /// </param>
  /// <returns>
  /// It returns value (if the data type is in <see cref="MathUtility.IsContinuous"/> type otherwise,  returns null.
  /// </returns>
  protected static object TryGetOriginalValue<TData>(ValuePresenterArgs args)
  {
    // Non-continuous types get null, which makes FormatCore keep the offset value.
    if (!MathUtility.IsContinuous(typeof(TData)))
    {
      return null;
    }

    args.Data.TryGetValue(ValuePresenterArgs.OriginalValue, out object originalValueObject);
    return originalValueObject;
  }
}
