/*
 * Defines the System Explorer document: a system diagram that always matches hardware and
 * auto-manages its hardware contents. Static helpers find the project's single explorer envoy or
 * create one in a transaction. Value updates are deployed to discovered hardware, and the old
 * value is restored when the update fails. On first use, DropDiscoveredSystemIfNeeded places any
 * discovered hardware on the diagram once. Otherwise it registers for matchmaker events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemCommon;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// System Configuration diagram for the System Explorer file, which inherits from
	/// the hardware development component.
	/// </summary>
	[Export(typeof(SystemManagementDefinition))]
	[ModelDefinitionType(ModelDefinitionTypeString)]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Preserve(AllMembers = true)]
	internal class SystemManagementDefinition : SystemDiagramDefinition, ISystemModelContentUpdateDeployer
	{
		#region Constants

		/// <summary>
		/// Represents the string name of the definition.
		/// </summary>
		public const string ModelNameString = ModelDefinitionTypeString;

		/// <summary>
		/// Represents the string of the ModelDefinitionType.
		/// </summary>
		public const string ModelDefinitionTypeString = "SystemManagementDefinition";

		/// <summary>
		/// Represents the BindingKeyword of the ModelDefinitionType.
		/// </summary>
		public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

		/// <summary>
		/// Used as the wiring behavior for this definition, and created only on first access.
		/// </summary>
		protected override Lazy<IWiringBehavior> DefaultWiringBehavior { get; } =
			new Lazy<IWiringBehavior>(() => new SystemManagementCableWiringBehavior());
		#endregion

		#region Constructor
		[ImportingConstructor]
		public SystemManagementDefinition(ICompositionHost host)
			: base(host)
		{
		}
		#endregion

		#region ModelBase Members
		/// <summary>
		/// This gets called by the parser when an object of this type is parsed from xml.
		/// </summary>
		/// <param name="elementCreateInfo">An IElementCreateInfo instance containing creation parameters</param>
		/// <returns>The newly created element</returns>
		[ExportDefinitionFactory(ModelDefinitionTypeString)]
		[XmlParserFactoryMethod(ModelDefinitionTypeString, ModelSchema.SystemDiagramNamespaceName)]
		public static SystemManagementDefinition Create(IElementCreateInfo elementCreateInfo)
		{
			return Create<SystemManagementDefinition>(elementCreateInfo);
		}
		#endregion

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ModelDefinitionTypeString, ModelSchema.SystemDiagramNamespaceName);

		/// <inheritdoc />
		public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

		/// <summary>
		/// Created lazily on first access and then reused.
		/// </summary>
		internal override SystemDocumentSctDataSource SctDataSource => _sctDataSource ?? (_sctDataSource = new SystemManagementSctDataSource(this));
		/// <inheritdoc />
		public override IEnumerable<IProcessFactoryFilter> Filters
		{
			get
			{
				yield return new SystemManagementProcessFactoryFilter();
			}
		}

		/// <inheritdoc />
		public override bool HardwareMatchingEnabled
		{
			get => true;
			// Matching is always on here, so any attempt to set it throws.
			set => throw new InvalidOperationException($"Hardware matching state configuration is not supported on the {ModelDefinitionTypeString}.");
		}

		internal override bool HardwareContentsAutoManaged { get { return true; } }

		public static Envoy FindSystemExplorer(Project project)
		{
			// Returns the first envoy whose model definition type is this one, or null when the
			// project has none.
			return project.Envoys.FirstOrDefault(e => e.ModelDefinitionType == (BindingKeyword)ModelDefinitionTypeString);
		}

		public static Envoy FindOrCreateSystemExplorer(Project project)
		{
			return FindSystemExplorer(project) ?? CreateSystemExplorer(project);
		}

		private static Envoy CreateSystemExplorer(Project project)
		{
			Envoy systemExplorerEnvoy;
			// The envoy is added inside its own edit transaction, and the transaction is committed
			// before the envoy is returned.
			using (var pendingTransaction = project.TransactionManager.BeginTransaction("Create System Explorer.", TransactionPurpose.Edit))
			{
				var fileType = project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo((BindingKeyword)ModelDefinitionTypeString).Value;
				var createInfo = EnvoyCreateInfo.CreateForNew((BindingKeyword)ModelDefinitionTypeString, LocalizedStrings.SystemExplorerDocumentName);
				// Asks for a name that is unique within the project.
				createInfo.Uniqueness = NameUniqueness.ProjectUniqueName;
				systemExplorerEnvoy = fileType.AddNewEnvoy(project, createInfo).Envoy;
				pendingTransaction.CommitAndDiscardUnsafely();
			}

			return systemExplorerEnvoy;
		}

		internal static SystemManagementDefinition FindSystemExplorerDefinition(Project project)
		{
			// Null when no explorer exists. The cast throws if the envoy's reference definition is
			// of another type.
			return (SystemManagementDefinition)FindSystemExplorer(project)?.ReferenceDefinition;
		}

		Task<DeploymentResult> ISystemModelContentUpdateDeployer.DeploySymbolValueUpdateAsync<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
		{
			var discoveryAddress = DiscoveryUtilities.GetDiscoveryAddress(content);
			// Content with no discovery address can't be deployed to, so the method reports result
			// code -1 with a not-supported message and changes nothing.
			if (discoveryAddress == null)
			{
				return Task.FromResult(new DeploymentResult(
					-1,
					LocalizedStrings.DeploymentResultMessage_UpdateNotSupported));
			}

			// Both the override state and the current value are captured before the new value is
			// set, so the failure handler can restore what was there. If the value was overridden,
			// the old value is written back. Otherwise the symbol is reset to its catalog value.
			var isOverridden = SystemModelFacade.IsCatalogValueOverridden(content, symbol);
			var oldValue = content.GetValueOrProvidedSymbolDefault(symbol);

			Action<ICompletedTransaction> updateFailedTransactionHandler = transaction =>
			{
				SystemModelFacade.TransactionManager.TransactTopLevel("Setting symbol to previous value", TransactionPurpose.Edit, () =>
				{
					if (isOverridden)
					{
						((IPropertyValueSetter)SystemModelFacade).SetValue(content, symbol, oldValue);
					}
					else
					{
						SystemModelFacade.ResetToCatalogValue(content, symbol);
					}
				});
			};

			// Hands the restore handler to the shared set-and-deploy helper along with the new
			// value.
			return SetValueOnContentAndDeployAsync(content, symbol, value, updateFailedTransactionHandler);
		}

		SystemDocumentSctDataSource _sctDataSource = null;
		/// <summary>
		/// One-shot flag so that discovered hardware is placed at most once per instance.
		/// </summary>
		private bool _needToDropDiscoveredSystem = true;

		#region Discovery/Deployment

		public void DropDiscoveredSystemIfNeeded()
		{
			if (!_needToDropDiscoveredSystem)
			{
				return;
			}

			// The flag is cleared before any work, so later calls return at once, whichever branch
			// runs.
			_needToDropDiscoveredSystem = false;

			var discoveryCatalog = (DiscoveryCatalog)Host.GetSharedExportedValue<IDiscoveryCatalog>();
			if (discoveryCatalog.Hardware.Any())
			{
				using (var transaction = TransactionManager.BeginTransaction($"Drop discovered system", TransactionPurpose.Edit))
				{
					// All discovered hardware is placed into this definition's system model facade
					// in a single edit transaction.
					discoveryCatalog.PlaceDiscoveredContents(
						discoveryCatalog.Hardware,
						this.FindSystemModelFacade(),
						true);
					transaction.Commit();
				}
			}
			else
			{
				// When nothing has been discovered yet, the method registers with the hardware
				// matchmaker for events instead.
				HardwareMatchmakerController.EnsureRegisteredForEvents();
			}
		}
		#endregion

		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);
			// Adds pan-to-default-padding while keeping the other format options set by the base.
			DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.PanToDefaultPadding;
		}

		protected override void OnFirstAttach()
		{
			base.OnFirstAttach();
			// Committed transactions are discarded instead of kept, and background edits are
			// turned off for this document.
			TransactionManager.DiscardTransactionsOnCommit = true;
			TransactionManager.BackgroundEditsAllowed = false;
		}

		public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
		{
			// This document contributes no elements to generation.
			return Enumerable.Empty<Element>();
		}

		protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
		{
			base.CreateBatchRules(rules);

			// The discovered-hardware layout rule is added only when the system diagram feature is
			// active. Otherwise only the base rules apply.
			if (!SystemDiagramFeatureVisibility.IsActivated(Host))
			{
				return;
			}

			// First throws if the base rules contain no CompositedMasterFilteredRule. The new rule
			// is registered under that master rule.
			var masterFilteredRule = rules.OfType<CompositedMasterFilteredRule>().First();
			var layoutProvider = Host.GetSharedExportedValue<ISystemDiagramLayoutProvider>();

			masterFilteredRule.RegisterRule(new DiscoveredHardwareLayoutRule(this, layoutProvider));
		}
	}
}
