using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.SourceModel
{
    /// <summary>
    /// Helpers of the HTML controls' generators.
    /// </summary>
    public static class HtmlControlsGenerationHelpers
    {
        /// <summary>
        /// Writes the text components of a control that holds them (its glyph, its content) to its JSON model: each
        /// component's markup under its identifier in camel case, so a change of any property that shapes them
        /// sends them all again.
        /// </summary>
        /// <param name="model">The control.</param>
        /// <param name="context">The context of the property being written.</param>
        /// <returns>Whether the control holds text components (and they are written).</returns>
        public static bool TryGenerateHtmlTextComponentHolder(BooleanControlModel model, JsonPropertyGenerationContext context)
        {
            var holder = model as VI.SourceModel.IHtmlTextComponentHolder;
            if (holder == null)
            {
                return false;
            }

            JsonPropertyGenerationContext current = null;
            foreach (var component in holder.GetTextComponents)
            {
                // The first component is written in the property's own context, the others beside it.
                current = current == null ? context : context.CreatePropertyContext();
                current.GenerateString(char.ToLowerInvariant(component.Key[0]) + component.Key.Substring(1), component.Value);
            }

            return true;
        }
    }
}
