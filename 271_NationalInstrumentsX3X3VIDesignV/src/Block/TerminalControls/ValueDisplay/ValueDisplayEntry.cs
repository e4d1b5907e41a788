namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// An entry of a value display definition: when it matches, its image (or its sub-definition's) is shown.
    /// </summary>
    public abstract class ValueDisplayEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueDisplayEntry"/> class.
        /// </summary>
        /// <param name="imageSuffix">The suffix of the entry's image name; null for the name base alone.</param>
        protected ValueDisplayEntry(string imageSuffix)
        {
            ImageSuffix = imageSuffix;
        }

        public string ImageSuffix { get; private set; }

        /// <summary>
        /// Gets or sets the definition that decides the image further when this entry matches.
        /// </summary>
        public ValueDisplayDefinition SubDefinition { get; set; }

        /// <summary>
        /// Returns whether the entry matches the value of the terminal, and whether the terminal is wired.
        /// </summary>
        public abstract bool Matches(string value, bool wired);
    }

    /// <summary>
    /// The one entry of a static definition: it always matches, and its image is the definition path.
    /// </summary>
    public class ValueDisplayStatic : ValueDisplayEntry
    {
        public ValueDisplayStatic()
            : base(null)
        {
        }

        public override bool Matches(string value, bool wired)
        {
            return true;
        }
    }

    /// <summary>
    /// Matches any value.
    /// </summary>
    public class ValueDisplayDefault : ValueDisplayEntry
    {
        public ValueDisplayDefault(string imageSuffix)
            : base(imageSuffix)
        {
        }

        public override bool Matches(string value, bool wired)
        {
            return true;
        }
    }

    /// <summary>
    /// Matches a wired terminal, whatever its value.
    /// </summary>
    public class ValueDisplayWired : ValueDisplayEntry
    {
        public ValueDisplayWired(string imageSuffix)
            : base(imageSuffix)
        {
        }

        public override bool Matches(string value, bool wired)
        {
            return wired;
        }
    }
}
