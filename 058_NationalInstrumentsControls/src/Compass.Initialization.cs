namespace NationalInstruments.Controls
{
    /// <summary>
    /// The start of a <see cref="Compass"/>, which its constructor calls.
    /// </summary>
    public sealed partial class Compass
    {
        /// <summary>
        /// Gets the range of a compass heading, 0 to 360 degrees, which its scale maps.
        /// </summary>
        internal static Range<double> Range
        {
            get { return _actualRangeBackingField; }
        }

        /// <summary>
        /// Turns the rose to the heading once the compass is loaded, and applies the default interaction mode (read-only), whose
        /// change callback does not run for a default value.
        /// </summary>
        private void InitializeInstance()
        {
            Loaded += OnLoaded;
            UpdateAvailableInteractions(InteractionMode);
        }
    }
}
