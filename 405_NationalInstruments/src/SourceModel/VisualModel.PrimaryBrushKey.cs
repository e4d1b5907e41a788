using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new: the theme brush key of a brush property, which the panel's theme brush commands (318) read.
    public abstract partial class VisualModel
    {
        /// <summary>
        /// The theme brush keys of the border and background brushes: the primary key of each brush's group of dynamic
        /// theme brushes (the "_dynamic" key, whose pressed, indicator and mouse-over brushes go with it).
        /// </summary>
        private const string BorderBrushKey = "border_dynamic";
        private const string BackgroundBrushKey = "background_dynamic";

        /// <summary>
        /// Gets the key of the theme brush that a brush property of the model overrides when it is set.
        /// </summary>
        /// <param name="brushProperty">The brush property.</param>
        /// <returns>The primary theme brush key, or null for a property that overrides no theme brush.</returns>
        public virtual string GetPrimaryBrushKey(PropertySymbol brushProperty)
        {
            if (brushProperty == BorderBrushSymbol)
            {
                return BorderBrushKey;
            }
            return brushProperty == BackgroundSymbol ? BackgroundBrushKey : null;
        }
    }
}
