using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Static extension methods for PropertySymbols.
    /// </summary>
    public static class PropertySymbolExtensions
    {
        /// <summary>
        /// The extension method to override the default value of a property symbol for the calling class.
        /// </summary>
        /// <typeparam name="TOwner">Model type on which to override metadata.</typeparam>
        /// <param name="propertySymbol">Symbol to affect with the metadata override.</param>
        /// <param name="defaultValue">New default value to set for the symbol.</param>
        public static void OverrideDefaultValue<TOwner>(this PropertySymbol propertySymbol, object defaultValue)
        {
            // A fixed default is applied to TOwner regardless of panel kind.
            propertySymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(defaultValue), typeof(TOwner));
        }

        /// <summary>
        /// The extension method to override the default value of a control based upon the panel type.
        /// </summary>
        /// <typeparam name="TOwner">Model type on which to override metadata.</typeparam>
        /// <param name="propertySymbol">Symbol to affect with the metadata override.</param>
        /// <param name="defaultValue">New default value to set for the symbol, based on Html panel type.</param>
        public static void OverrideHtmlDefaultValue<TOwner>(this PropertySymbol propertySymbol, object defaultValue)
        {
            // The default is chosen per target at the time it is read. Targets that are not on an
            // HTML panel, or are not UIModels, fall back to the symbol's unoverridden default.
            propertySymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(target =>
                {
                    // Non-UIModel targets take the else branch.
                    var uiModel = target as UIModel;
                    if (uiModel != null && uiModel.IsOnHtmlPanel())
                        return defaultValue;
                    else
                        return propertySymbol.DefaultMetadata.DefaultValue;
                }), typeof(TOwner));
        }

        /// <summary>
        /// The extension method to override the default values for a property symbol of a control
        /// depending upon if it is on an Html or Wpf panel.
        /// </summary>
        /// <typeparam name="TOwner">Model type on which to override the metadata.</typeparam>
        /// <param name="propertySymbol">Symbol to affect with the metadata override.</param>
        /// <param name="htmlDefaultValue">New default value to set for the symbol if the panel is Html.</param>
        /// <param name="wpfDefaultValue">New default value to set for the symbol if the panel is Wpf.</param>
        public static void OverrideHtmlAndWpfDefaultValues<TOwner>(this PropertySymbol propertySymbol,
            object htmlDefaultValue, object wpfDefaultValue)
        {
            // Unlike the HTML-only override, this one never falls back to the symbol's own
            // default. Anything not on an HTML panel gets wpfDefaultValue.
            propertySymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(target =>
                {
                    var uiModel = target as UIModel;
                    if (uiModel != null && uiModel.IsOnHtmlPanel())
                        return htmlDefaultValue;
                    else
                        return wpfDefaultValue;
                }), typeof(TOwner));
        }
    }
}
