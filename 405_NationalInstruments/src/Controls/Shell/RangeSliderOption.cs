namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part): a range a test panel's range slider offers (278's analysis test panels).

    /// <summary>
    /// A range offered by a range slider: its text, its bounds and the slider's step.
    /// </summary>
    public class RangeSliderOption
    {
        /// <summary>Initializes a new instance of the <see cref="RangeSliderOption"/> class.</summary>
        /// <param name="text">The text shown for the range.</param>
        /// <param name="minimum">The range's minimum.</param>
        /// <param name="maximum">The range's maximum.</param>
        /// <param name="interval">The slider's step within the range.</param>
        public RangeSliderOption(string text, double minimum, double maximum, double interval)
        {
            Text = text;
            Minimum = minimum;
            Maximum = maximum;
            Interval = interval;
        }

        /// <summary>Gets the text shown for the range.</summary>
        public string Text { get; }

        /// <summary>Gets the range's minimum.</summary>
        public double Minimum { get; }

        /// <summary>Gets the range's maximum.</summary>
        public double Maximum { get; }

        /// <summary>Gets the slider's step within the range.</summary>
        public double Interval { get; }

        /// <inheritdoc />
        public override string ToString() => Text;
    }
}
