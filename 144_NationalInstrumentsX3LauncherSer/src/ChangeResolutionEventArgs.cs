using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// ChangeResolutionEventArgs
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "TODO")]
    public class ChangeResolutionEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width">the width</param>
        /// <param name="height">The height.</param>
        public ChangeResolutionEventArgs(double width, double height)
        {
            // Both values are stored as given, with no check for zero, negative or non-finite
            // sizes, and the properties stay settable after construction.
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Width
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Get/set height.
        /// </summary>
        public double Height { get; set; }
    }
}
