// Written new: declared nowhere in the tree; the constants that the graph files name in their code-analysis and
// designer attributes (DrawCalls' SuppressMessage, DigitalPlotRendererPair's Description and Category, FillBaseline's
// Justification). The descriptions repeat the summaries of the properties they describe.
namespace NationalInstruments.Controls
{
    internal static class FxCopCategories
    {
        public const string Maintainability = "Microsoft.Maintainability";
    }

    internal static class FxCopRules
    {
        public const string ReviewMisleadingFieldNames = "CA1726:ReviewMisleadingFieldNames";
    }

    internal static class Strings
    {
        public const string EnumObjectImplementsEquals = "Implemented by EnumObject.";
    }

    internal static class SharedStrings
    {
        public const string CategoryBehavior = "Behavior";
        public const string CategoryData = "Data";
        public const string DigitalPlotRendererGroupRendererDescription = "The renderer used to render the value for the entire group of signals.";
        public const string DigitalPlotRendererSignalRendererDescription = "The renderer used to render the value for each individual signal in a digital plot.";
        public const string ColorRampRendererDefaultIntervalDescription = "The X axis value to draw the value at when the plot does not support independent data and no Interval is given.";
    }
}
