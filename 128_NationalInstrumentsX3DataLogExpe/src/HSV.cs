namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Encapsulates a color in the HSV (hue, saturation, color value) format.
    /// </summary>
    public struct HSV
    {
        /// <summary>
        /// The hue component of the HSV value.  The valid range for this value from 0 - 6.
        /// </summary>
        public float H;
        /// <summary>
        /// The saturation component of the HSV value.  The valid range for this value from 0 - 1.
        /// </summary>
        public float S;
        /// <summary>
        /// The color value componnet of the HSV value.  The valid range for this value from 0 - 1.
        /// </summary>
        public float V;
    }
}
