using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SCT;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines the SystemDiagram.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(SystemDesignDefinition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{5FFA5423-5634-4407-B36C-37BC8FB7711C}")]
    public class SystemDesignDefinition : SystemDiagramDefinition, IRootEnvoyProvider, ISystemModelContentUpdateDeployer
    {
        /// <summary>
        /// -1 marks an interval that was never set; OnFirstAttach skips pushing it, so the shared
        /// updater keeps its own interval until a positive value is stored.
        /// </summary>
        private const int UpdaterIntervalDefault = -1;

        /// <summary>
        /// Created lazily by SctDataSource on first access and then reused for the life of this
        /// definition.
        /// </summary>
        private SystemDocumentSctDataSource? _sctDataSource;

        /// <summary>
        ///  SystemDiagram model name string that will be used while constructing model
        /// </summary>
        public const string ModelNameString = "SystemDiagram";

        /// <summary>
        /// SystemDiagramDefinition type string that will be used to populate definition type of the model
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition";


        /// <summary>
        /// SystemDiagram model definition property indicating whether hardware matchmaking is enabled
        /// </summary>
        public static readonly PropertySymbol HardwareMatchingEnabledProperty = ExposeStaticProperty<SystemDesignDefinition>(
          nameof(HardwareMatchingEnabled), d => d.HardwareMatchingEnabled, (d, v) => d._hardwareMatchingEnabled = (bool)v,
          PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// SystemDiagram model dependent property indicating whether device status updater is enabled/disabled
        /// </summary>
        public static readonly PropertySymbol DeviceStatusUpdaterEnabledProperty = ExposeStaticProperty<SystemDesignDefinition>(
          nameof(DeviceStatusUpdaterEnabled), d => d.DeviceStatusUpdaterEnabled, (d, v) => d._deviceStatusUpdaterEnabled = (bool)v,
          PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// SystemDiagram model dependent property indicating what interval of time between updates of system system hardware
        /// </summary>
        public static readonly PropertySymbol DeviceStatusUpdaterIntervalProperty = ExposeStaticProperty<SystemDesignDefinition>(
          nameof(DeviceStatusUpdaterInterval), d => d.DeviceStatusUpdaterInterval, (d, v) => d._deviceStatusUpdaterInterval = (int)v,
          PropertySerializers.IntegerSerializer, UpdaterIntervalDefault);

        /// <summary>
        /// SystemDiagram Model Definition type keyword
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

        /// <summary>
        /// These initial values match the defaults given to the exposed property symbols above, so
        /// a model that omits them behaves the same as a new one.
        /// </summary>
        private bool _hardwareMatchingEnabled = true;
        private bool _deviceStatusUpdaterEnabled = true;
        private int _deviceStatusUpdaterInterval = UpdaterIntervalDefault;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDesignDefinition"/> class.
        /// </summary>        
        [ImportingConstructor]
        public SystemDesignDefinition(ICompositionHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Creates or Reload SystemDiagramDefinition, whenever root definition will be loaded.
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>Created or existing SystemDiagramDefinition</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords("NationalInstruments.SystemDesigner.SystemDiagram.Moc")]
        [StaticBindingKeywords("ProjectDefaultCopyPasteServiceOptOut")]
        [StaticBindingKeywords("ProjectDefaultDragDropServiceOptOut")]
        [XmlParserFactoryMethod(ModelNameString, SystemDiagramXmlNamespace)]
        public static new SystemDesignDefinition Create(IElementCreateInfo elementCreateInfo)
        {          
            // The generic Create either builds a new definition or reloads the existing one for
            // the root being loaded.
            return Create<SystemDesignDefinition>(elementCreateInfo);                      
        }

        /// <summary>
        /// Gets a value from the <see cref="RootEnvoy" /> property.
        /// </summary>
        public Envoy RootEnvoy
        {
            // The envoy that refers to this definition stands in as the root envoy.
            get { return ReferencingEnvoy; }
        }

        /// <summary>
        /// Gets the XML element name used by this definition to store its model content.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ModelNameString, SystemDiagramXmlNamespace); }
        }

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets or sets whether the hardware matchmaking is enabled or not.
        /// If set to false, hardware matchmaking will be paused; if set to true, hardware matchmaking will be resumed.
        /// </summary>
        public override bool HardwareMatchingEnabled
        {
            get { return _hardwareMatchingEnabled; }
            set
            {
                // Equal values are ignored, so no empty undo entry is recorded and the matchmaker
                // is not signalled again.
                if (_hardwareMatchingEnabled != value)
                {
                    // The enlisted item replays through the Core setter on undo and redo, so the
                    // matchmaker follows the stored flag both ways.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HardwareMatchingEnabled), _hardwareMatchingEnabled,
                        value, (val, _) => SetHardwareMatchingEnabledCore(val), TransactionHints.Visual);
                    // The value is applied right after enlisting; the transaction only records how
                    // to reapply it.
                    SetHardwareMatchingEnabledCore(value);
                }
            }
        }

        private void SetHardwareMatchingEnabledCore(bool enabled)
        {
            _hardwareMatchingEnabled = enabled;
            // With no matchmaker controller, only the field changes.
            HardwareMatchmakerController?.SetHardwareMatchingEnabled(enabled);
        }

        /// <summary>
        /// Gets or sets whether the device status updater is enabled or not.
        /// </summary>
        public bool DeviceStatusUpdaterEnabled
        {
            get { return _deviceStatusUpdaterEnabled; }
            set
            {
                // Equal values are ignored, so no empty undo entry is recorded.
                if (_deviceStatusUpdaterEnabled != value)
                {
                    // Undo and redo go through SetUpdaterEnabledCore, so the shared updater is
                    // kept in step with the stored flag.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DeviceStatusUpdaterEnabled),
                        _deviceStatusUpdaterEnabled, value, (val, _) => SetUpdaterEnabledCore(val), TransactionHints.Visual);
                    SetUpdaterEnabledCore(value);
                }
            }
        }

        private void SetUpdaterEnabledCore(bool enabled)
        {
            _deviceStatusUpdaterEnabled = enabled;
            // The updater is a shared export that may be absent; the field is stored either way
            // and pushed again from OnFirstAttach.
            IDeviceStatusUpdater? deviceStatusUpdater = Host.GetSharedExportedValueOrDefault<IDeviceStatusUpdater>();
            if (deviceStatusUpdater != null)
            {
                deviceStatusUpdater.UpdaterEnabled = enabled;
            }
        }

        /// <summary>
        /// Gets value of the interval of time between updates of system hardware.
        /// </summary>
        public int DeviceStatusUpdaterInterval
        {
            get { return _deviceStatusUpdaterInterval; }
            // Private, so only this class and the property serializer (through the exposed symbol)
            // can change the interval.
            private set
            {
                if (_deviceStatusUpdaterInterval != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DeviceStatusUpdaterInterval),
                        _deviceStatusUpdaterInterval, value, (val, _) => SetUpdaterIntervalCore(val), TransactionHints.Visual);
                    SetUpdaterIntervalCore(value);
                }
            }
        }

        private void SetUpdaterIntervalCore(int interval)
        {
            // Callers must pass a positive value; the -1 default is filtered out by OnFirstAttach
            // before it reaches here.
            Log.Assert(1824294802U, interval > 0, "Update interval should always be positive.");
            _deviceStatusUpdaterInterval = interval;
            // Only the concrete DeviceStatusUpdater exposes UpdateInterval; any other
            // IDeviceStatusUpdater is left with its own interval.
            DeviceStatusUpdater? deviceStatusUpdater = Host.GetSharedExportedValueOrDefault<IDeviceStatusUpdater>() as DeviceStatusUpdater;
            if (deviceStatusUpdater != null)
            {
                // The stored integer is in milliseconds, e.g. 5000 becomes a 5 second interval.
                deviceStatusUpdater.UpdateInterval = TimeSpan.FromMilliseconds(interval);
            }
        }

        internal override SystemDocumentSctDataSource SctDataSource => _sctDataSource ?? (_sctDataSource = new SystemDesignSctDataSource(this));

        /// <inheritdoc/>
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();

            var root = ReferencingEnvoy.Project;
            // Values loaded from the model are set straight into the fields and bypass the Core
            // setters, so they are pushed to the shared updater here on first attach.
            SetUpdaterEnabledCore(_deviceStatusUpdaterEnabled);
            // Skipped while the interval is still -1, which would fail the positive-interval
            // assertion.
            if (DeviceStatusUpdaterInterval != UpdaterIntervalDefault)
            {
                SetUpdaterIntervalCore(DeviceStatusUpdaterInterval);
            }
        }

        /// <summary>
        /// Adds the dynamic catalog builder errors listener.
        /// </summary>
        internal void AddDynamicCatalogBuilderErrorsListener()
        {
            // Errors logged before the listener is attached are shown at once rather than waiting
            // for the next change.
            RefreshCatalogBuilderErrors();
            DynamicCatalogBuilderErrorLogger.AddHostErrorsChangedListener(Host, DisplayCatalogBuilderErrors);
        }

        private void DisplayCatalogBuilderErrors(object? sender, EventArgs e)
        {
            RefreshCatalogBuilderErrors();
        }

        private void RefreshCatalogBuilderErrors()
        {
            // The category is cleared first so each refresh replaces the shown errors instead of
            // adding duplicates.
            MessageScope.AllMessages.ClearByCategory("DynamicCatalogBuilderError", null);
            foreach (string error in DynamicCatalogBuilderErrorLogger.GetErrors(Host))
            {
                ReportError("DynamicCatalogBuilderError", this, default, error);
            }
        }

        /// <summary>
        /// Removes the dynamic catalog builder errors listener.
        /// </summary>
        internal void RemoveDynamicCatalogBuilderErrorsListener()
        {
            // Errors are cleared on removal so none are left showing once this definition stops
            // listening.
            MessageScope.AllMessages.ClearByCategory("DynamicCatalogBuilderError", null);
            DynamicCatalogBuilderErrorLogger.RemoveHostErrorsChangedListener(Host, DisplayCatalogBuilderErrors);
        }

        async Task<ResourceChangeDeploymentResult> ISystemModelContentUpdateDeployer.DeploySymbolValueUpdateAsync<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            // Matching stays paused until the deploy finishes, because the using scope spans the
            // await; with no controller the using gets null and nothing is paused.
            using var _ = HardwareMatchmakerController?.PauseHardwareMatching();
            // update symbol value and deploy updated content 
            return await SetValueOnContentAndDeployAsync(content, symbol, value, HandleDeploymentFailure);
        }

        /// <summary>
        /// Called with the transaction that set the value when deployment fails; a null transaction
        /// leaves the model as it is.
        /// </summary>
        private void HandleDeploymentFailure(ICompletedTransaction? transaction)
        {
            if (transaction != null)
            {
                // Rolls the model back through that transaction, so the failed value does not stay
                // in the model.
                SystemModelFacade.TransactionManager.RollbackThroughTransaction(transaction);
                // The redo stack is cleared so the rolled-back change cannot be redone.
                SystemModelFacade.TransactionManager.ClearRedoStack();
            }
        }
    }
}
