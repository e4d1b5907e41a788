using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides helper methods to <see cref="ContextPaletteContentProvider"/>
    /// like <see cref="GetContextPaletteElementsAsync(ElementViewModel, ValriTor, string)"/>.
    /// </summary>
    public static class ContextPaletteContentProviderHelper
    {
        /// <summary>
        /// Provides a list of <see cref="ContextPaletteItemViewModel"/> contributed by implementors of <see cref="IContextPaletteItemsProvider"/>.
        /// </summary>
        /// <param name="connectedObject">An element that has a connection to the current wire.</param>
        /// <param name="dataType">The <see cref="NationalInstruments.DataTypes.ValriTor"/> of the wire being extended.</param>
        /// <param name="isPaletteElementsLoading">True if context palette elements are yet to be created.</param>
        /// <returns>A list of <see cref="ContextPaletteItemViewModel"/> if available, otherwise empty list.</returns>
        public static IEnumerable<IPaletteItemViewModel> GetContextPaletteElementsIfAlreadyLoaded(ElementViewModel connectedObject, ValriTor dataType, out bool isPaletteElementsLoading)
        {
            // Reads the identifier from the element's resources; a missing or non-string resource
            // gives null, which the overload treats as "use the whole edit control".
            var mocName = connectedObject.TryFindResource(MocResourceNames.MocIdentifier) as string;
            return GetContextPaletteElementsIfAlreadyLoaded(connectedObject, dataType, mocName, out isPaletteElementsLoading);
        }

        internal static IEnumerable<IPaletteItemViewModel> GetContextPaletteElementsIfAlreadyLoaded(ElementViewModel connectedObject, ValriTor dataType, string? mocName, out bool isPaletteElementsLoading)
        {
            // Stays empty while the task is still running, so callers get no items rather than
            // blocking the UI thread on the task.
            IEnumerable<IPaletteItemViewModel>? paletteItems = Enumerable.Empty<IPaletteItemViewModel>();
            var contextPaletteItemsProvidersTask = GetContextPaletteElementsAsync(connectedObject, dataType, mocName);

            // A completed task can be read through Result without waiting. This happens when every
            // provider finished synchronously.
            if (contextPaletteItemsProvidersTask.IsCompleted)
            {
                isPaletteElementsLoading = false;
                paletteItems = contextPaletteItemsProvidersTask.Result;
            }
            else
            {
                // Tells the caller to come back later. The running task is handed to IgnoreAwait
                // and is not observed here again.
                isPaletteElementsLoading = true;
                contextPaletteItemsProvidersTask.IgnoreAwait(nameof(GetContextPaletteElementsIfAlreadyLoaded));
            }

            return paletteItems;
        }

		/// <summary>
		/// Provides a list of <see cref="ContextPaletteItemViewModel"/> contributed by implementors of <see cref="IContextPaletteItemsProvider"/>.
		/// </summary>
		/// <param name="connectedObject">An element that has a connection to the current wire.</param>
		/// <param name="dataType">The <see cref="NationalInstruments.DataTypes.ValriTor"/> of the wire being extended.</param>
		/// <returns>A list of <see cref="ContextPaletteItemViewModel"/> contributed by available <see cref="IContextPaletteItemsProvider"/>.</returns>
		public static Task<IEnumerable<IPaletteItemViewModel>> GetContextPaletteElementsAsync(ElementViewModel connectedObject, ValriTor dataType)
        {
            var mocName = connectedObject.TryFindResource(MocResourceNames.MocIdentifier) as string;
            return GetContextPaletteElementsAsync(connectedObject, dataType, mocName);
        }

        internal static async Task<IEnumerable<IPaletteItemViewModel>> GetContextPaletteElementsAsync(ElementViewModel connectedObject, ValriTor dataType, string? mocName)
		{
			// A null element yields an empty list rather than a failure. The public overload has
			// already dereferenced it to read the resource, though.
			if (connectedObject == null)
			{
				return Enumerable.Empty<IPaletteItemViewModel>();
			}
			var contextPaletteItemProviders = connectedObject.QueryTypeService<IContextPaletteItemsProvider>(dataType);
			var documentEditControl = connectedObject.DocumentEditor;
			var editingRoot = GetEditingRoot(connectedObject.EditControl, mocName);
			// Keywords come from the matching editing root's envoy when it has one, and otherwise
			// from the document's envoy.
			var bindingKeywords = editingRoot?.AssociatedEnvoy is not null ? editingRoot.AssociatedEnvoy.GetPaletteBindingKeywords() : documentEditControl.Document.Envoy.GetPaletteBindingKeywords();
			var paletteController = documentEditControl.Host.GetSharedExportedValue<PaletteController>();
			var palette = paletteController.GetPalette(documentEditControl.Document.Envoy, documentEditControl.ViewModel.PaletteIdentifier, bindingKeywords);
			var rootElements = new List<PaletteElement>();
			foreach (var contextPaletteItemProvider in contextPaletteItemProviders)
			{
				var paletteElements = await contextPaletteItemProvider.GetPaletteElementsAsync(palette);
				// Providers may return null entries; these are dropped before view models are
				// made.
				rootElements.AddRange(paletteElements.Where(e => e is not null));
			}
			// This pin itself might contribute palette elements to the context palette.
			var contextPinPaletteItem = ContextPaletteHelper.GetNodeParentFromPalette(connectedObject);
			// The pin's own item goes first, so after de-duplication it wins over a provider item
			// with the same ElementId.
			var pinPaletteItemsEnumerable = contextPinPaletteItem == null ? Enumerable.Empty<IPaletteItemViewModel>() : new IPaletteItemViewModel[] { contextPinPaletteItem };
			var renderingContext = GetRenderingContextViewModel(connectedObject.EditControl, mocName);
			var paletteItems = pinPaletteItemsEnumerable.Concat(rootElements.Select(i => CreateContextPaletteItemViewModel(i, renderingContext, connectedObject))).Where(item => item != null);
			// A non-encapsulated typedef also offers the items of its underlying type. The call
			// recurses once per typedef layer, and items from the outer type come first.
			if (dataType.IsTypedef() && !dataType.IsEncapsulated())
			{
				var newPaletteItems = await GetContextPaletteElementsAsync(connectedObject, dataType.GetUnderlyingType(), mocName);
				paletteItems = paletteItems.Concat(newPaletteItems);
			}
			// Items from the recursive call are filtered again here. Duplicates across typedef
			// layers keep only their first occurrence.
			return GetDistinctPaletteItems(paletteItems);
		}

        /// <summary>
        /// Keeps the first item for each ElementId and preserves order. The result is lazy, so it
        /// is re-evaluated each time it is enumerated.
        /// </summary>
        private static IEnumerable<IPaletteItemViewModel> GetDistinctPaletteItems(IEnumerable<IPaletteItemViewModel> paletteItems)
        {
            var elementIds = new HashSet<string>();
            foreach (var paletteItem in paletteItems)
            {
                if (elementIds.Contains(paletteItem.ElementId) == false)
                {
                    yield return paletteItem;
                    elementIds.Add(paletteItem.ElementId);
                }
            }
        }

        /// <summary>
        /// With no identifier, the edit control itself is the rendering context.
        /// </summary>
        private static IViewModel GetRenderingContextViewModel(DesignerEditControlViewModel? designerEditControlViewModel, string? mocName)
        {
            if (string.IsNullOrEmpty(mocName))
            {
                return designerEditControlViewModel;
            }

            var editingRoot = GetEditingRoot(designerEditControlViewModel, mocName);

            // Falls back to the edit control when the matching root has no rendering view model.
            // If no root matches at all, editingRoot is null here.
            return editingRoot?.RenderingViewModel ?? designerEditControlViewModel;
        }

        private static EditingRootContext GetEditingRoot(DesignerEditControlViewModel? designerEditControlViewModel, string? mocName)
        {
            return designerEditControlViewModel!.EditingRoots.FirstOrDefault(e =>
            {
                var mocIdentifier = e.RenderingViewModel.TryFindResource(MocResourceNames.MocIdentifier) as string;

                // Roots without an identifier never match, so an empty mocName matches nothing.
                return !string.IsNullOrEmpty(mocIdentifier) && mocName == mocIdentifier;
            });
        }

        private static ContextPaletteItemViewModel CreateContextPaletteItemViewModel(PaletteElement paletteElement, IViewModel renderingContext, ElementViewModel connectedObject)
        {
            var designer = connectedObject.DocumentEditor.Designer.ViewModel;
            return ContextPaletteItemViewModel.CreateContextPaletteItemViewModel(paletteElement, renderingContext, designer);
        }

        /// <summary>
        /// Creates a new element from context palette.
        /// </summary>
        /// <param name="viewModel"><see cref="IPaletteItemViewModel"/>.</param>
        /// <param name="terminalViewModel"><see cref="IElementViewModel"/>.</param>
        /// <param name="placementTool"><see cref="PlacementViewModel"/>.</param>
        /// <param name="position">Position to create merge script.</param>
        /// <returns>A task that completes when the element is placed and wired.</returns>
        public static Task CreateElementFromContextPaletteAsync(IPaletteItemViewModel viewModel, IElementViewModel terminalViewModel, PlacementViewModel? placementTool, UIPosition position)
        {
            // Without a placement tool nothing is placed, and an already completed task is
            // returned.
            if (placementTool != null)
            {
                var terminal = terminalViewModel.Element as WireableTerminal;

                var host = placementTool.Host;
                // We do the work in the CreateMergeScriptAndMergeResult parameter
                // so merges triggered from the placement tool (e.g. to insert a
                // diagram point on the selected wire) can run in parallel.
                var createMergeScriptAndMerge = new CreateMergeScriptAndMergeResult(null, result =>
                    {
                        // The terminal is resolved inside the callback. If the element is not a
                        // WireableTerminal or has no diagram, the callback returns null and no
                        // merge happens.
                        var diagram = terminal?.Diagram;
                        if (diagram != null)
                        {
                            // The palette item's Target is parsed as a merge script and merged
                            // into the terminal's diagram. The parsed elements are then returned
                            // so the tool can wire them.
                            var resolver = new MergeScriptResolver(MergeScript.FromString(viewModel.Target, host), host);
                            resolver.Merge(diagram);

                            return resolver.ParsedElements.Select(x => x.Element);
                        }
                        return null;
                    });
                // The new element is wired to the dragged-out terminal.
                return placementTool.PlaceAndWireAsync(createMergeScriptAndMerge, terminal, true, position);
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
