using System;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Wrapper for the C# RecipeSourceFile class.
    /// </summary>
    internal class RecipeSourceFileWrapper : RecipeSourceFile
    {
        #region Protected Member(s)

        /// <summary>
        /// Abstract method for formatting recipe input/output parameters.
        /// </summary>
        /// <returns>The TemplateParameterFormatter that will format recipe input/output parameters for a specific language.</returns>
        protected override TemplateParameterFormatter GetFormatter()
        {
            // The formatter takes its tab settings from the recipe, which the base constructor has
            // already built from the cache.
            return new CSharpTemplateParameterFormatter(Recipe.InsertTabs, Recipe.TabSize);
        }

        /// <summary>
        /// Called when a page is loaded.
        /// </summary>
        /// <param name="e">Object that encapsulates event data.</param>
        protected void OnLoad(EventArgs e)
        {
            // This method hides rather than overrides the base OnLoad, so the page lifecycle calls
            // the base version directly and this body runs only on a direct call.
            base.OnLoad(e);
        }

        #endregion
    }
}
