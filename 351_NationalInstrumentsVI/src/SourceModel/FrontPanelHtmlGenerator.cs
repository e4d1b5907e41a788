/*
 * Generates the front panel's HTML element (ni-front-panel) and its JSON model kind (niFrontPanel)
 * on top of the layout-control generator. It removes three panel-level symbols from the generated
 * properties and intercepts four properties by name before the base generator sees them. The HTML
 * and JSON paths use the same switch, so both outputs treat those properties alike.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class used to generate HTML views and view models for front panels.
    /// </summary>
    internal abstract class FrontPanelHtmlGenerator : PanelLayoutControlHtmlGenerator
    {
        /// <inheritdoc/>
        public override string JsonModelKind => "niFrontPanel";

        /// <inheritdoc/>
        public override string HtmlElementName => "ni-front-panel";
        
        /// <inheritdoc/>
        public override string HtmlReadOnlyName => null;

        /// <inheritdoc/>
        protected override IEnumerable<PropertySymbol> GetExcludedPropertySymbols(UIModel model)
        {
            // The theme, panel-size-mode and HTML-panel symbols are added to whatever the base
            // class excludes, so none of them is emitted for the panel.
            return base.GetExcludedPropertySymbols(model).Concat(new PropertySymbol[]
            {
                ControlPanelModel.HtmlPanelSymbol, 
                ControlPanelModel.ThemeNameProperty,
                ControlPanelModel.PanelSizeModeSymbol
            });
        }

        /// <inheritdoc/>
        protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            switch (propertyName)
            {
                // Returning false here skips the base generator entirely for these names, so no
                // foreground or position is generated for the panel.
                case nameof(VisualModel.Foreground):
                case nameof(VisualModel.Left):
                case nameof(VisualModel.Top):
                    return false;

                // Background reports success without writing anything in this method.
                case nameof(FrontPanel.Background):
                    return true;
            }
            return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
        }

        /// <inheritdoc/>
        protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            // Mirrors the HTML switch so the JSON model drops and claims the same properties.
            switch (propertyName)
            {
                case nameof(VisualModel.Foreground):
                case nameof(VisualModel.Left):
                case nameof(VisualModel.Top):
                    return false;
                
                case nameof(FrontPanel.Background):
                    return true;
            }
            return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
        }
    }
}
