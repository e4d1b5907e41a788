using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// Defines functionality for DataComms Data Type Picker
    /// </summary>
    internal class DataTypePickerCommand
    {
        /// <summary>
        /// A command for the Right Rail models to run a picker to select a data type
        /// </summary>
        /// <param name="modelType">The Right Rail Model to execute the data type selector for</param>
        public static ShellCommandInstance GetDataTypeCommandByRightRailModel(Type modelType)
        {
            // This is a cache lookup. TryGetValue leaves shellCommand null when the model type has
            // not been seen yet.
            ShellCommandInstance shellCommand;
            _rightRailModelToDataTypeCommand.TryGetValue(modelType, out shellCommand);

            // Create a command instance for a DataTypeCommand. Each DataType command has metadata about what
            // types it supports and what types it should not be
            // It returns a checkbox list of all the types the model supports
            if (shellCommand == null)
            {
                // The indexer throws KeyNotFoundException for a model type missing from the
                // registry. The first access here builds the lazy registry.
                var metaData = _rightRailModelToDataTypeCommandParameter.Value[modelType];

                // The command is created once per model type and reused, and its metadata travels
                // as the command parameter that HandleCanExecuteDataCommsDataTypeCommand reads
                // back.
                shellCommand = new DataTypeCommand(HandleCanExecuteDataCommsDataTypeCommand)
                {
                    LabelTitle = LocalizedStrings.Type,
                    UniqueId = metaData.UniqueId
                }.SetParameter(metaData);
                _rightRailModelToDataTypeCommand[modelType] = shellCommand;
            }
            return shellCommand;
        }

        /// <summary>
        /// Determines whether RT Data Type Related controls can be a data type command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns>whether the command can execute</returns>
        private static bool HandleCanExecuteDataCommsDataTypeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The same filter and single-item rule as DataCommsShellSelectionRelayCommand are
            // applied here, since this handler receives the raw selection.
            var filteredSelection = DataCommsShellSelectionRelayCommand.FilterSelection(selection);

            if (!filteredSelection.HasExactly(1))
                return false;

            var dataType = DataCommsCommandHelper.GetDataType(filteredSelection.First());
            // This cast throws InvalidCastException if the parameter is not a
            // DataTypeCommandParameter. The metadata cast below yields null only when no parameter
            // object was attached.
            var dataTypeCommand = (DataTypeCommandParameter)parameter;
            var customCommandParameter = (DataCommsDataTypeMetadata)parameter.Parameter;
            // Visible is not changed on this path; only the false result disables the command.
            if (customCommandParameter == null)
                return false;
            // The model type's stored options are copied onto the live parameter on every
            // evaluation, so the picker always shows that model's type lists and flags.
            customCommandParameter.SetPreconfiguredOptions(dataTypeCommand);

            // All three conditions must hold. Entries built without a predicate accept every type,
            // so for them only the first two checks decide visibility.
            bool visible = dataType != ValriTor.Unset && ReferencesTypeUtilities.HasReferenceElementType(dataType) && customCommandParameter.IsDataTypeSupported(dataType);
            dataTypeCommand.Visible = visible;

            // The return value matches visibility, so a hidden picker is also not executable.
            return visible;
        }

        #region Fields

        /// <summary>
        /// A data type command for a tag data accessor
        /// </summary>
        public static readonly string TagDataAccessorDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "TagDataAccessorDataTypeCommand");

        /// <summary>
        /// A data type command for a tag IONameControl
        /// </summary>
        public static readonly string TagIONameControlDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "TagIONameControlDataTypeCommand");

        /// <summary>
        /// A data type command for a tag IONameConstant
        /// </summary>
        public static readonly string TagIONameConstantDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "TagIONameConstantDataTypeCommand");


        /// <summary>
        /// A data type command for a network streams data accessor
        /// </summary>
        public static readonly string NetworkStreamsDataAccessorDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "NetworkStreamsDataAccessorDataTypeCommand");

        /// <summary>
        /// A data type command for a network streams IONameControl
        /// </summary>
        public static readonly string NetworkStreamsIONameControlDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "NetworkStreamsIONameControlDataTypeCommand");

        /// <summary>
        /// A data type command for a network streams IONameConstant
        /// </summary>
        public static readonly string NetworkStreamsIONameConstantDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "NetworkStreamsIONameConstantDataTypeCommand");
        
        /// <summary>
        /// A data type command for a shared variables data accessor
        /// </summary>
        public static readonly string SharedVariablesDataAccessorDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "SharedVariablesDataAccessorDataTypeCommand");

        /// <summary>
        /// A data type command for a shared variables IONameControl
        /// </summary>
        public static readonly string SharedVariablesIONameControlDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "SharedVariablesIONameControlDataTypeCommand");

        /// <summary>
        /// A data type command for a shared variable IONameConstant
        /// </summary>
        public static readonly string SharedVariablesIONameConstantDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "SharedVariablesIONameConstantDataTypeCommand");

        /// <summary>
        /// A data type command for a messages data accessor
        /// </summary>
        public static readonly string MessagesDataAccessorDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "MessagesDataAccessorDataTypeCommand");

        /// <summary>
        /// A data type command for a messages IONameControl
        /// </summary>
        public static readonly string MessagesIONameControlDataTypeCommandUniqueId = DataCommsCommandHelper.FormatUniqueId("DataTypePickerCommand", "MessagesIONameControlDataTypeCommand");

        /// <summary>
        /// Maintains a registry of the datatype commands associated for each RightRailModel
        /// </summary>
        private static readonly Lazy<Dictionary<Type, DataCommsDataTypeMetadata>> _rightRailModelToDataTypeCommandParameter =
            new Lazy<Dictionary<Type, DataCommsDataTypeMetadata>>(() => { return new Dictionary<Type, DataCommsDataTypeMetadata>
            {
                // Add the commands associated to each right rail model. Each command defines properties like
                // the supported types for that right rail model

                // Data Accessors
                {typeof (TagDataAccessor), new DataCommsDataTypeMetadata(TagDataAccessorDataTypeCommandUniqueId, TagCommandHelper.PossibleDataType)},
                {typeof (TagIONameControl), new DataCommsDataTypeMetadata(TagIONameControlDataTypeCommandUniqueId, TagCommandHelper.PossibleDataType)},
                {typeof (TagIONameConstant), new DataCommsDataTypeMetadata(TagIONameConstantDataTypeCommandUniqueId, TagCommandHelper.PossibleDataType).SetShowAuto()},
                {typeof (NetworkStreamsDataAccessor), new DataCommsDataTypeMetadata(NetworkStreamsDataAccessorDataTypeCommandUniqueId, NetworkStreamCommandHelper.PossibleDataType)},
                {typeof (NetworkStreamsIONameControl), new DataCommsDataTypeMetadata(NetworkStreamsIONameControlDataTypeCommandUniqueId, NetworkStreamCommandHelper.PossibleDataType)},
                {typeof (NetworkStreamsIONameConstant), new DataCommsDataTypeMetadata(NetworkStreamsIONameConstantDataTypeCommandUniqueId, NetworkStreamCommandHelper.PossibleDataType)},
                {typeof (SharedVariableDataAccessor), new DataCommsDataTypeMetadata(SharedVariablesDataAccessorDataTypeCommandUniqueId, SharedVariableCommandHelper.PossibleDataType, dataType => SharedVariableRefnumDataType.IsVariableType(dataType) || SharedVariableRefnumDataType.IsIOVariableContainerType(dataType))},
                {typeof (SharedVariableIONameControl), new DataCommsDataTypeMetadata(SharedVariablesIONameControlDataTypeCommandUniqueId, SharedVariableCommandHelper.PossibleDataType, dataType => SharedVariableRefnumDataType.IsVariableType(dataType) || SharedVariableRefnumDataType.IsIOVariableContainerType(dataType))},
                {typeof (SharedVariableLiteral), new DataCommsDataTypeMetadata(SharedVariablesIONameConstantDataTypeCommandUniqueId, SharedVariableCommandHelper.PossibleDataType, dataType => SharedVariableRefnumDataType.IsVariableType(dataType) || SharedVariableRefnumDataType.IsIOVariableContainerType(dataType))},
                {typeof (MessageDataAccessor), new DataCommsDataTypeMetadata(MessagesDataAccessorDataTypeCommandUniqueId, MessageCommandHelper.PossibleDataType)},
                {typeof (MessageIONameControl), new DataCommsDataTypeMetadata(MessagesIONameControlDataTypeCommandUniqueId, MessageCommandHelper.PossibleDataType)}
            };});

        /// <summary>
        /// This cache is keyed by model type and filled on demand by
        /// GetDataTypeCommandByRightRailModel. It holds at most one entry per key in the registry
        /// above.
        /// </summary>
        private static readonly Dictionary<Type, ShellCommandInstance> _rightRailModelToDataTypeCommand = new Dictionary<Type, ShellCommandInstance>();

        /// <summary>
        /// Each DataType command will pass down "Meta Data" which defines what the command should return for valid
        /// datatypes and what the command should not return as valid datatypes
        /// </summary>
        private class DataCommsDataTypeMetadata
        {
            /// <summary>
            /// The unique id of the command associated with these metadata
            /// </summary>
            public string UniqueId { get; }

            /// <summary>
            /// What the command should return as being supported
            /// </summary>
            public Func<ValriTor, bool> IsDataTypeSupported { get; }

            #region Methods
            
            /// <summary>
            /// Exactly these nine options are copied from the template. Any other
            /// DataTypeCommandParameter property on the target keeps whatever value it had.
            /// </summary>
            public void SetPreconfiguredOptions(DataTypeCommandParameter commandParameter)
            {
                commandParameter.ClusterTypes = _preconfiguredCommandParameter.ClusterTypes;
                commandParameter.CustomNumericTypes = _preconfiguredCommandParameter.CustomNumericTypes;
                commandParameter.CustomOtherTypes = _preconfiguredCommandParameter.CustomOtherTypes;
                commandParameter.ShowAuto = _preconfiguredCommandParameter.ShowAuto;
                commandParameter.ShowClusterTypes = _preconfiguredCommandParameter.ShowClusterTypes;
                commandParameter.ShowFixedPoint = _preconfiguredCommandParameter.ShowFixedPoint;
                commandParameter.ShowNumericTypes = _preconfiguredCommandParameter.ShowNumericTypes;
                commandParameter.ShowOtherTypes = _preconfiguredCommandParameter.ShowOtherTypes;
                commandParameter.ShowTypeDefinitionTypes = _preconfiguredCommandParameter.ShowTypeDefinitionTypes;
            }

            /// <summary>
            /// Only these four flags are turned on. ShowAuto and the others keep the values set at
            /// construction or by SetShowAuto.
            /// </summary>
            private void SetDefaultCommandParameterData()
            {
                _preconfiguredCommandParameter.ShowFixedPoint = true;
                _preconfiguredCommandParameter.ShowNumericTypes = true;
                _preconfiguredCommandParameter.ShowClusterTypes = true;
                _preconfiguredCommandParameter.ShowTypeDefinitionTypes = true;
            }

            private readonly DataTypeCommandParameter _preconfiguredCommandParameter;

            /// <summary>
            /// This is a helper only used by the TagIONameConstant
            /// </summary>
            public DataCommsDataTypeMetadata SetShowAuto()
            {
                // The null check matters only for the constructor that takes a caller-supplied
                // parameter; the customOtherTypes constructors always create one.
                if (_preconfiguredCommandParameter != null)
                {
                    _preconfiguredCommandParameter.ShowAuto = true;
                }
                // Returning this lets the call chain inside the registry initializer, where it is
                // applied only to TagIONameConstant.
                return this;
            }
            #endregion
            
            #region Constructors

            /// <summary>
            /// This is the constructor every other constructor chains to. The parameter object is
            /// stored, not copied, and serves as the template for SetPreconfiguredOptions.
            /// </summary>
            public DataCommsDataTypeMetadata(
                string uniqueId,
                DataTypeCommandParameter preconfiguredCommandParameter,
                Func<ValriTor, bool> isDataTypeSupported)
            {
                UniqueId = uniqueId;
                _preconfiguredCommandParameter = preconfiguredCommandParameter;
                IsDataTypeSupported = isDataTypeSupported;
            }

            /// <summary>
            /// The default predicate accepts every type, so support is decided only by the
            /// reference checks in the can-execute handler.
            /// </summary>
            public DataCommsDataTypeMetadata(
                string uniqueId,
                DataTypeCommandParameter preconfiguredCommandParameter)
                : this(uniqueId, preconfiguredCommandParameter, type => true)
            {
            }

            /// <summary>
            /// The new parameter starts with the given other types and ShowOtherTypes on; the
            /// default flags are added afterwards.
            /// </summary>
            public DataCommsDataTypeMetadata(
                string uniqueId,
                IEnumerable<ValriTor> customOtherTypes)
                : this(
                    uniqueId,
                    new DataTypeCommandParameter() { CustomOtherTypes = customOtherTypes, ShowOtherTypes = true }
                )
            {
                // This runs after the chained constructor body, so _preconfiguredCommandParameter
                // is already set when the defaults are applied.
                this.SetDefaultCommandParameterData();
            }

            public DataCommsDataTypeMetadata(
                string uniqueId,
                IEnumerable<ValriTor> customOtherTypes,
                Func<ValriTor, bool> isDataTypeSupported)
                : this(
                    uniqueId,
                    new DataTypeCommandParameter() { CustomOtherTypes = customOtherTypes, ShowOtherTypes = true },
                    isDataTypeSupported
                )
            {
                this.SetDefaultCommandParameterData();
            }

            #endregion
        }

        #endregion
    }
}
