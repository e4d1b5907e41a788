/*
 * Supplies palette content for type definitions in the modes editor, diagram and panel palettes.
 * GetPaletteContent picks elements by the palette key's base name, and both the process-backed
 * service and the envoy-backed service delegate to it. Each category registers its unique id with
 * the type's GTypeDefinitionPaletteItemsProvider when it is built or its exports change, and
 * removes it when the envoy detaches, so the provider can hand those categories to context
 * palettes. Categories clear and repopulate their children on resolve, rename or control
 * definition changes. The properties category builds one leaf per shown member property by
 * creating a property node and turning it into a merge script.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.SystemModel;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using TypeDefinitionMemberProperty = NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberProperty;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// Provides palette elements for a type definition.
   /// </summary>
   internal static class GTypeDefinitionPalette
   {
      #region Image property

      /// <summary>
      /// Picks the class icon when the envoy's cached signature type is a user-defined class, and
      /// the type definition icon for every other type.
      /// </summary>
      internal static String GetGTypeImagePath(Envoy envoy)
      {
         if (envoy.GetTypeFromSignatureCache().IsUserDefinedClass())
            return ClassImagePath;
         return TypeDefinitionImagePath;
      }

      internal static string ClassImagePath
      {
         get
         {
            // Resource string naming an icon inside the MocCommon resource assembly; it is built
            // again on each get.
            return ResourceHelpers.MakeResourceString(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Class_40x40.xml");
         }
      }

      internal static string TypeDefinitionImagePath
      {
         get
         {
            return ResourceHelpers.MakeResourceString(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/TypeDefinition_40x40.xml");
         }
      }

      #endregion

      /// <summary>
      /// Joins the kind's enum name and the envoy identifier, so one envoy gets a distinct id per
      /// element kind; for example kind PropertiesCategory and an identifier string of "A1" give
      /// "PropertiesCategory_A1".
      /// </summary>
      internal static string GetUniqueId(this GTypeDefinitionPaletteElementKind paletteElementKind, Envoy envoy)
      {
         return paletteElementKind + @"_" + envoy.Identifier.IdToString();
      }

      /// <summary>
      /// Returns an empty sequence when the envoy is null or not in a valid state. The three
      /// base-name tests are independent, but a key has one base name, so at most one element is
      /// added per call.
      /// </summary>
      internal static IEnumerable<PaletteElement> GetPaletteContent(Envoy envoy, PaletteKey paletteKey)
      {
         var paletteElements = new List<PaletteElement>();
         if (envoy != null && envoy.IsValidState())
         {
            if (paletteKey.BaseName == "ModesPaletteEditor")
            {
               // Both category kinds use the GTypePaletteCategory kind, so the modes and diagram
               // categories of one envoy share an id; they never come from the same call because
               // their base names differ.
               var modesPaletteCategory = new GTypeDefinitionModesPaletteCategory(envoy, paletteKey, GetUniqueId(GTypeDefinitionPaletteElementKind.GTypePaletteCategory, envoy));
               paletteElements.Add(modesPaletteCategory);
            }

            if (paletteKey.BaseName == "Diagram")
            {
               var vIDiagramPaletteCategory = new GTypeDefinitionVIDiagramPaletteCategory(envoy, GetUniqueId(GTypeDefinitionPaletteElementKind.GTypePaletteCategory, envoy));
               paletteElements.Add(vIDiagramPaletteCategory);
            }

            if (paletteKey.BaseName == "Panel")
            {
               // The binding keywords of the key narrow which panel merge script is chosen; when
               // none matches, no panel leaf is offered.
               var panelMergeScript = envoy.GetMergeScriptData(paletteKey.BaseName, paletteKey.BindingKeywords.Select(keyword => (BindingKeyword)keyword));
               if (panelMergeScript != null)
               {
                  // Display name is the envoy's file name without extension, and the weight 0.5
                  // sets its place among sibling elements.
                  var vIPanelCategory = new GTypeDefinitionVIPanelPaletteLeaf(
                     envoy,
                     LongPath.GetFileNameWithoutExtension(envoy.Name.Last),
                     GetGTypeImagePath(envoy),
                     panelMergeScript,
                     GetUniqueId(GTypeDefinitionPaletteElementKind.FrontPanelControlLeaf, envoy),
                     0.5);
                  paletteElements.Add(vIPanelCategory);
               }
            }
         }
         return paletteElements.AsEnumerable();
      }

      /// <summary>
      /// Gets the palette items provider extension for a given envoy.
      /// </summary>
      /// <param name="envoy">Envoy to get the palettes for.</param>
      /// <returns>The palette items provider extension or null if it can't be determined.</returns>
      internal static GTypeDefinitionPaletteItemsProvider GetContextPaletteItemsProvider(Envoy envoy)
      {
         // Both conditions must hold: the host must export the stock diagram resources and the
         // envoy must reference a GTypeDefinition; otherwise null is returned and callers skip id
         // bookkeeping through the null-conditional calls.
         if (envoy.Host.GetSharedExportedValue<StockDiagramUIResources>() is StockDiagramUIResources stockDiagramResources &&
            envoy.ReferenceDefinition is GTypeDefinition vIDefinition)
         {
            var viType = vIDefinition.CreateType();
            // Queries the context palette providers registered for the created type and keeps the
            // first one of this provider class, or null if there is none.
            return stockDiagramResources.QueryTypeService<IContextPaletteItemsProvider>(null, viType).OfType<GTypeDefinitionPaletteItemsProvider>().FirstOrDefault();
         }
         return null;
      }
   }

   /// <summary>
   /// Base for the modes and diagram categories of a type; subclasses fill children in
   /// PopulateItemsAsync, while this class keeps the display name, dependency and provider
   /// registration in step with the envoy.
   /// </summary>
   [DebuggerDisplay("GTypeDefinitionPaletteCategory: {Display} - {ElementId}")]
   internal abstract class GTypeDefinitionPaletteCategory : PaletteElementCategory, IQualifiedSource, IDependencyTargetExportChanged
   {
      #region Public Constructors

      /// <summary>
      /// Display name and icon are derived from the envoy before the base constructor runs, which
      /// is why they come from static helpers.
      /// </summary>
      public GTypeDefinitionPaletteCategory(Envoy gtypeEnvoy, PaletteKey paletteKey, string uniqueId) :
         base(CreateDisplayName(gtypeEnvoy), GTypeDefinitionPalette.GetGTypeImagePath(gtypeEnvoy), uniqueId, 0.5)
      {
         this.Envoy = gtypeEnvoy;
         // Subscribing here lets HandleEnvoyDetaching undo every registration made in this
         // constructor.
         this.Envoy.Detaching += HandleEnvoyDetaching;
         this.PaletteKey = paletteKey;

         DefaultPaletteViewStyleForDocked = PaletteViewStyle.ShowInCategorizedView;
         DefaultPaletteViewStyleForContext = PaletteViewStyle.ShowInCategorizedView;
         // Depends on the envoy's relative name extended with "ControlDefinition", so export
         // changes for that target reach OnExportsChangedAsync.
         var dependency = new TypeDefinitionDependency(this, Envoy.MakeRelativeDependencyName().Add("ControlDefinition"));
         // Reading Dependencies creates the collection on first use through
         // _setDependencyCollection.
         this.Dependencies.Add(this, dependency);

         // Records this category's id so the provider can later look it up in a palette; it is
         // skipped when no provider is found.
         GTypeDefinitionPalette.GetContextPaletteItemsProvider(this.Envoy)?.AddPaletteUniqueId(this.UniqueId);
      }

      #endregion Public Constructors

      #region Public Properties

      /// <summary>
      /// Settable; the constructor stores the key the category was created for.
      /// </summary>
      public PaletteKey PaletteKey
      {
         get;
         set;
      }

      /// <summary>
      /// The type definition envoy whose palette this category shows.
      /// </summary>
      protected Envoy Envoy { get; }

      #endregion Public Properties

      #region Public Override Properties

      /// <summary>
      /// Always false, so the category is shown expanded and cannot be collapsed.
      /// </summary>
      public override Boolean Collapsible
      {
         get
         {
            return false;
         }
      }

      #endregion

      #region Private static functions

      private static String CreateDisplayName(Envoy gtypeEnvoy)
      {
         return LongPath.GetFileNameWithoutExtension(gtypeEnvoy.Name.Last);
      }

      #endregion

      #region Private functions

      /// <summary>
      /// Undoes the constructor in reverse: unsubscribes, drops dependencies, unregisters the id
      /// and detaches this element from its parent palette element.
      /// </summary>
      private void HandleEnvoyDetaching(Object sender, EventArgs e)
      {
         this.Envoy.Detaching -= HandleEnvoyDetaching;
         this.Dependencies.Clear(this);

         GTypeDefinitionPalette.GetContextPaletteItemsProvider(this.Envoy)?.RemovePaletteUniqueId(this.UniqueId);

         base.Parent?.RemoveElement(this);
      }

      #endregion

      #region IQualifiedSource Members

      public IQualifiedScope ParentScope
      {
         get
         {
            // Null when there is no envoy; otherwise the envoy's own parent scope.
            return Envoy?.ParentScope;
         }
      }

      /// <summary>
      /// The dependency collection of the source element
      /// </summary>
      public DependencyCollection Dependencies
      {
         get
         {
            // DependencyCollection.Create hands the new collection back through the static setter,
            // which writes _dependencies; the field is read right after that call.
            if (_dependencies == null)
            {
               DependencyCollection.Create(this, _setDependencyCollection);
            }
            return _dependencies;
         }
      }

      #endregion

      #region IDependencyTargetExportChanged Members

      /// <summary>
      /// Order matters: unrooted envoys are ignored, an unresolve only empties the category, and
      /// deferred handling ends the call before any re-registration or rebuild.
      /// </summary>
      public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
      {
         if (!envoy.Rooted)
            return AsyncHelpers.CompletedTask;

         if (data.IsForUnresolve)
         {
            base.ClearElements();
            return AsyncHelpers.CompletedTask;
         }
         if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
         {
            return AsyncHelpers.CompletedTask;
         }

         // Registers the id again, because a detach may have removed it; the provider holds ids in
         // a set, so repeats add nothing.
         GTypeDefinitionPalette.GetContextPaletteItemsProvider(this.Envoy)?.AddPaletteUniqueId(this.UniqueId);

         // For resolve or rename the display name is refreshed and the children are rebuilt from
         // scratch; the returned task is the repopulation.
         if (data.IsForResolve || data.IsForRename)
         {
            // The name or location of the class can change.
            Display = CreateDisplayName(Envoy);
            // Rebuild the palette, because the data used to determine its content
            // might be out of date.
            base.ClearElements();

            return PopulateItemsAsync();
         }
         else
         {
            // If the control definition or control type changes, force a re-populate of the palette.
            if (envoy.ReferenceDefinition is GTypeControlDefinition)
            {
               // Only these two property changes on a control definition trigger a rebuild; any
               // other export change leaves the children as they are.
               if(data.HasChangedProperty(TypedControlDefinitionConstants.ControlDefinitionChangedPropertyName) ||
                  data.HasChangedProperty(TypedControlDefinitionConstants.ControlTypeChangedPropertyName))
               {
                  base.ClearElements();
                  return PopulateItemsAsync();
               }
            }
         }
         return AsyncHelpers.CompletedTask;
      }

      #endregion

      /// <summary>
      /// Adds the category's children; called after ClearElements, so implementations start from an
      /// empty category.
      /// </summary>
      protected abstract Task PopulateItemsAsync();

      private DependencyCollection _dependencies;

      /// <summary>
      /// Static so it is allocated once; it casts the source back to this class to set the private
      /// field.
      /// </summary>
      private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
        ((s, d) => ((GTypeDefinitionPaletteCategory) s)._dependencies = d);
   }

   /// <summary>
   /// Leaf whose drop content is the text of a merge script; the description passed to the base is
   /// empty.
   /// </summary>
   internal class GTypeDefinitionPaletteLeaf : PaletteElementLeaf
   {
      #region Public Constructors

      public GTypeDefinitionPaletteLeaf(string name, string image, MergeScriptData target, string uniqueId, double weight) :
         base(name, image, String.Empty, uniqueId, weight)
      {
         _mergeScriptData = target;
      }

      #endregion Public Constructors

      #region Public Override Properties

      public override String Target
      {
         get
         {
            // With no merge script data the leaf has an empty target, so dropping it inserts
            // nothing.
            if (_mergeScriptData != null)
            {
               return _mergeScriptData.MergeText;
            }
            return String.Empty;
         }
      }

      #endregion Public Override Properties

      #region Data members

      private MergeScriptData _mergeScriptData;

      #endregion Data members
   }

   /// <summary>
   /// Panel palette leaf of a type: drops the type's panel merge script; its element id is the type's component id.
   /// </summary>
   internal class GTypeDefinitionVIPanelPaletteLeaf : GTypeDefinitionPaletteLeaf
   {
      public GTypeDefinitionVIPanelPaletteLeaf(Envoy envoy, string name, string image, MergeScriptData target, string uniqueId, double weight) :
         base(name, image, target, uniqueId, weight)
      {
         // Overrides the element id given by the base with the component element id of the envoy,
         // so the leaf is found by that id.
         ElementId = ComponentItemPaletteElementLeaf.GetComponentElementId(envoy);
      }
   }

   /// <summary>
   /// Leaf that shows the icon of the envoy's method call target once that target is initialized,
   /// and redraws when the icon or the envoy's exports change.
   /// </summary>
   internal class GTypeDefinitionPaletteLeafWithDynamicImage : GTypeDefinitionPaletteLeaf, IDependencyTargetExportChanged, IModelObserver
   {
      #region Public Constructors

      public GTypeDefinitionPaletteLeafWithDynamicImage(Envoy envoy, MergeScriptData target, string uniqueId, double weight) :
         base(envoy.Name.Last, String.Empty, target, uniqueId, weight)
      {
         // Held weakly so the palette leaf does not keep the envoy alive; AssociatedEnvoy returns
         // null once the envoy is collected.
         _envoyWeakReference = new WeakReference<Envoy>(envoy);
         // Observing the envoy is what delivers ModelDetached, where the icon subscription is
         // released.
         envoy.AddObserver(this);
         // Must run after the weak reference is set, because it reads the envoy back through
         // AssociatedEnvoy.
         AddObserverToMethodCallTarget(envoy);
      }

      #endregion Public Constructors

      #region Public Override Functions

      public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
      {
         var envoy = AssociatedEnvoy;
         // Null envoy or no method call target service leaves methodCallTarget null and falls back
         // to the base image.
         var methodCallTarget = envoy?.QueryService<IMethodCallTarget>().FirstOrDefault();
         if (methodCallTarget is not null && methodCallTarget.Initialized)
         {
            return methodCallTarget.GetIcon(ViewElementTemplate.List);
         }
         return base.CreatePaletteImage(destination, host, renderSize);
      }
      #endregion Public Override Functions
      #region Private Functions

      private void AddObserverToMethodCallTarget(Envoy envoy)
      {
         // Skips subscription for a detached or detaching envoy, in which case _observedService
         // stays null.
         if (envoy is not null && !envoy.IsDetachedOrDetaching())
         {
            var methodCallTarget = AssociatedEnvoy?.QueryService<IMethodCallTarget>().FirstOrDefault();
            if (methodCallTarget is not null)
            {
               // Observes only the "Icon" property of the method call target.
               methodCallTarget.AddObserver(this, "Icon".ToEnumerable());
               // Save a strong reference to the methodCallTarget if we successfully subscribe to changes to the icon.
               _observedService = methodCallTarget;
            }
         }
      }
      #endregion Private Functions
      #region IModelObserver Members

      /// <summary>
      /// Required by IModelObserver; no model change on the envoy itself affects the leaf.
      /// </summary>
      public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         // no-op since we are listening to the MethodCallTarget
      }

      public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
      {
         // no-op since we are listening to the MethodCallTarget
      }

      public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
      {
         // no-op since we are listening to the MethodCallTarget
      }

      /// <summary>
      /// Releases the icon subscription and the strong reference; safe to call more than once
      /// because the field is nulled.
      /// </summary>
      public bool ModelDetached(Element modelElement)
      {
         // Clear out the strong reference to the service if we had subscribed to it.
         if(_observedService is not null)
         {
            _observedService.RemoveObserver(this);
            _observedService = null;
         }
         return true;
      }

      #endregion IModelObserver Members
      #region IDependencyTargetExportChanged Members

      /// <summary>
      /// Redraws the image only for rooted envoys; the returned task is already complete.
      /// </summary>
      public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
      {
         if (envoy.Rooted)
         {
            RefreshImage();
         }
         return AsyncHelpers.CompletedTask;
      }

      #endregion IDependencyTargetExportChanged Members

      #region Data Members

      private WeakReference<Envoy> _envoyWeakReference;
      private IMethodCallTarget _observedService;
      #endregion

      #region Public properties
      public Envoy AssociatedEnvoy
      {
         get
         {
            // Null when no reference was ever set or when its target has been collected.
            if (_envoyWeakReference is null || !_envoyWeakReference.TryGetTarget(out var result))
               return null;
            return result;
         }
      }
      #endregion Public properties
   }

   /// <summary>
   /// Keeps the unique ids of categories created for one type and maps them back to elements of a
   /// palette on request.
   /// </summary>
   internal class GTypeDefinitionPaletteItemsProvider : IContextPaletteItemsProvider
   {
      /// <summary>
      /// Created in the constructor; the set itself is allocated only on first access through
      /// Value.
      /// </summary>
      private readonly Lazy<ThriftyHashSet<string>>? _palettesCreatedForType;
      private ThriftyHashSet<string>? PalettesCreatedForType
      {
         get
         {
            return _palettesCreatedForType?.Value;
         }
      }

      public GTypeDefinitionPaletteItemsProvider() => _palettesCreatedForType = new Lazy<ThriftyHashSet<string>>();

      /// <summary>
      /// Always false.
      /// </summary>
      public bool IsStatic
      {
         get
         {
            return false;
         }
      }

      public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
      {
         // For the panel palette only the palette element with this fixed element id is returned,
         // whatever ids have been registered.
         if (palette.PaletteIdentifier == "Panel")
         {
            return Task.FromResult(palette.PaletteElements.Where(e => e.ElementId == "NI.SystemDiagram:CategoryDefinition.Software"));
         }
         // Looks up each registered id in the palette and drops ids that have no element there, so
         // stale ids yield nothing.
         var results = (PalettesCreatedForType ?? Enumerable.Empty<string>()).Select(palette.GetPaletteElement).WhereNotNull();

         foreach (var e in results)
         {
            // Use the mode and state child palette's view style for the context view.
            e.DefaultPaletteViewStyleForContext = PaletteViewStyle.ShowInCategorizedView;
         }
         // Returns the found elements, or an empty sequence when none of the registered ids is
         // present.
         if (!results.IsEmpty())
         {
            return Task.FromResult(results);
         }
         return Task.FromResult(Enumerable.Empty<PaletteElement>());
      }

      /// <summary>
      /// Adding an id that is already present leaves the set unchanged.
      /// </summary>
      internal void AddPaletteUniqueId(string uniqueId)
      {
        PalettesCreatedForType?.Add(uniqueId);
      }

      /// <summary>
      /// Removing an id that is not present leaves the set unchanged.
      /// </summary>
      internal void RemovePaletteUniqueId(string uniqueId)
      {
          PalettesCreatedForType?.Remove(uniqueId);
      }
   }

   /// <summary>
   /// Shared MEF part that registers the process-backed palette service for GTypeKind content.
   /// </summary>
   [PartCreationPolicy(CreationPolicy.Shared)]
   [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
   [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
   /// <summary>
   /// Process Service Builder for Palette Registration
   /// </summary>
   internal class GTypeDefinitionPaletteServiceBuilder : IProcessServiceBuilder
   {
      #region Implementation of IKindServiceBuilder

      /// <summary>
      /// Builds services.
      /// </summary>
      /// <param name="helper">Helper to construct services.</param>
      public void Build(IProcessServiceBuilderHelper helper)
      {
         // One service instance is created per Build call and serves all GTypeKind content.
         helper.RegisterService<IProvideProcessBackedPaletteContent, GTypeKind>(new GTypeDefinitionPaletteService());
      }

      /// <summary>
      /// Service to provide palette elements for types
      /// </summary>
      private class GTypeDefinitionPaletteService : ProcessBackedPaletteAggregatingServiceBase
      {
         protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content,
            string paletteName, IFacadeBackedPaletteManager paletteManager)
         {
            // Reads the envoy behind the system model content; GetPaletteContent returns an empty
            // sequence if it is null or invalid.
            var envoy = content.GetAssociatedEnvoy();
            var result = GTypeDefinitionPalette.GetPaletteContent(envoy, paletteManager.PaletteKey);
            return Task.FromResult(result);
         }
      }

      #endregion
   }

   /// <summary>
   /// Class to create IProjectBasedPaletteService instances for a type definition.
   /// </summary>
   [ExportEnvoyServiceFactory(typeof (IProjectBasedPaletteService))]
   [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
   public class GTypeDefinitionProjectBasedPaletteServiceFactory : EnvoyServiceFactory
   {
      /// <summary>
      /// Creates the envoy service that answers project-based palette requests for type
      /// definitions.
      /// </summary>
      protected override EnvoyService CreateService()
      {
         return new GTypeDefinitionProjectBasedPaletteService();
      }

      /// <summary>
      /// Service to provide palette elements for types
      /// </summary>
      private class GTypeDefinitionProjectBasedPaletteService : EnvoyService, IProjectBasedPaletteService
      {
         /// <summary>
         /// Delegates to GetPaletteContent; the result is computed synchronously and wrapped in a
         /// completed task.
         /// </summary>
         public Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey)
         {
            var result = GTypeDefinitionPalette.GetPaletteContent(envoy, paletteKey);
            return Task.FromResult(result);
         }

         public bool CanCreatePaletteContent(PaletteKey paletteKey)
         {
            // Accepts the same three base names that GetPaletteContent handles, so every accepted
            // key can yield content.
            return IsModesPalette(paletteKey) || IsVIPalette(paletteKey);
         }

         private bool IsModesPalette(PaletteKey paletteKey)
         {
            return paletteKey.BaseName == "ModesPaletteEditor";
         }

         private bool IsVIPalette(PaletteKey paletteKey)
         {
            return paletteKey.BaseName == "Diagram" || paletteKey.BaseName == "Panel";
         }
      }
   }

   /// <summary>
   /// Class defines the palette for a GType definition.
   /// </summary>
   public class GTypeDefinitionPropertiesPaletteCategory : PaletteElementCategory
   {
      /// <summary>
      /// Label "Properties", fixed icon, the PropertiesCategory id of the envoy and weight 0.4.
      /// </summary>
      public GTypeDefinitionPropertiesPaletteCategory(Envoy envoy, PaletteKey paletteKey) :
         base(TypePropertiesPaletteCategory, _classPropertiesPaletteCategoryIconPath, GTypeDefinitionPaletteElementKind.PropertiesCategory.GetUniqueId(envoy), 0.4)
      {
         _envoy = envoy;
         _paletteKey = paletteKey;
         DefaultPaletteViewStyleForDocked = PaletteViewStyle.ShowInCategorizedView;
         DefaultPaletteViewStyleForContext = PaletteViewStyle.ShowInCategorizedView;
      }


      /// <summary>
      /// Asynchronously initialize this element.
      /// </summary>
      public async Task InitializeAsync()
      {
         // Envoys that do not reference a GTypeDefinition produce an empty category.
         var classDefinition = _envoy.ReferenceDefinition as GTypeDefinition;
         if (classDefinition != null )
         {
            // Create a palette leaf for each property that we want to show in the palette.
            foreach (var memberProperty in classDefinition
               .MemberProperties
               .ToList()
               .OrderBy(member => member.MemberPropertyName)
               .Where(property => property.IsValidProperty()))
            {
               // ConfigureAwait(true) resumes on the captured context, so AddElement runs there;
               // null means the property cannot be shown and no leaf is made.
               var propertyNode = await TryCreatePropertyNodeAsync(classDefinition, memberProperty).ConfigureAwait(true);
               if (propertyNode != null)
               {
                  string mergeScript = GetMergeScriptForElement(propertyNode, _envoy.Host);
                  // Each leaf id combines the PropertyLeaf id for this envoy with the property
                  // name, so the ids tell leaves apart.
                  var paletteLeaf = new PaletteElementLeaf(memberProperty.MemberPropertyName, _classPropertiesPaletteElementIconPath, mergeScript, GTypeDefinitionPaletteElementKind.PropertyLeaf.GetUniqueId(_envoy) + @"_" + memberProperty.MemberPropertyName, 0.5);
                  AddElement(paletteLeaf);
               }
            }
         }
      }

      /// <summary>
      /// Create a PropertyNode for the given member property.
      /// </summary>
      private async Task<PropertyNode?> TryCreatePropertyNodeAsync(GTypeDefinition classDefinition, TypeDefinitionMemberProperty memberProperty)
      {
         // The caller envoy from the palette key is the scope the node is placed in; without a
         // rooted caller no node is made.
         var callerEnvoy = _paletteKey.Envoy;
         if(callerEnvoy is null || !callerEnvoy.Rooted)
         {
            return null;
         }

         var propertyNodeInstance = await CreatePropertyNodeInstanceAsync(callerEnvoy, classDefinition.GetDataTypeFromCacheOrCreate()).ConfigureAwait(true);

         // Matches by joining the member display names as a path and comparing it to the property
         // name; FirstOrDefault gives the default value when nothing matches.
         var propertyItem = PropertyNodeSemanticAnalysis.GetProperties(propertyNodeInstance).FirstOrDefault(p => PropertyPath.JoinStringsAsPath(p.Path.MemberDisplayNames) == memberProperty.MemberPropertyName);
         if (propertyItem == default(PropertyItem))
         {
            // Property not defined by the class.
            return null;
         }

         // Getters and setters that are out of scope are not shown.
         bool showPropertyGetter = memberProperty.Getter != null && !propertyItem.Options.IsGetterOutOfScope();
         // A getter or setter is shown only if the property has it and it is in scope from the
         // caller.
         bool showPropertySetter = memberProperty.Setter != null && !propertyItem.Options.IsSetterOutOfScope();

         if (!showPropertyGetter && !showPropertySetter)
         {
            // Neither a getter nor a setter can be shown.
            return null;
         }

         // A readable property becomes an output terminal even if it also has a setter; only a
         // setter-only property gets an input terminal. For example a property with both accessors
         // yields a reading node.
         var direction = showPropertyGetter ? NationalInstruments.SourceModel.Direction.Output : NationalInstruments.SourceModel.Direction.Input;
         return CreatePropertyNode(classDefinition.Host, propertyNodeInstance, propertyItem, direction);
      }

      /// <summary>
      /// Builds the instance for instance properties of the class type, seen from the caller's
      /// scope.
      /// </summary>
      private async Task<PropertyNodeInstance> CreatePropertyNodeInstanceAsync(Envoy callerEnvoy, ValriTor classType)
      {
         // Use the declaring type of the caller as the calling scope, if it is known.
         var callingScopeDeclaringType = ValriTor.Unset;
         var callerRelativeName = callerEnvoy.MakeRelativeDependencyName();
         var typeFromCache = await callerEnvoy.GetTypeFromSignatureCacheAsync().ConfigureAwait(true);
         if (!typeFromCache.IsUnset())
         {
            callingScopeDeclaringType = typeFromCache.GetDeclaringType();
         }

         // Uses the allow-anything filter and no source model info.
         return new PropertyNodeInstance(classType, callingScopeDeclaringType, callerRelativeName, DefaultPropertyNodeFilterProvider.AllowAnything, PropertyNodeMode.InstanceProperties, PropertyNodeSourceModelInfo.None);
      }

      private static PropertyNode CreatePropertyNode(ICompositionHost host, PropertyNodeInstance propertyNodeInstance, PropertyItem propertyItem, NationalInstruments.SourceModel.Direction terminalDirection)
      {
         // Creates a fresh node on the given host; it is used only to produce a merge script.
         var propertyNode = PropertyNode.Create(new ElementCreateInfo(host));

         propertyNode.Instance = propertyNodeInstance;
         // First throws if the instance yields no property terminals.
         var terminal = propertyNode.PropertyItemTerminalsInSemanticOrder.First();

         // The first property terminal reads or writes the property, depending on the given direction.
         terminal.Property = propertyItem;
         terminal.Direction = terminalDirection;

         return propertyNode;
      }

      /// <summary>
      /// Builds a merge script holding only the given element and returns its script text.
      /// </summary>
      private static string GetMergeScriptForElement(Element element, ICompositionHost host)
      {
         var scriptFormatterHost = new MergeScriptBuilder(host);
         scriptFormatterHost.AddElement(new MergeElementInfo(element));
         return scriptFormatterHost.CreateResult().Script;
      }

      #region Data Members

      /// <summary>
      /// The type definition envoy whose member properties are listed.
      /// </summary>
      private Envoy _envoy;
      /// <summary>
      /// Key of the palette being filled; its Envoy is the caller used for scope checks.
      /// </summary>
      private readonly PaletteKey _paletteKey;

      private const String TypePropertiesPaletteCategory = "Properties";
      /// <summary>
      /// Icon of the category, built once when the class is first used.
      /// </summary>
      private static readonly String _classPropertiesPaletteCategoryIconPath = ResourceHelpers.MakeResourceString(typeof(GTypeDefinitionPropertiesPaletteCategory), "Design/Resources/ClassGTypePropertyPaletteCategory_40x40.xml");
      /// <summary>
      /// Icon shared by all property leaves.
      /// </summary>
      private static readonly string _classPropertiesPaletteElementIconPath = ResourceHelpers.MakeResourceString(typeof(GTypeDefinitionPropertiesPaletteCategory), "Design/Resources/ClassGTypePropertyPaletteElement_40x40.xml");

      #endregion Data Members
   }
}
