// Written new: declared nowhere in the tree; the polar radius axis proxy names its fit type
// RuntimeFitTypeConversions.FitType (Manual, FitLoose, FitExact, Full), which 264's control-side FitType lacks.
namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The fit types the runtime's scale properties take.
    /// </summary>
    public static class RuntimeFitTypeConversions
    {
        /// <summary>
        /// How a scale fits its range to the data, as the diagram sets it.
        /// </summary>
        public enum FitType
        {
            /// <summary>The range is not adjusted.</summary>
            Manual,

            /// <summary>The range fits the data loosely.</summary>
            FitLoose,

            /// <summary>The range fits the data exactly.</summary>
            FitExact,

            /// <summary>The range covers the full extent of the data type.</summary>
            Full
        }
    }
}
