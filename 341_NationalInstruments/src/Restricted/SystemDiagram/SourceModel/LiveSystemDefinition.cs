/*
 * Defines the live system document: a system diagram whose hardware contents are auto-managed and
 * whose symbol edits can be deployed to discovered targets. Static helpers find the live-system
 * envoy in a project by its model definition type string, and create one inside a transaction when
 * none exists. On first attach, the transaction manager is set to discard transactions on commit
 * and to refuse background edits. DropDiscoveredSystemIfNeeded places catalog hardware once,
 * guarded by a flag. Symbol updates are deployed through SetValueOnContentAndDeployAsync with a
 * rollback that restores the earlier override or catalog value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

using Foundation;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Sockets;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
   [Preserve(AllMembers = true)]
   [Export(typeof(LiveSystemDefinition))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   internal class LiveSystemDefinition : SystemDiagramDefinition, ISystemModelContentUpdateDeployer
   {
      #region Model Definition Type names

      public const string ModelNameString = "SystemManagementDefinition";
      /// <summary>
      /// The type string is the key that the export attributes, XmlElementName and FindLiveSystem
      /// all use to recognise live-system envoys and elements. The keyword on the next line wraps
      /// the same text.
      /// </summary>
      public const string ModelDefinitionTypeString = "SystemManagementDefinition";
      public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword("SystemManagementDefinition");

      #endregion

      /// <summary>
      /// Starts true, so the first DropDiscoveredSystemIfNeeded call does the placement. It is
      /// cleared before any placement is tried, so later calls return at once even when the catalog
      /// had no hardware.
      /// </summary>
      private bool _needToDropDiscoveredSystem = true;

      [ImportingConstructor]
      public LiveSystemDefinition(ICompositionHost host)
         : base(host)
      {
      }
	  
      /// <summary>
      /// Created lazily on first use; it is the same LiveSystemCableWiringBehavior type that the
      /// envoy factory exports.
      /// </summary>
      protected override Lazy<IWiringBehavior> DefaultWiringBehavior { get; } = new Lazy<IWiringBehavior>(() => new LiveSystemCableWiringBehavior());

      /// <summary>
      /// Registered as both the definition factory and the XML parser factory for the live-system
      /// element name, so new and parsed documents are both built through Create.
      /// </summary>
      [ExportDefinitionFactory(ModelDefinitionTypeString)]
      [XmlParserFactoryMethod(ModelDefinitionTypeString, NamespaceConstants.RootNamespace)]
      public static LiveSystemDefinition Create(IElementCreateInfo elementCreateInfo)
      {
         return Create<LiveSystemDefinition>(elementCreateInfo);
      }

      public override XName XmlElementName
      {
         get { return XName.Get(ModelDefinitionTypeString, NamespaceConstants.RootNamespace); }
      }

      public override BindingKeyword ModelDefinitionType
      {
         get { return ModelDefinitionTypeKeyword; }
      }

      private SystemDocumentSctDataSource _sctDataSource;
      /// <summary>
      /// Built on first access and then cached, so each definition keeps a single
      /// SystemManagementSctDataSource bound to itself.
      /// </summary>
      internal override SystemDocumentSctDataSource SctDataSource
      {
         get
         {
            if (_sctDataSource == null)
            {
               _sctDataSource = new SystemManagementSctDataSource(this);
            }
            return _sctDataSource;
         }
      }

      /// <summary>
      /// Yields a new LiveSystemProcessFactoryFilter on each enumeration. That filter blocks
      /// adoption of child catalog items unless their detection is Manual.
      /// </summary>
      public override IEnumerable<IProcessFactoryFilter> Filters
      {
         get {
               yield return new LiveSystemProcessFactoryFilter();
            }
      }

      /// <summary>
      /// Matching is always reported as on here. The setter throws InvalidOperationException, so
      /// callers must not try to change it.
      /// </summary>
      public override bool HardwareMatchingEnabled
      {
         get { return true; }
         set { throw new System.InvalidOperationException("Hardware matching state configuration is not supported on the LiveSystemDefinition."); }
      }

      internal override bool HardwareContentsAutoManaged
      {
         get { return true; }
      }

      /// <summary>
      /// Returns the first envoy in the project whose model definition type equals the live-system
      /// type string, or null when there is none.
      /// </summary>
      public static Envoy FindLiveSystem(Project project)
      {
         return project.Envoys.FirstOrDefault(e => e.ModelDefinitionType == ModelDefinitionTypeString);
      }

      /// <summary>
      /// Searches first, so repeated calls reuse an existing live system instead of adding another
      /// one.
      /// </summary>
      public static Envoy FindOrCreateLiveSystem(Project project)
      {
         return FindLiveSystem(project) ?? CreateLiveSystem(project);
      }

      internal static LiveSystemDefinition FindLiveSystemDefinition(Project project)
      {
         // The null-conditional yields null when the project has no live-system envoy; otherwise
         // the envoy's reference definition is cast to this type.
         return (LiveSystemDefinition)FindLiveSystem(project)?.ReferenceDefinition;
      }

      Task<DeploymentResult> ISystemModelContentUpdateDeployer.DeploySymbolValueUpdateAsync<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
      {
         // Content without a discovery address can't be updated live. In that case a result with
         // code -1 and an update-not-supported message is returned, and the model is left
         // untouched.
         if (DiscoveryUtilities.GetDiscoveryAddress(content) == null)
         {
            return Task.FromResult(new DeploymentResult(-1, SystemDesigner.Resources.LocalizedStrings.DeploymentResultMessage_UpdateNotSupported));
         }

         // The override flag and the current value are captured before the new value is set, so
         // the rollback can restore the earlier state.
         var isOverridden = SystemModelFacade.IsCatalogValueOverridden(content, symbol);
         var oldValue = content.GetValueOrProvidedSymbolDefault(symbol);

         // Restores the captured state in its own top-level user-edit transaction. An overridden
         // symbol gets its old value back; a symbol that was not overridden is reset to its
         // catalog value, so it stays unoverridden.
         Action<ICompletedTransaction> rollbackIfFailedAction = (transaction) =>
         {
            SystemModelFacade.TransactionManager.TransactTopLevel("Setting symbol to previous value", TransactionPurpose.UserEdit, () =>
            {
               if (isOverridden)
               {
                  SystemModelFacade.SetValue(content, symbol, oldValue);
               }
               else
               {
                  SystemModelFacade.ResetToCatalogValue(content, symbol);
               }
            });
         };
         return this.SetValueOnContentAndDeployAsync(content, symbol, value, rollbackIfFailedAction);
      }

      /// <summary>
      /// Adds a new live-system envoy through the file type registered for the live-system keyword.
      /// The envoy is named with the localized document name and made unique relative to its name
      /// with extension, all inside one user-edit transaction.
      /// </summary>
      private static Envoy CreateLiveSystem(Project project)
      {
         Envoy envoy;
         using (var transaction = project.TransactionManager.BeginTransaction("Create the Live System.", TransactionPurpose.UserEdit))
         {
            //This is the display name that gets created as the "SourceFile.Name" in solution explorer. It serves no other purpose, but it
            //is Localized.
            var systemExplorerDocumentName = SystemDesigner.Resources.LocalizedStrings.SystemExplorerDocumentName;

            var lsFileType = project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(LiveSystemDefinition.ModelDefinitionTypeKeyword).Value;
            var lsEnvoyCreateInfo = EnvoyCreateInfo.CreateForNew(LiveSystemDefinition.ModelDefinitionTypeKeyword, systemExplorerDocumentName);
            lsEnvoyCreateInfo.Uniqueness = NameUniqueness.NameWithExtensionRelative;
            envoy = lsFileType.AddNewEnvoy(project, lsEnvoyCreateInfo).Envoy;
            transaction.CommitAndDiscardUnsafely();
         }

         return envoy;
      }

      /// <summary>
      /// Assumes the caller is on the UI thread.
      /// </summary>
      public void DropDiscoveredSystemIfNeeded()
      {
         // Do not place a discovered system if we already know the user does not want to do so
         if (!_needToDropDiscoveredSystem)
         {
            return;
         }
         // Only need to try to drop the first time.  After that tree changes will 
         // be handled by the adopt process and bind filter.
         _needToDropDiscoveredSystem = false;

         var catalog = (DiscoveryCatalog)Host.GetSharedExportedValue<IDiscoveryCatalog>();

         // When the catalog has hardware, it is placed into this document's system model facade
         // within a single transaction. When it has none, the matchmaker controller is registered
         // for events instead.
         if (catalog.Hardware.Any())
         {
            using (var transaction = this.TransactionManager.BeginTransaction("Drop discovered system", TransactionPurpose.UserEdit))
            {
               // Make sure we do a deep copy of the boards, otherwise we will continue to work on the same tree and as we do this work
               // we can update the live view causing problems.
               catalog.PlaceDiscoveredContents(
                  catalog.Hardware,
                  DocumentModelUtilities.FindSystemModelFacade(this),
                  true);
               transaction.Commit();
            }
         }
         else
         {
            HardwareMatchmakerController.EnsureRegisteredForEvents();
         }
      }

      protected override void Init(IElementCreateInfo info)
      {
         base.Init(info);
         // Adds pan-to-default-padding to the format options left by base.Init, keeping the others
         // already set.
         DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.PanToDefaultPadding;
      }

      protected override void OnFirstAttach()
      {
         base.OnFirstAttach();

         // These settings are applied after base.OnFirstAttach has run, so their values are the
         // ones in effect afterwards.
         TransactionManager.DiscardTransactionsOnCommit = true;
         TransactionManager.BackgroundEditsAllowed = false;
      }

      public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
      {
         // The live system contributes no elements to generation, whatever options are passed.
         return Enumerable.Empty<Element>();
      }

      protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
      {
         base.CreateBatchRules(rules);

         // Extra rules are added only when the feature is activated. The base rules must then
         // contain a CompositedMasterFilteredRule, because First throws InvalidOperationException
         // otherwise.
         if (SystemDiagramFeatureVisibility.IsActivated(Host))
         {
            var compositedMasterRule = rules.OfType<CompositedMasterFilteredRule>().First();
            var layoutProvider = Host.GetSharedExportedValue<ISystemDiagramLayoutProvider>();
            // The layout rule is registered inside the composited master rule, while the label
            // rule is added to the list as a separate rule.
            compositedMasterRule.RegisterRule(new DiscoveredHardwareLayoutRule(this, layoutProvider));
            rules.Add(new LabelBatchRule());
         }
      }
   }
}
