using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Written new (362's control models call it; declared nowhere): a control's colour property written into its
    /// generated XAML as an override of a theme colour, the form the running control reads (its
    /// <see cref="ColorTable.OverridePaletteProperty"/>: a <see cref="ColorTable"/> whose content is the brushes by
    /// key), as <see cref="ThemeColorOverrideHelper"/> sets it on a live control.
    /// </summary>
    public partial class ControlColorTable
    {
        private const string XamlLanguageNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Writes a control's control design into its generated XAML: the colours of the design's theme as the control's
        /// <see cref="ColorTable.PaletteProperty"/>, as <see cref="SetThemeColorPaletteAsync"/> sets them on a live view; the
        /// default design, or one no design provider knows, writes none (the control shows the default colours).
        /// </summary>
        /// <param name="uiElement">The control's element.</param>
        /// <param name="controlDesign">The control design and theme.</param>
        /// <param name="model">The control's model.</param>
        /// <param name="context">The generation context.</param>
        public static void GenerateXaml(TypelessXamlElement uiElement, ControlDesignPair controlDesign, Element model, XamlGenerationContext context)
        {
            var colorTable = IsDefaultControlDesign(controlDesign) ? null : GetControlThemeColorTableForControlDesign(model.Host, controlDesign.ControlDesignName) as ControlColorTable;
            var palette = colorTable?.FindThemeOrDefault(controlDesign.ThemeVariationName)?.ThemePalette;
            if (palette == null)
            {
                return;
            }
            var controlsNamespace = typeof(ColorTable).GetXmlnsFromType();
            var paletteElement = new TypelessXamlElement(new NameWithNamespace(nameof(ColorTable), controlsNamespace));
            foreach (var brush in palette.Brushes)
            {
                paletteElement.ContentObjects.Add(CreateBrushEntry(brush.Key, brush.Value));
            }
            uiElement.ElementPropertyValues[new NameWithNamespace(nameof(ColorTable) + ".Palette", controlsNamespace)] = paletteElement;
        }

        /// <summary>The theme of that name, else the design's default (first) theme.</summary>
        private ColorTableList FindThemeOrDefault(string themeName)
        {
            return _themes.FirstOrDefault(t => string.Equals(t.ThemeName, themeName, StringComparison.Ordinal)) ?? _themes.FirstOrDefault();
        }

        /// <summary>
        /// Writes a brush as the override of a theme colour and of the brushes that go with it (a dynamic brush's
        /// pressed, indicator and mouse-over brushes).
        /// </summary>
        /// <param name="brushKey">The theme colour's key.</param>
        /// <param name="brush">The brush; null writes no override (the theme's colour stays).</param>
        /// <param name="uiElement">The control's element.</param>
        /// <param name="context">The generation context.</param>
        public static void GenerateXamlForThemeColorAndAssociatedBrushesOverride(string brushKey, SMBrush brush, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            GenerateXamlForThemeColorOverrides(ThemeColorOverrideHelper.GetBrushNamesForBrushKey(brushKey), brush, uiElement);
        }

        /// <summary>
        /// Writes a brush as the override of a theme colour alone.
        /// </summary>
        /// <param name="brushKey">The theme colour's key.</param>
        /// <param name="brush">The brush; null writes no override.</param>
        /// <param name="uiElement">The control's element.</param>
        /// <param name="context">The generation context.</param>
        public static void GenerateXamlForThemeColorOverride(string brushKey, SMBrush brush, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            GenerateXamlForThemeColorOverrides(new[] { brushKey }, brush, uiElement);
        }

        /// <summary>
        /// Writes a model's brush property as the override of a theme colour, when the property is set on the model (a
        /// tab item repeats its tab control's brushes, which it would lose outside it); an unset property writes none.
        /// </summary>
        /// <param name="model">The model that holds the brush.</param>
        /// <param name="brushSymbol">The brush property.</param>
        /// <param name="brushKey">The theme colour's key.</param>
        /// <param name="uiElement">The element the override is written to.</param>
        /// <param name="context">The generation context.</param>
        public static void GenerateXamlForThemeColorOverrideIfSet(UIModel model, DynamicProperties.PropertySymbol brushSymbol, string brushKey, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            var expression = model.GetPropertyExpression(brushSymbol);
            if (expression != null)
            {
                GenerateXamlForThemeColorOverride(brushKey, expression.CurrentValue as SMBrush, uiElement, context);
            }
        }

        private static void GenerateXamlForThemeColorOverrides(IEnumerable<string> brushKeys, SMBrush brush, TypelessXamlElement uiElement)
        {
            if (brush == null)
            {
                return;
            }
            var controlsNamespace = typeof(ColorTable).GetXmlnsFromType();
            var paletteProperty = new NameWithNamespace(nameof(ColorTable) + ".OverridePalette", controlsNamespace);
            object value;
            var palette = uiElement.ElementPropertyValues.TryGetValue(paletteProperty, out value) ? value as TypelessXamlElement : null;
            if (palette == null)
            {
                palette = new TypelessXamlElement(new NameWithNamespace(nameof(ColorTable), controlsNamespace));
                uiElement.ElementPropertyValues[paletteProperty] = palette;
            }
            var wpfBrush = brush.ToBrush();
            foreach (var brushKey in brushKeys)
            {
                palette.ContentObjects.Remove(FindEntry(palette, brushKey));
                palette.ContentObjects.Add(CreateBrushEntry(brushKey, wpfBrush));
            }
        }

        private static TypelessXamlElement CreateBrushEntry(string brushKey, System.Windows.Media.Brush wpfBrush)
        {
            var entry = new TypelessXamlElement(new NameWithNamespace(wpfBrush.GetType().Name, wpfBrush.GetType().GetXmlnsFromType()));
            entry.AttributePropertyValues.Add(new NameWithNamespace("Key", XamlLanguageNamespace), brushKey);
            var solidBrush = wpfBrush as System.Windows.Media.SolidColorBrush;
            if (solidBrush != null)
            {
                entry.AttributePropertyValues.Add(new NameWithNamespace("Color", entry.Name.Namespace), solidBrush.Color);
            }
            else
            {
                entry.ContentObjects.Add(wpfBrush);
            }
            return entry;
        }

        private static TypelessXamlElement FindEntry(TypelessXamlElement palette, string brushKey)
        {
            foreach (var entry in palette.ContentObjects)
            {
                object key;
                var element = entry as TypelessXamlElement;
                if (element != null && element.AttributePropertyValues.TryGetValue(new NameWithNamespace("Key", XamlLanguageNamespace), out key) && Equals(key, brushKey))
                {
                    return element;
                }
            }
            return null;
        }
    }
}
