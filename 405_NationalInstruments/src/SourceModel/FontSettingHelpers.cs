using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Sets the font of a panel model and of the models it holds: a container's font change reaches every model in
    /// it, and a model put into a container takes the container's font.
    /// </summary>
    public static partial class FontSettingHelpers
    {
        /// <summary>Sets the size of the font of a model and of every visual model in it.</summary>
        /// <param name="model">The model.</param>
        /// <param name="fontSize">The size.</param>
        public static void RecursiveSetFontSizeToVisualModel(this VisualModel model, float fontSize)
        {
            foreach (var visual in SelfAndVisualDescendants(model))
            {
                visual.Font = visual.Font.SetSize(fontSize);
            }
        }

        /// <summary>Sets the family of the font of a model and of every visual model in it.</summary>
        /// <param name="model">The model.</param>
        /// <param name="fontFamily">The family.</param>
        public static void RecursiveSetFontFamilyToVisualModel(this VisualModel model, string fontFamily)
        {
            foreach (var visual in SelfAndVisualDescendants(model))
            {
                visual.Font = visual.Font.SetFamily(fontFamily);
            }
        }

        /// <summary>Sets the style of the font of a model and of every visual model in it.</summary>
        /// <param name="model">The model.</param>
        /// <param name="fontStyle">The style.</param>
        /// <param name="unionFlags">Whether each font keeps its underline and strikethrough beside the new style's.</param>
        public static void RecursiveSetFontStyleToVisualModel(this VisualModel model, SMFontStyles fontStyle, bool unionFlags)
        {
            const SMFontStyles lines = SMFontStyles.Underline | SMFontStyles.Strikethrough;
            foreach (var visual in SelfAndVisualDescendants(model))
            {
                visual.Font = visual.Font.SetStyle(unionFlags ? fontStyle | (visual.Font.Style & lines) : fontStyle);
            }
        }

        /// <summary>Gives models put into a container the container's font, and the models in them too.</summary>
        /// <param name="parent">The container.</param>
        /// <param name="children">The models put into it.</param>
        public static void SetParentModelFontToChildren(this VisualModel parent, IEnumerable<UIModel> children)
        {
            foreach (var visual in children.OfType<VisualModel>().SelectMany(SelfAndVisualDescendants))
            {
                visual.Font = parent.Font;
            }
        }

        /// <summary>
        /// Gets the height one line of text in a font needs: its size in WPF units times a line spacing of 1.2
        /// (an 11 unit font needs 13.2). Controls whose height follows the font add their own padding to it.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>The height.</returns>
        public static float CalculateMinHeight(SMFont font)
        {
            return (float)(font.AsWpfFontSize * TextLineSpacing);
        }

        /// <summary>
        /// Gets the font a model had before a change: the old value of a change of its font, else its font now.
        /// </summary>
        /// <param name="transactionItem">The change.</param>
        /// <param name="model">The model.</param>
        /// <returns>The font before the change.</returns>
        public static SMFont GetOldFontWhenFontChanged(TransactionItem transactionItem, VisualModel model)
        {
            return transactionItem is PropertyTransactionItem item && item.PropertyName == VisualModel.FontSymbol.Name && item.OldValue is SMFont oldFont
                ? oldFont
                : model.Font;
        }

        private const double TextLineSpacing = 1.2;

        private static IEnumerable<VisualModel> SelfAndVisualDescendants(VisualModel model)
        {
            return model.GetSelfAndDescendantsBreadthFirst().OfType<VisualModel>();
        }
    }
}
