using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// How elements are generated to XML: why.
    /// </summary>
    public class ElementGenerationOptions : IParsableGenerationOptions
    {
        /// <summary>
        /// Creates the options.
        /// </summary>
        /// <param name="reason">Why the elements are generated.</param>
        public ElementGenerationOptions(GenerationReason reason)
        {
            GenerationReason = reason;
        }

        /// <summary>Gets why the elements are generated.</summary>
        public GenerationReason GenerationReason { get; }
    }
}
