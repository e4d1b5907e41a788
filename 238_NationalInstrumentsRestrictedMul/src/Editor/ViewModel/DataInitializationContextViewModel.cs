/*
 * Provides a base view model for diagram nodes whose data comes from a data initialization object.
 * It adds configuration-pane content for choosing the data source (manual, file or random),
 * editing the data, sizing arrays and picking a data type. The data source toggles are static
 * commands shared by every instance, and their handlers act on the current selection, reaching
 * each node's data initialization through ResolveDataInitializationNode. A derived class passes in
 * its data initialization and the sources it supports, then calls
 * AddDataInitializationCommandContent and AddArrayConfigurationCommandsIfNeeded while building its
 * command content. It overrides OnDataChanged to react to data edits.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using MultirateInterfaces = NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using MultirateSourceModel = NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using System.Linq;
using System.ComponentModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// A mixin for viewmodels to perform common content creation and viewmodel behavior for
    /// logic that can edit the data initialization for the node.
    /// </summary>
    public abstract class DataInitializationContextViewModel : NodeViewModel, IDataTypeGalleryEditor
    {
        #region Constants

        /// <summary>
        /// Upper bound of the element-count range offered by the array size box; the lower bound is
        /// 1.
        /// </summary>
        private const int MaxArraySize = 1000000;

        #endregion

        #region Constant Fields

        /// <summary>
        /// Prefix for the unique IDs of the shared editing and data source groups.
        /// </summary>
        private static readonly string _commandPrefix = LocalizationHelpers.NotLocalized("DataInitialization");
        private static readonly ICommandEx _dataEditingGroup;
        private static readonly ICommandEx _dataSourceGroup;
        /// <summary>
        /// These command fields are static, so one command object per source serves every node;
        /// per-node state is found later through the selection, not through the instance.
        /// </summary>
        private static readonly ICommandEx _manualDataSourceCommand;
        private static readonly ICommandEx _fileDataSourceCommand;
        private static readonly ICommandEx _randomDataSourceCommand;
        /// <summary>
        /// Kept per instance rather than static, because each derived view model supplies its own
        /// group label.
        /// </summary>
        private readonly ICommandEx _dataContextGroup;

        #endregion

        #region Fields

        /// <summary>
        /// Holds only the shared source commands this node supports, in the fixed order manual,
        /// file, random; it becomes the radio button group's items.
        /// </summary>
        private readonly List<ICommandEx> _dataSourceCommands = new List<ICommandEx>();

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once before first use of the type. Handlers must be static methods here because no
        /// instance exists yet and the commands are shared across all instances.
        /// </summary>
        static DataInitializationContextViewModel()
        {
            _dataEditingGroup = new ShellRelayCommand
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "DataEditingGroup")
            };
            _dataSourceGroup = new ShellRelayCommand
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, SharedPropertyNames.DataSourcePropertyName),
                LabelTitle = LocalizedStrings.DataInitializationContextViewModel_DataSource_Group_Label
            };
            // The "toggle" UI type lets the command show a checked state, which the CanChange
            // handler sets to mark the current source.
            _manualDataSourceCommand = new ShellSelectionRelayCommand(OnChangeManualDataSource, CanChangeManualDataSource)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId("DataInitialization", "ManualData"),
                LabelTitle = LocalizedStrings.DataInitializationContextViewModel_DataSource_ManualData_Label,
                UIType = "toggle",
            };
            _fileDataSourceCommand = new ShellSelectionRelayCommand(OnChangeFileDataSource, CanChangeFileDataSource)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId("DataInitialization", "DataFile"),
                LabelTitle = LocalizedStrings.DataInitializationContextViewModel_DataSource_DataFile_Label,
                UIType = "toggle",
            };
            _randomDataSourceCommand = new ShellSelectionRelayCommand(OnChangeRandomDataSource, CanChangeRandomDataSource)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId("DataInitialization", "Random"),
                LabelTitle = LocalizedStrings.DataInitializationContextViewModel_DataSource_RandomData_Label,
                UIType = "toggle"
            };
        }

        /// <summary>
        /// Constructor the the data context viewmodel
        /// </summary>
        /// <param name="node">The node that is passed to the base constructor</param>
        /// <param name="dataInitialization">A model object for what data initialization the underlying node has.</param>
        /// <param name="groupLabel">The label to show on the command group for the data source commands</param>
        /// <param name="supportsManualData">Whether manual data entry is supported</param>
        /// <param name="supportsFileData">Whether file data is supported</param>
        /// <param name="supportsRandomData">Whether random data is supported</param>
        protected DataInitializationContextViewModel(Node node,
            MultirateInterfaces.IDataInitialization dataInitialization,
            string groupLabel, bool supportsManualData, bool supportsFileData, bool supportsRandomData)
            : base(node)
        {
            DataInitialization = dataInitialization;
            // Weight 0.5 sets this group's ordering weight relative to other groups in the
            // configuration pane.
            _dataContextGroup = new ShellRelayCommand
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId("DataInitialization", "DataContextGroup"),
                LabelTitle = groupLabel,
                Weight = 0.5
            };

            // Each flag only controls visibility. For example, manual and random with no file
            // gives a two-item group, and the file command stays unreachable from this node's
            // pane.
            if (supportsManualData)
            {
                _dataSourceCommands.Add(_manualDataSourceCommand);
            }
            if (supportsFileData)
            {
                _dataSourceCommands.Add(_fileDataSourceCommand);
            }
            if (supportsRandomData)
            {
                _dataSourceCommands.Add(_randomDataSourceCommand);
            }

            // The handler is filtered to the Data property only. OnDataChanged also runs from
            // ModelPropertyChanged, so an override may see more than one call for a single edit
            // and should tolerate repeats.
            PropertyChangedEventManager.AddHandler((INotifyPropertyChanged)DataInitialization, OnDataChanged, SharedPropertyNames.DataPropertyName);
        }

        #endregion

        #region Properties

        /// <summary>
        /// True if the data initialization is not editable,
        /// i.e. there is none or its data is not entered manually.
        /// </summary>
        public bool ReadOnly
        {
            // Editing is allowed only for manual data. For example, a node whose source is
            // DataFile or Random reports true, as does a node built without a data initialization.
            get { return DataInitialization == null || DataInitialization.DataSource != MultirateInterfaces.DataSourceType.Manual; }
        }

        /// <summary>
        /// The tooltip that should be shown.
        /// </summary>
        public string ToolTip
        {
            // Empty rather than null when there is no data initialization, so bindings always get
            // a string.
            get
            {
                if (DataInitialization == null)
                {
                    return string.Empty;
                }
                return DataInitialization.ToolTip;
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Reference equality restricts the reaction to this node's own data initialization
            // object, not other elements that report changes to the same view model.
            if (ReferenceEquals(modelElement, DataInitialization))
            {
                OnDataChanged();
                // The tooltip text comes from the data initialization, so any change to it may
                // alter the tooltip and bindings are told to re-read it.
                NotifyPropertyChanged(SharedPropertyNames.ToolTipPropertyName);
            }
        }

        /// <summary>
        /// Template Method to update anything needed when the underlying data initialization object changes.
        /// </summary>
        protected virtual void OnDataChanged()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to add the data initialization content that may edit the underlying node data initialization.
        /// </summary>
        /// <param name="context">The context being currently processed.</param>
        protected void AddDataInitializationCommandContent(ICommandPresentationContext context)
        {
            // The radio group is added before the editing visual, so the source choice appears
            // above the data editor inside the node's labeled group.
            using (context.AddGroup(_dataContextGroup))
            {
                ViewModelUtilities.AddRadioButtonGroup(context, _dataSourceGroup, _dataSourceCommands);
                // The editing group is rendered by the nested visual factory rather than a default
                // visual, so it shows the data initialization editor control.
                context.Add(_dataEditingGroup, DataInitializationVisualFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// Method to add array configuration if needed for this viewmodel.
        /// </summary>
        /// <param name="context">The context being currently processed</param>
        protected void AddArrayConfigurationCommandsIfNeeded(ICommandPresentationContext context)
        {
            // Array size controls appear only for array data types; scalar nodes get no dimensions
            // group.
            if (DataType.IsArray())
            {
                using (context.AddGroup(ConfigurationPaneCommands.DimensionsAndSizeGroupCommand))
                {
                    // The element count is entered as a 64-bit integer limited to 1 through
                    // MaxArraySize, so zero or negative sizes cannot be typed in.
                    context.Add(ArrayViewerCommands.SetArrayElementsCommand,
                        new NumericTextBoxFactory(PFTypes.Int64, new NationalInstruments.Controls.Range<long>(1, MaxArraySize)));
                }
            }
        }

        #endregion

        #region Other Properties

        /// <inheritdoc/>
        protected DataTypeOption DataTypeOption { get; private set; }

        /// <inheritdoc/>
        protected ValriTor InnerType => PFTypes.GetElementTypeIfArrayUsingEphemeral(DataType);

        /// <summary>
        /// Cast the dependent property to the overriding type
        /// </summary>
        protected abstract ValriTor DataType { get; set; }

        /// <summary>
        /// Returns the selected DataType.
        /// This may be different from the DataType of the node.
        /// Eg. for I/O Nodes, this would return the valueType
        /// </summary>
        public virtual ValriTor SelectedDataType
        {
            // The selection is reported as InnerType rather than the node's full DataType, so an
            // array node presents its element type to the gallery.
            get { return InnerType; }
        }

        /// <inheritdoc />
        public virtual PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // Unless overridden, every option is reported as incompatible but always fixable.
            return PropertyTypeCompatibility.IncompatibleCanAlwaysFix;
        }

        /// <inheritdoc/>
        public virtual IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <inheritdoc />
        public virtual DataTypeOption SelectedDataOption => RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(InnerType));

        /// <inheritdoc />
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            // The option is stored before the DataType setter runs, so an override of that setter
            // can already read DataTypeOption for the choice being applied.
            DataTypeOption = dataTypeOption;
            DataType = dataTypeOption.DataType;
        }

        /// <inheritdoc/>
        public virtual Terminal TerminalToConfigure
        {
            // Null by default means no terminal is tied to the configuration; derived types may
            // return one.
            get { return null; }
        }

        /// <inheritdoc/>
        public virtual IViewModel ViewModel
        {
            // The view model serves as its own editing target for the data type gallery.
            get { return this; }
        }

        # endregion

        #region Private and Protected Members

        /// <summary>
        /// Set once in the constructor and never replaced, so the weak handler registered there
        /// stays attached to the same object.
        /// </summary>
        private MultirateInterfaces.IDataInitialization DataInitialization { get; }

        #region Commands Handlers

        private static bool CanChangeManualDataSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Sets each toggle's checked state from whether the selected nodes use manual data.
            // Returning true means the command is always enabled.
            MultirateCommandHelpers.SetParameterValue(parameter, selection, ResolveDataInitializationNode,
                node => node.DataSource == MultirateInterfaces.DataSourceType.Manual);
            return true;
        }

        private static void OnChangeManualDataSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The setter lambda ignores newValue and always writes Manual. The change goes through
            // the helper's transaction so it can be undone as one step.
            MultirateCommandHelpers.TransactConfigurationValueChange(MultirateInterfaces.DataSourceType.Manual, selection, ResolveDataInitializationNode, node => node.DataSource, (node, newValue) => node.DataSource = MultirateInterfaces.DataSourceType.Manual, null);
        }

        private static bool CanChangeFileDataSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same pattern as the manual case, with the check based on DataFile.
            MultirateCommandHelpers.SetParameterValue(parameter, selection, ResolveDataInitializationNode,
                node => node.DataSource == MultirateInterfaces.DataSourceType.DataFile);
            return true;
        }

        private static void OnChangeFileDataSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.TransactConfigurationValueChange(MultirateInterfaces.DataSourceType.DataFile, selection, ResolveDataInitializationNode, node => node.DataSource, (node, newValue) => node.DataSource = MultirateInterfaces.DataSourceType.DataFile, null);
        }

        /// <summary>
        /// Same pattern as the manual case, with the check based on Random.
        /// </summary>
        private static bool CanChangeRandomDataSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.SetParameterValue(parameter, selection, ResolveDataInitializationNode,
                node => node.DataSource == MultirateInterfaces.DataSourceType.Random);
            return true;
        }

        private static void OnChangeRandomDataSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            MultirateCommandHelpers.TransactConfigurationValueChange(MultirateInterfaces.DataSourceType.Random, selection, ResolveDataInitializationNode, node => node.DataSource, (node, newValue) => node.DataSource = MultirateInterfaces.DataSourceType.Random, null);
        }

        # endregion

        /// <summary>
        /// Returns null when the selected view model is another type or its data initialization is
        /// not the source model class, because both casts use "as".
        /// </summary>
        static MultirateSourceModel.DataInitialization ResolveDataInitializationNode(IViewModel viewModel)
        {
            return (viewModel as DataInitializationContextViewModel)?.DataInitialization as MultirateSourceModel.DataInitialization;
        }

        /// <summary>
        /// Adapts the property-changed event signature to the parameterless OnDataChanged template
        /// method.
        /// </summary>
        private void OnDataChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OnDataChanged();
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Builds the data editor visual for the editing group and gives it a view model over the
        /// whole selection.
        /// </summary>
        internal class DataInitializationVisualFactory : VisualFactory
        {
            /// <summary>
            /// Lazy creates the single shared factory on first access, using the parameterless
            /// constructor below.
            /// </summary>
            private static readonly Lazy<DataInitializationVisualFactory> _forConfigurationPaneInstance = new Lazy<DataInitializationVisualFactory>();

            /// <summary>
            /// Gets an instance of the visual factory for the configuration pane.
            /// </summary>
            /// <value>The instance <see cref="DataInitializationVisualFactory" /> for the configuration pane.</value>
            public static ICommandVisualFactory ForConfigurationPane
            {
                get { return _forConfigurationPaneInstance.Value; }
            }

            public DataInitializationVisualFactory()
            {
                // The editor control is shown without a separate command label.
                this.CreateLabel = false;
            }

            protected override PlatformVisual CreateVisual()
            {
                return new DataInitializationContextControl();
            }

            public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
            {
                base.Attach(command, visual, context);
                // Gathers the data initializations of every selected view model of this type, so a
                // multi-node selection is edited through one control. The query is deferred and is
                // evaluated by whoever enumerates it.
                IEnumerable<MultirateInterfaces.IDataInitialization> dataInitializations = context.Selection.OfType<DataInitializationContextViewModel>().Select(viewModel => viewModel.DataInitialization);
                visual.DataContext = new DataInitializationViewModel(dataInitializations, true);
            }
        }
        #endregion 
    }
}
