/*
 * Declares enums for axis angle units, cursor crosshairs and targets, digital bus formats, plot
 * fill, interpolation, point shapes, scale mapping and encoded-name results, plus a class of
 * integer error codes. Nothing here holds state or logic. Every enum uses C# default numbering,
 * starting at 0 and rising by one per member.
 */
namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Radians is 0, so an uninitialized value of this type reads as Radians.
    /// </summary>
    public enum AngularAxisFormat
    {
        Radians,
        Degrees
    }

    /// <summary>
    /// As const fields, these values are copied into each use at compile time, so changing a number
    /// changes it at every use. All values in the class are currently distinct.
    /// </summary>
    internal static class ControlProxyErrorCodes
    {
        internal const int MinimumMustBeLessThanMaximum = 363531;
        internal const int ActivePlotNotValid = 363532;
        internal const int NoPlotForCurrentActivePlot = 363533;
        internal const int XScaleNotValid = 363534;
        internal const int NoXScaleForCurrentActiveValue = 363535;
        internal const int InvalidActiveYScale = 363536;
        internal const int NoYScaleForCurrentActiveValue = 363537;
        internal const int NoCursorForCurrentActiveCursorValue = 363539;
        internal const int ChartProxyDoesNotSupportValueProperty = 363540;
        internal const int ChartDoesNotSupportValueSignaling = 363541;
        internal const int NameAndValueCannotBeEmpty = 363542;
        internal const int DuplicateValuesNotAllowed = 363543;
        internal const int DuplicateDisplayNamesNotAllowed = 363544;
        internal const int InvalidActiveBus = 363545;
        internal const int MissingBusForCurrentActiveBus = 363546;
        /// <summary>
        /// The codes do not form one block: this one and several further down are small numbers
        /// outside the 363531 to 363563 run.
        /// </summary>
        internal const int InvalidPropertyValue = 1077;
        internal const int XAxisIndexOutOfBounds = 363551;
        internal const int YAxisIndexOutOfBounds = 363552;
        internal const int RadiusAxisDoesNotSupportGrowOnly = 363553;
        internal const int DisplayValuesMustNotBeEmpty = 363554;
        internal const int InvalidActiveTab = 363555;
        internal const int InvalidTab = 363556;
        internal const int InvalidVisibleCell = 363557;
        internal const int CursorYPositionCannotBeSet = 363563;
        internal const int InvalidTreeSelection = 1136;
        internal const int InvalidSelectorIndex = 1764;
        internal const int PropertyNotSupported = 1703;
        internal const int PathContainsInvalidCharacters = 1;
        internal const int GenericFileIOError = 6;
        internal const int FileNotFound = 7;
        internal const int OutOfMemoryError = 61;
        internal const int PathEmptyOrRelative = 1430;
    }

    public enum CursorCrosshairStyle
    {
        None,
        Vertical,
        Horizontal,
        Both
    }

    /// <summary>
    /// With no None member, Ellipse is 0 here but 1 in LVPointShape. Casting between the two shape
    /// enums by number therefore shifts each shape by one.
    /// </summary>
    public enum CursorTargetShape
    {
        Ellipse,
        Rectangle,
        Diamond,
        Cross,
        Plus
    }

    /// <summary>
    /// None is 0, so a default value of this type is None rather than Decimal.
    /// </summary>
    public enum LVDigitalBusFormat
    {
        None,
        Decimal,
        Octal,
        Hexadecimal,
        Binary
    }

    public enum LVFillStyle
    {
        None,
        Zero,
        PositiveInfinity,
        NegativeInfinity
    }

    public enum LVInterpolation
    {
        Linear,
        StepwiseHorizontal,
        StepwiseVertical,
        StepwiseHorizontallyCentered
    }

    public enum LVPointShape
    {
        None,
        Ellipse,
        Rectangle,
        Diamond,
        Cross,
        Plus
    }

    public enum Mapping
    {
        Linear,
        Logarithmic
    }

    /// <summary>
    /// NoError is 0, so a default-initialized value of this type reads as NoError.
    /// </summary>
    public enum ResolveEncodedNameResult
    {
        NoError,
        BindingNotReady,
        EncodedNameNotFound,
        EncodedNameEmpty,
        IndexOutOfRange,
        Exception
    }
}
