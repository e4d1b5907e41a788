using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the font setting of a visual model that the panel's view models (318, 219) test for null.
    public abstract partial class VisualModel
    {
        /// <summary>
        /// Gets the font set on the model itself, or null when the model's font is not its own (the default font, or the
        /// font of the type definition the model is connected to).
        /// </summary>
        public SMFont FontSetting => IsSet(FontSymbol) ? Font : null;
    }
}
