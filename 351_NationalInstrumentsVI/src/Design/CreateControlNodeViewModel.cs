using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using DataTypes = NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model for a <see cref="CreateControlNode"/>
    /// </summary>
    public class CreateControlNodeViewModel : NodeViewModel, IDataTypeGalleryEditor
    {
        private const string _uniqueIdPrefix = "NI.CreateControlNodeViewModel:";
        /// <summary>
        /// Create a new view model from the given model.
        /// </summary>
        /// <param name="node">The create control node to model a view model for.</param>
        public CreateControlNodeViewModel(CreateControlNode node) :
            base(node)
        {
        }

        /// <summary>
        /// The node associated with this view model.
        /// </summary>
        public new CreateControlNode Node
        {
            get
            {
                return (CreateControlNode)Model;
            }
        }

        /// <summary>
        /// The target envoy of the model normal dependency
        /// </summary>
        public Envoy TargetEnvoy
        {
            get
            {
                // Only the first dependency is considered, and it counts only if it is qualified.
                // Otherwise the result is null.
                var normalDependency = Node.Dependencies.FirstOrDefault(Node) as IQualifiedDependency;
                return normalDependency == null ? null : normalDependency.QualifiedTargets.FirstOrDefault();
            }
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(this, "/Designer/Resources/BlockDiagram/CreateControl");
            }
        }
        #region Configuration Pane

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(_typeSelectionGroupCommand))
                {
                    context.AddTypePicker(_typeSelectionCommand);
                }
            }
        }
        #endregion

        /// <summary>
        /// Static gallery group command
        /// </summary>
        private static readonly ICommandEx _typeSelectionGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.CreateControlNode_ChooseControlGroupLabel,
            UniqueId = _uniqueIdPrefix+"TypeSelectionGroupCommand"
        };

        /// <summary>
        /// Static data type command.
        /// </summary>
        private static readonly DataTypeCommand _typeSelectionCommand = new DataTypeCommand(CanSetControlDataType);

        /// <summary>
        /// Returns if the control data type can be edited.  Always returns true.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="selection">The selected control node view models.</param>
        /// <param name="host">Always null</param>
        /// <param name="site">Always null</param>
        /// <returns>Always returns true</returns>
        static bool CanSetControlDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dtcp = parameter as DataTypeCommandParameter;
            if (dtcp != null)
            {
                // The picker is limited to type definitions, with numeric and other types hidden,
                // because SetDataType ignores anything else.
                dtcp.SelectionFilter = vm => vm is CreateControlNodeViewModel;
                dtcp.ShowNumericTypes = false;
                dtcp.ShowOtherTypes = false;
                dtcp.ShowTypeDefinitionTypes = true;
            }

            return true;
        }

        /// <summary>
        /// Returns the current selected variant type
        /// </summary>
        /// <returns>Returns the current selected variant type</returns>
        public NationalInstruments.DataTypes.ValriTor SelectedDataType
        {
            get
            {
                return GetValriTorFromNodeTypeDefinitionDependency();
            }
        }

        /// <summary>
        /// Returns if the current option is compatible
        /// </summary>
        /// <param name="dataTypeOption">Data type option</param>
        /// <returns>Returns if the current option is compatible</returns>
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // Only typedefs are offered as matches, which agrees with the filter in
            // CanSetControlDataType.
            return dataTypeOption.DataType.IsTypedef()
                ? PropertyTypeCompatibility.Exact
                : PropertyTypeCompatibility.None;
        }

        /// <summary>
        /// The registered select data type options
        /// </summary>
        public IEnumerable<DataTypeOption> RegisteredOptions {get;set;}

        /// <summary>
        /// Returns the current selected data type option
        /// </summary>
        public DataTypeOption SelectedDataOption
        {
            get
            {
                // RegisteredOptions must be assigned before this is read, or FirstOrDefault throws
                // on null.
                return RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));
            }
        }

        /// <summary>
        /// Sets the data Type of the Variant
        /// </summary>
        /// <param name="dataTypeOption">Data type option.</param>
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            NationalInstruments.DataTypes.ValriTor value = dataTypeOption.DataType;
            // Non-typedef options are silently ignored and leave the dependency unchanged.
            if (value.IsTypedef())
            {
                using (var transaction = Node.TransactionManager.BeginTransaction("Set Control", TransactionPurpose.UserData))
                {
                    // The node depends on the typedef's "ControlDefinition" member rather than on
                    // the typedef itself.
                    var controlDefinition = value.GetTypeDefinitionQualifiedName().Add("ControlDefinition");
                    Node.SetDependency(controlDefinition);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The terminal to configure.  <c>null</c> when no terminal is hovered.
        /// </summary>
        public Terminal TerminalToConfigure
        {
            get
            {
                return null;
            }
        }

        /// <inheritdoc />
        IViewModel IDataTypeGalleryEditor.ViewModel
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Returns the NITypedef based on the type def value
        /// </summary>
        /// <returns>ValriTor of the current value</returns>
        private NationalInstruments.DataTypes.ValriTor GetValriTorFromNodeTypeDefinitionDependency()
        {
            // Stays Unset whenever any link in the dependency, envoy or definition chain is
            // missing.
            NationalInstruments.DataTypes.ValriTor type = NationalInstruments.DataTypes.ValriTor.Unset;
            var typeDependency = Node.TypeDefinitionDependency;
            var targetEnvoy = typeDependency?.QualifiedTargets.FirstOrDefault();
            var controlEnvoy = targetEnvoy?.ReferenceDefinition as GTypeControlDefinition;
            var typeDefinition = controlEnvoy?.TypeDefinition as GTypeDefinition;
            if (typeDefinition != null)
            {
                type = typeDefinition.GetDataTypeFromCacheOrCreate();
            }
            return type;
        }
    }
}
