using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Applies a user-chosen brush to one brush property across the selection and reports the brush
    /// currently in effect back to the palette.
    /// </summary>
    public class ThemeBrushOverrideCommand : ShellSelectionCommand
    {
        private readonly PropertySymbol _brushProperty;

        // The theme brush key the property's theme colour is looked up by; null: the model's primary key of the property.
        private readonly string _themeBrushKey;

        public ThemeBrushOverrideCommand(PropertySymbol brushProperty)
        {
            _brushProperty = brushProperty;
        }

        /// <summary>
        /// Initializes a command over a brush property whose theme colour stands under the given theme brush key (362's
        /// selector and boolean commands: "true_dynamic", "brush_false", ...) rather than under the model's primary key.
        /// </summary>
        public ThemeBrushOverrideCommand(PropertySymbol brushProperty, string themeBrushKey)
            : this(brushProperty)
        {
            _themeBrushKey = themeBrushKey;
        }

        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // All selected models must have the property we use as brush
            VerifyAllSelectedModelsHaveProperty(selection, _brushProperty);
            ExecuteOverrideThemeColorForBrushProperty((ColorCommandParameter)parameter, selection, _brushProperty);
        }

        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // All selected models must have the property we use as brush
            VerifyAllSelectedModelsHaveProperty(selection, _brushProperty);
            // The palette value is filled in asynchronously, so this always reports true and the
            // result of the task is ignored here.
            AsyncHelpers.IgnoreAwait(DoCanExecuteOverrideThemeColorForBrushPropertyAsync((ColorCommandParameter)parameter, selection, _brushProperty), nameof(CanExecute));
            return true;
        }

        private void VerifyAllSelectedModelsHaveProperty(IEnumerable<IViewModel> selection, PropertySymbol property)
        {
            // Every view model's model is cast to Element, so a non-element model throws here
            // rather than being reported.
            var selectedModels = selection.Select(viewModel => (Element)viewModel.Model);
            foreach (var backgroundPatternElement in selectedModels)
            {
                // A missing property is logged but does not stop execute or the palette update.
                if (!backgroundPatternElement.AllProperties.Contains(property))
                {
                    Log.ReportErrorInternal(501677661,
                        string.Format(CultureInfo.InvariantCulture, "All selected models are expected to have the property '{0}'. Model of type '{1}' did not.", property.Name, backgroundPatternElement.GetType().FullName));
                }
            }
        }

        /// <summary>
        /// This methods begins evaluation of whether the given selections can be overriden to the given color.
        /// </summary>
        /// <param name="colorParameter">The color parameter.</param>
        /// <param name="selection">The current selection.</param>
        /// <param name="brushProperty">The brush property.</param>
        /// <returns>Whether the command can execute asynchronously.</returns>
        private async Task<bool> DoCanExecuteOverrideThemeColorForBrushPropertyAsync(ColorCommandParameter colorParameter, IEnumerable<IViewModel> selection, PropertySymbol brushProperty)
        {
            // When every awaited brush lookup finishes synchronously the task is already complete
            // and no requery is needed.
            var pendingCanPaste = CanExecuteOverrideThemeColorForBrushPropertyAsync(colorParameter, selection, _brushProperty, _themeBrushKey);
            if (pendingCanPaste.Status == TaskStatus.RanToCompletion)
            {
                return pendingCanPaste.Result;
            }

            // Reaching here means the palette value was set after CanExecute returned, so the menu
            // must be told to query again to pick it up.
            await pendingCanPaste;
            // After our task completes it is critical query the system so the menu knows to check again.
            CommandExtensions.InvalidateRequerySuggested();
            return true;
        }

        /// <summary>
        /// Sets the overriden theme color on selected models' brush properties, if the selected models have that brush property.
        /// </summary>
        /// <param name="colorParameter">The color parameter.</param>
        /// <param name="selection">The current selection.</param>
        /// <param name="brushProperty">The brush property.</param>
        private static void ExecuteOverrideThemeColorForBrushProperty(ColorCommandParameter colorParameter, IEnumerable<IViewModel> selection, PropertySymbol brushProperty)
        {
            // Only the first SMBrush the parameter offers is applied; an empty result throws.
            var brush = colorParameter.QueryService<SMBrush>().First();
            // Null view models and models that are not VisualModel are skipped, so only those
            // receive the brush.
            var selectedModels = selection.Select(vm => vm?.Model).OfType<VisualModel>();

            if (selectedModels.Any())
            {
                // Create transaction, overriding theme color
                selectedModels.ElementAt(0).TransactionManager.Transact("Change user-overridable color", TransactionPurpose.User, () =>
                {
                    // We are switching to brush instead of color, now the user can set other type besides color.
                    foreach (var selectedModel in selectedModels)
                    {
                        // This stores the chosen brush as an immediate value on each model,
                        // overriding the theme colour.
                        selectedModel.SetOrReplaceImmediateValue(brushProperty, brush);
                    }
                });
            }
        }

        /// <summary>
        /// Asynchronously determines whether the current selection can override a theme color.
        /// </summary>
        /// <param name="colorParameter">The color parameter.</param>
        /// <param name="selection">The current selection.</param>
        /// <param name="brushProperty">The brush property.</param>
        static private async Task<bool> CanExecuteOverrideThemeColorForBrushPropertyAsync(ColorCommandParameter colorParameter, IEnumerable<IViewModel> selection, PropertySymbol brushProperty, string themeBrushKey = null)
        {
            var selectedModels = selection.Select(vm => vm?.Model).OfType<VisualModel>();

            if (selectedModels.Any())
            {
                // Assumes at least one ElementViewModel is present whenever a VisualModel is
                // selected; otherwise First throws.
                var host = selection.OfType<ElementViewModel>().First().Host;
                // Get the brushes used by selected items
                List<SMBrush> brushesToDisplayForSelectedItems = new List<SMBrush>();
                foreach (var selectedModel in selectedModels)
                {
                    // Brushes are fetched one model at a time, so the list order follows selection
                    // order.
                    var brush = await GetBrushAsync(selectedModel, brushProperty, host, themeBrushKey);
                    brushesToDisplayForSelectedItems.Add(brush);
                }

                // Remove the duplicates to display the brushes used by selected items
                var uniqueBrushesToDisplay = brushesToDisplayForSelectedItems.Distinct();
                // Two models with matching brushes collapse to one entry only if SMBrush equality
                // treats them as equal; an empty palette value then signals a mixed selection.
                if (uniqueBrushesToDisplay.Count() == 1)
                {
                    // All the brushes selected are the same, display it in the palette
                    colorParameter.Value = uniqueBrushesToDisplay.ElementAt(0);
                }
                else
                {
                    // Default value is null, No brush or more than one brush is selected, display default value in the palette
                    colorParameter.Value = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the brush value for the brush property from the selected model.
        /// </summary>
        /// <param name="model">The selected model.</param>
        /// <param name="brushProperty">The brush property.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The brush the property was set to.</returns>
        private static async Task<SMBrush> GetBrushAsync(VisualModel model, PropertySymbol brushProperty, ICompositionHost host, string themeBrushKey = null)
        {
            // Get the brush value
            var brush = model.ImmediateValueOrDefault<SMBrush>(brushProperty);
            // The key is read before the override check because the theme lookup needs it when the
            // value is not overridden.
            var brushKey = themeBrushKey ?? model.GetPrimaryBrushKey(brushProperty);
            var defaultBrushValue = GetDefaultValueForBrushProperty(brushProperty, model);
            // If it's not the default brush value, it has been overridden. Return it.
            if (brush != defaultBrushValue)
            {
                // A value different from the property default counts as a user override, so an
                // override equal to the default is treated as the theme colour.
                return brush;
            }

            // Otherwise it is non-overridden. Get the value from the current theme.
            return await GetNonOverriddenBrushAsync(model, brushKey, host);
        }

        /// <summary>
        /// Gets the default value for the brush property.
        /// </summary>
        /// <param name="brushProperty">The brush property.</param>
        /// <param name="model">The selected model.</param>
        /// <returns>The default value of the given <paramref name="brushProperty"/>.</returns>
        private static SMBrush GetDefaultValueForBrushProperty(PropertySymbol brushProperty, VisualModel model)
        {
            return (SMBrush)brushProperty.GetDefaultValue(model);
        }

        /// <summary>
        /// Gets the theme color for the brush key, if it is not overridden.
        /// </summary>
        /// <param name="model">The selected model.</param>
        /// <param name="brushKey">The brush key.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The brush at the given <paramref name="brushKey"/>.</returns>
        private static async Task<SMBrush> GetNonOverriddenBrushAsync(VisualModel model, string brushKey, ICompositionHost host)
        {
            // Non-overridden brushes come from the theme
            var selfOrFirstAncestorWithNonDefaultTheme = GetSelfOrFirstAncestorWithNonDefaultTheme(model) ?? model;
            // Falls back to the model itself when no ancestor has a non-default design; if it is
            // not IControlDesignable the default theme is used.
            var designableModel = selfOrFirstAncestorWithNonDefaultTheme as IControlDesignable;
            var controlDesignInfo = designableModel?.ControlDesignInfo;
            if (controlDesignInfo != null)
            {
                var colorTable = ControlColorTable.GetControlThemeColorTableForControlDesign(host, controlDesignInfo.ControlDesignName);
                if (colorTable != null)
                {
                    // Any null along this chain (no design info, color table, theme set or
                    // matching brush) drops through to the default theme.
                    var themeSet = await colorTable.GetThemeSetOrDefaultAsync(host, controlDesignInfo.ControlDesignName, controlDesignInfo.ThemeVariationName);
                    if (themeSet != null)
                    {
                        var brush = GetBrushFromThemeSet(themeSet, brushKey);
                        if (brush != null)
                        {
                            return brush.Value;
                        }
                    }
                }
            }

            // Throws if the default theme set has no brush for this key.
            return GetBrushFromDefaultTheme(brushKey);
        }

        /// <summary>
        /// Find the first ancestor of the model, including itself, that has a non-default ThemeSet to use in obtaining the theme color.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The first ancestor with a non-default ThemeSet.</returns>
        private static Element GetSelfOrFirstAncestorWithNonDefaultTheme(Element model)
        {
            // Walks up through Owner while the element is a UIModel, so the search stops at the
            // first non-UI owner or a null owner.
            while (model is UIModel)
            {
                var designableModel = model as IControlDesignable;
                var controlDesignInfo = designableModel?.ControlDesignInfo;
                if (controlDesignInfo != null && !ControlColorTable.IsDefaultControlDesign(controlDesignInfo))
                {
                    return model;
                }

                model = model.Owner;
            }

            return null;
        }

        /// <summary>
        /// Gets the theme brush from the theme set for the given brush key.
        /// </summary>
        /// <param name="themeSet">The theme set.</param>
        /// <param name="brushKey">The brush key.</param>
        /// <returns>The theme brush from the given <paramref name="themeSet"/> that corresponds to the given <paramref name="brushKey"/>.</returns>
        private static ThemeBrush GetBrushFromThemeSet(ThemeSet themeSet, string brushKey)
        {
            // Only the first brush name mapped to the key is matched; an empty name list throws.
            return themeSet.ThemeBrushes.FirstOrDefault(tb => tb.PropertyName == ThemeColorOverrideHelper.GetBrushNamesForBrushKey(brushKey).First());
        }

        /// <summary>
        /// Gets the (non-overridden) brush from the given brush key.
        /// </summary>
        /// <param name="brushKey">The brush key.</param>
        /// <returns>The brush of the default theme that corresponds to the given <paramref name="brushKey"/>.</returns>
        private static SMBrush GetBrushFromDefaultTheme(string brushKey)
        {
            return GetBrushFromThemeSet(ControlColorTable.GetDefaultThemeSet(), brushKey).Value;
        }
    }
}
