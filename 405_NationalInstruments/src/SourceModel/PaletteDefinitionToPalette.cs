using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Converts a <see cref="PaletteDefinition"/> model into an <see cref="Palette"/> viewmodel.  This class handles both full conversion and merging.
	/// </summary>
	public class PaletteDefinitionToPalette : ElementViewModel
	{
		/// <summary>
		/// Maps model items to the view items made from them, so that later conversions update the
		/// same elements instead of making new ones.
		/// </summary>
		private readonly Dictionary<PaletteContent, PaletteElement> _paletteItemMap = new Dictionary<PaletteContent, PaletteElement>();
		private Palette _palette;

		/// <summary>
		/// Initializes the conversion service.
		/// </summary>
		/// <param name="definition">The source palette definition.</param>
		/// <param name="palette">The viewmodel palette into which we will convert.</param>
		/// <param name="paletteDefinitionService">The palette definition service with which we're registered.</param>
		/// <param name="forSave">Sets <see cref="ForSave"/> before converting <see cref="Icon"/>.</param>
		public void Init(PaletteDefinition definition, Palette palette, PaletteDefinitionService paletteDefinitionService, bool forSave)
		{
			// Keeps the definition as this viewmodel's model. Init must run before ConvertAsync,
			// because ConvertAsync uses both Model and _palette.
			AddElement(definition);
			ForSave = forSave;
			// Listens for all property changes on the service. HandlePropertyChanged reconverts
			// when the Palette property changes.
			PropertyChangedEventManager.AddListener(paletteDefinitionService, this, string.Empty);
			_palette = palette;
		}

		/// <summary>
		/// Whether or not the element and all it's properties will be saved.  This is used when creating Icon.
		/// </summary>
		public bool ForSave { get; set; }

		/// <summary>
		/// Gets the source model.
		/// </summary>
		public PaletteDefinition Model => (PaletteDefinition)base.Model;

		/// <summary>
		/// Performs the conversion and optionally adds the elements to the target palette.
		/// </summary>
		/// <param name="add">Add the elements to the target palette.</param>
		/// <returns>A task which returns all converted elements.</returns>
		public async Task<IEnumerable<PaletteElement>> ConvertAsync(bool add)
		{
			// Cleanup is captured before conversion, so the first conversion, which starts from an
			// empty map, skips pruning.
			var cleanup = _paletteItemMap.Any();
			await LoadDependenciesAsync();
			var result = await ConvertPaletteItemsAsync(Model.RootItems);
			if (add)
			{
				foreach (var item in result)
				{
					_palette.TopElement.AddElement(item);
				}
			}
			if (cleanup)
			{
				// Iterates over a snapshot because entries are removed from the map inside the
				// loop.
				foreach (var pair in _paletteItemMap.ToArray())
				{
					var source = pair.Key;
					var target = pair.Value;
					if (source.State != ElementState.Attached)
					{
						// External items are shared with the palette, not owned here, so they are
						// only dropped from the map and never removed from the palette.
						if (!source.IsExternal)
						{
							target.Parent?.RemoveElement(target, false);
						}
						_paletteItemMap.Remove(source);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Load the dependencies required to convert a Palette Definition.
		/// </summary>
		private async Task LoadDependenciesAsync()
		{
			await Model.WaitForDependencyInitializationAsync();
		}

		private async Task<IEnumerable<PaletteElement>> ConvertPaletteItemsAsync(IEnumerable<PaletteContent> sourceModelItems)
		{
			var result = new List<PaletteElement>();
			// Held across awaits, so model reads stay consistent while nested categories are
			// converted recursively.
			using (Element.AcquireModelReadLock())
			{
				foreach (var sourceModelItem in sourceModelItems)
				{
					var item = await AddItemAsync(sourceModelItem);
					// Items whose copy failed, such as a leaf with no merge script, are left out
					// of the result.
					if (item is not null)
					{
						result.Add(item);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Gets the <see cref="MergeScriptData"/> that matches the <paramref name="filter"/>
		/// </summary>
		/// <param name="mergeScriptServices">The <see cref="IProvideMergeScriptData"/> services registered on the selected method call target.</param>
		/// <param name="filter">The <see cref="MergeScriptFilter"/> used in selecting the merge script.</param>
		/// <returns>Task which contains the <see cref="MergeScriptData"/> which contain the merge script data.</returns>
		private async Task<MergeScriptData?> GetMergeScriptDataForFilterAsync(IEnumerable<IProvideMergeScriptData> mergeScriptServices, MergeScriptFilter filter)
		{
			IEnumerable<MergeScriptData> serviceMergeScriptDataList = null;

			// Select the first valid collection of mergescripts and use it.
			foreach (IProvideMergeScriptData service in mergeScriptServices)
			{
				// Stops at the first service that yields any scripts. If none does, the last
				// service's empty result gives null.
				serviceMergeScriptDataList = await service.GetFilteredMergeScriptsAsync(filter);
				if (serviceMergeScriptDataList.Any())
				{
					break;
				}
			}
			return serviceMergeScriptDataList?.FirstOrDefault();
		}

		/// <summary>
		/// Copies source model properties into a PaletteElement item.
		/// </summary>
		///
		/// <remarks>
		/// Derived class overrides should always call this base implemenation after they're done copying their
		/// specific properties
		/// </remarks>
		///
		/// <param name="sourceModelItem">The model item.</param>
		/// <param name="item">The view model item.</param>
		/// <returns>Task containing the copied PaletteElement</returns>
		protected virtual async Task<PaletteElement> CopyPropertiesAsync(PaletteContent sourceModelItem, PaletteElement item)
		{
			var sourceCategory = sourceModelItem as PaletteContentCategory;
			var sourceLeaf = sourceModelItem as PaletteContentLeaf;

			// Set the UniqueId to the definition model's UniqueId. In a publish scenario
			// we used to generate a new one each time which resulted in a new palette element being added
			// for each publish. It should be safe to use the same for both scenarios.
			if (!string.IsNullOrEmpty(sourceModelItem.UniqueId))
			{
				// A stable id lets repeated conversions match the same palette element instead of
				// adding another one.
				item.UniqueId = sourceModelItem.UniqueId;
			}

			// If no UniqueId was provided orin the model, attempt to create one from the method call target: Will only be used if we're parsing a user created palette!
			if (string.IsNullOrEmpty(item.UniqueId) && sourceLeaf is not null && !sourceLeaf.MethodTarget.IsEmpty)
			{
				item.UniqueId = ModesHelpers.GetUniqueIdFromQualifiedName(sourceLeaf.MethodTarget);
			}

			// Last resort: a random id, so an item with nothing to key on gets a new id on every
			// conversion.
			if (string.IsNullOrEmpty(item.UniqueId))
			{
				// Set a Guid as an unique Id
				item.UniqueId = Guid.NewGuid().ToString();
			}

			var titleTip = sourceModelItem.InfoTipTitle;
			if (!string.IsNullOrEmpty(titleTip))
			{
				item.Display = titleTip;
			}
			else
			{
				item.Display = sourceModelItem.Display;
			}
			// ShortName always takes the raw Display, even when Display was replaced by the info
			// tip title.
			item.ShortName = sourceModelItem.Display;

			// If no item.ShortName was provided, attempt to retrieve the method call name. Will only be used if we're parsing a user created palette!
			if (string.IsNullOrEmpty(item.ShortName) && sourceLeaf is not null)
			{
				var fileName = sourceLeaf.MethodTarget.Last;
				item.ShortName = StringUtilities.GetFileNameWithoutExtension(fileName);
			}

			var icon = CreateIcon(sourceModelItem);
			if (icon is not null)
			{
				if (ForSave)
				{
					// Saving needs the serializable dictionary form; live display keeps the render
					// data.
					item.Image = icon.ToDictionary();
				}
				else
				{
					item.Icon = icon;
				}
			}

			item.InfoTip = UserCreatedDocumentation.GetDocumentationForHelpType(sourceModelItem, ContextualHelp.HelpTypes.InfoTip);
			item.HelpLink = sourceModelItem.MoreHelpLink;
			// Synonyms are cleared before adding, so re-merging into an existing element does not
			// pile them up.
			item.ClearSynonyms();
			item.AddSynonyms(sourceModelItem.SynonymsList);
			item.Weight = sourceModelItem.Weight;
			item.DefaultPaletteViewStyleForDocked = sourceModelItem.DefaultPaletteViewStyleForDocked;
			item.DefaultPaletteViewStyleForContext = sourceModelItem.DefaultPaletteViewStyleForContext;

			if (sourceLeaf is not null)
			{
				// A leaf without a target cannot get a merge script. The model's error state is
				// refreshed and null tells AddItemAsync to forget the item.
				if (sourceLeaf.SelectedMethodCallTarget is null)
				{
					sourceLeaf.UpdateErrorState();
					return null;
				}
				var paletteDef = (PaletteDefinition)sourceLeaf.Definition;
				var paletteName = paletteDef.PaletteBaseName;
				var mscomps = sourceLeaf.SelectedMethodCallTarget.QualifiedTarget.QueryService<IProvideMergeScriptData>();

				var filter = new MergeScriptFilter(paletteName, sourceLeaf.ClipboardDataFormat, true);
				// First tries the filtered lookup, then any script whose PaletteIdentifier matches
				// this palette's base name.
				var mergeScriptData = await GetMergeScriptDataForFilterAsync(mscomps, filter) ??
					mscomps.SelectMany(service => service.MergeScriptData).FirstOrDefault((data) => data.PaletteIdentifier == paletteName);

				if (mergeScriptData is null)
				{
					var qualTarget = sourceLeaf.SelectedMethodCallTarget.QualifiedTarget;
					Log.ReportErrorInternal(2551502670u, FormattableString.Invariant($"Failed to convert PaletteContent to PaletteElement. No mergescript found: {EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(qualTarget)}"));
					return null;
				}
				item.Target = mergeScriptData.MergeText;

				if (string.IsNullOrEmpty(item.Display))
				{
					item.Display = StringUtilities.GetFileNameWithoutExtension(sourceLeaf.MethodTarget.Last);
				}

				// Display falls back from the title or display name to the target file name and
				// then to the id, so it is never empty for a leaf.
				if (string.IsNullOrEmpty(item.Display))
				{
					item.Display = item.UniqueId;
				}

				if (string.IsNullOrEmpty(item.HelpLink) && sourceLeaf.SelectedMethodCallTarget is FunctionSignatureCacheService methodCallTarget)
				{
					item.HelpLink = methodCallTarget.MoreHelpLink;
				}
			}

			if (sourceCategory is not null)
			{
				// Children are converted recursively under the read lock the caller already holds.
				var items = await ConvertPaletteItemsAsync(sourceCategory.ChildPaletteItems);
				((PaletteElementCategory)item).AddElements(items);
				if (sourceCategory.Owner is PaletteDefinition)
				{
					//CAR 740562 Fallback
					((PaletteElementCategory)item).Collapsible = false;
				}
			}
			return item;
		}

		/// <summary>
		/// Adds or updates an item.
		/// </summary>
		/// <param name="sourceModelItem">The model item.</param>
		/// <returns>A task which contains the view model item which was just updated.</returns>
		protected async Task<PaletteElement> AddItemAsync(PaletteContent sourceModelItem)
		{
			// Items seen before reuse their mapped element, so repeated conversions update
			// elements in place.
			if (!_paletteItemMap.TryGetValue(sourceModelItem, out var item))
			{
				if (sourceModelItem.IsExternal)
				{
					// External items may already be in the palette under their UniqueId, so that
					// element is reused instead of a duplicate being created.
					item = _palette.GetPaletteElement(sourceModelItem.UniqueId);
				}
				if (item is null)
				{
					item = CreateItem(sourceModelItem);
					Log.AssertIsNotNull(4104803391u, item, "Should always be able to create a new item");
				}
				_paletteItemMap[sourceModelItem] = item;
			}
			else
			{
				// Bug 957444 - In the publish scenario, our palette service will always discard new elements and keep the old ones,
				// causing unattached palette elements to be added to the palette. We work around this by trying to find an attached element.
				if (item.Palette is null)
				{
					var attachedItem = _palette.GetPaletteElement(item.UniqueId);
					if (attachedItem is not null)
					{
						item = attachedItem;
					}
				}
			}
			var newItem = await CopyPropertiesAsync(sourceModelItem, item);
			// Removing the entry lets a later conversion retry from scratch instead of reusing a
			// half-filled element.
			if (newItem is null)
			{
				// Our copy might fail. In this case we don't want to keep the original in case this palette service
				// has been canceled and we're trying again later.
				_paletteItemMap.Remove(sourceModelItem);
			}
			return newItem;
		}

		/// <summary>
		/// Creates a new palette item from the specified model item.
		/// </summary>
		/// <param name="sourceModelItem">The model item.</param>
		/// <returns>A view model item.</returns>
		/// <remarks>
		/// Converters for derived palette types should override this method and create a new derived
		/// palette element.
		/// </remarks>
		protected virtual PaletteElement CreateItem(PaletteContent sourceModelItem)
		{
			var sourceCategory = sourceModelItem as PaletteContentCategory;
			var sourceLeaf = sourceModelItem as PaletteContentLeaf;
			//special case: if this model item is a category, make it a category
			if (sourceCategory is not null)
			{
				return new PaletteElementCategory();
			}
			//if it's a leaf, create a leaf for it
			else if (sourceLeaf is not null)
			{
				return new PaletteElementLeaf();
			}
			// Content that is neither a category nor a leaf gives null, which AddItemAsync asserts
			// against.
			return null;
		}

		/// <summary>
		/// Whether <see cref="CopyPropertiesAsync"/> will search the method-call-target for it's icon
		/// if one is not provided on the palette item.
		/// </summary>
		protected virtual bool FallbackToMethodCallTargetIcon => true;

		private RenderDataCollection? CreateIcon(PaletteContent content)
		{
			var result = new RenderDataCollection();

			// Construct a nine-grid with all of the nine-grid-centric settings
			// first.
			var nineGrid = new NineGridData
			{
				Stretch = Stretch.Uniform,
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch
			};

			// The convertor should convert the model into a display-agnostic
			// format (ie not PlatformImage) for renderless conversion.
			if (content.Icon is not null)
			{
				// Convert the iconBuilder into either a 9-grid or a drawing.
				// Our current rule is that if we're saving an element,
				// we need the 9-grid for backwards compatibility. But if
				// we're just generating data for palette-view-references,
				// we can get back some of the vector data -- retaining
				// greater fidelity.
				if (ForSave)
				{
					// Saving returns the nine-grid straight away, sized to the icon's own width
					// and height, and skips the render-data wrapper.
					return NineGridConversionHelper.ToNineGrid(content.Icon, new SMRect(0, 0, content.Icon.Width, content.Icon.Height), false);
				}
				nineGrid.ImageSource = PlatformImage.CreateFromDrawing(IconDrawingHelpers.ToDrawingGroup(content.Icon));
			}
			else if (FallbackToMethodCallTargetIcon)
			{
				if (content is PaletteContentLeaf leaf)
				{
					var methodCallTarget = leaf.SelectedMethodCallTarget;
					if (methodCallTarget is not null)
					{
						if (ForSave)
						{
							ModelIcon model = methodCallTarget.IconModel.Model;
							return NineGridConversionHelper.ToNineGrid(model, new SMRect(0, 0, model.Width, model.Height), false);
						}
						nineGrid.ImageSource = methodCallTarget.GetIcon(ViewElementTemplate.List);
					}
				}
			}
			// Returns null rather than an empty collection, so callers leave the item's existing
			// image untouched.
			if (nineGrid.ImageSource is null)
			{
				return null;
			}
			result.Add(nineGrid);
			return result;
		}

		/// <inheritdoc/>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			base.HandlePropertyChanged(sender, args);
			if (args.PropertyName == nameof(PaletteDefinitionService.Palette))
			{
				// Fire-and-forget: each Palette change starts a full reconversion that adds to the
				// palette, and these may overlap.
				ConvertAsync(true).IgnoreAwait();
			}
		}
	}
}
