using System;
using System.Web;
using System.Web.UI;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Fragment control that reads its Recipe from the hosting page.
    /// </summary>
    public class RecipeSourceFragment : UserControl
    {
        /// <summary>
        /// Gets the <see cref="Recipe"/> that this source fragment is a part of.
        /// </summary>
        public Recipe Recipe
        {
            get
            {
                RecipeSourceFile recipeSourceFile = this.Page as RecipeSourceFile;

                // Only a RecipeSourceFile page can supply a Recipe; any other host throws instead
                // of returning null.
                if (recipeSourceFile == null)
                {
                    throw new InvalidOperationException(Resources.PageIsNotRecipeSourceFile);
                }
                return recipeSourceFile.Recipe;
            }
        }
    }
}
