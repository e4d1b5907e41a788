/*
 * Wraps a MATLAB parameter row for the table and serves as the data type gallery editor for it.
 * CreateCommandContent fills the configuration pane with data type and input/output groups. The
 * gallery reads SelectedDataType and SelectedDataOption to show the current choice, checks options
 * with IsCompatibleOption, and calls SetDataType to write a new type. SetDataType runs inside a
 * user transaction and keeps the array rank of the current type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Wraps a Matlab parameter for use within a <see cref="ContentTableViewModel"/>.
    /// </summary>
    public class MatlabParameterViewModel : ExternalLibraryParameterViewModel, IDataTypeGalleryEditor
    {
        /// <summary>
        /// Constructor for MatlabParameterViewModel.
        /// </summary>
        /// <param name="rowContent">The underlying <see cref="IRowContent"/>.</param>
        /// <param name="dataSource">The data source to which the IRowContent belongs.</param>
        /// <param name="tableViewModel">The table in which the view model is represented.</param>
        public MatlabParameterViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource,
                                 ContentTableViewModel tableViewModel) : base(rowContent, dataSource, tableViewModel)
        {
        }

        /// <summary>
        /// Passes the parameter's Input straight through from Parameter, with no copy or caching.
        /// </summary>
        internal ExternalLibraryDiagramParameter Input
        {
            get { return Parameter.Input; }
        }

        internal ExternalLibraryDiagramParameter Output
        {
            get { return Parameter.Output; }
        }

        /// <summary>
        /// The base content is added first; each using scope closes its pane or group, so commands
        /// added inside it belong to that group.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ExternalLibraryCommands.DataTypeGroupCommand))
                {
                    TypePickerHelpers.AddTypePicker(context, MatlabParameterCommands.ChooseDataTypeCommand);
                    context.Add(MatlabParameterCommands.ChooseShapeCommand);
                    // The dimension box accepts only UInt32 values from 0 to 99.
                    context.Add(MatlabParameterCommands.ChooseDimensionCommand, new NumericTextBoxFactory(PFTypes.UInt32, new Controls.Range<UInt32>(0, 99)));
                    context.Add(MatlabParameterCommands.ChooseOrientationCommand);
                }
                using (context.AddGroup(MatlabParameterCommands.InputOutputGroupCommand))
                {
                    // These three radio buttons in the input/output group use the configuration
                    // pane radio button factory.
                    context.Add(MatlabParameterCommands.RadioButtonInputCommand, RadioButtonFactory.ForConfigurationPane);
                    context.Add(MatlabParameterCommands.RadioButtonOutputCommand, RadioButtonFactory.ForConfigurationPane);
                    context.Add(MatlabParameterCommands.RadioButtonInputAndOutputCommand, RadioButtonFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Casts Parameter to MatlabParameter, so a parameter of another type throws
        /// InvalidCastException here.
        /// </summary>
        public ValriTor DataType
        {
            get { return ((MatlabParameter)Parameter).DataType; }
        }

        /// <summary>
        /// The gallery matches options against this value, which is DataType passed through
        /// MatlabParameterDataTypeHelper.GetElementTypeIfNonTypeDefedArray, rather than against
        /// DataType itself.
        /// </summary>
        public ValriTor SelectedDataType
        {
            get { return MatlabParameterDataTypeHelper.GetElementTypeIfNonTypeDefedArray(DataType); }
        }

        /// <summary>
        /// Only an AutoDataTypeOption reports Compatible; every other option reports NotCompatible.
        /// </summary>
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            if (dataTypeOption is AutoDataTypeOption)
            {
                return PropertyTypeCompatibility.Compatible;
            }
            else
            {
                return PropertyTypeCompatibility.NotCompatible;
            }
        }

        /// <summary>
        /// Must be set before SelectedDataOption is read, because FirstOrDefault on a null sequence
        /// throws ArgumentNullException.
        /// </summary>
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        public DataTypeOption SelectedDataOption
        {
            get
            {
                // A typedef is matched first by its qualified type definition name. If no
                // registered option has that name, the code falls through to the general
                // compatibility search.
                if(SelectedDataType.IsTypedef())
                {
                    QualifiedName typedefQualifiedName = SelectedDataType.GetTypeDefinitionQualifiedName();
                    DataTypeOption option = RegisteredOptions.FirstOrDefault(
                        o => o.DataType.GetTypeDefinitionQualifiedName().Equals(typedefQualifiedName));
                    if (option != null)
                    {
                        return option;
                    }
                }
                // Auto options are skipped so that a concrete type is shown. The result is the
                // first compatible option, or null when none matches.
                return RegisteredOptions.FirstOrDefault(o => !(o is AutoDataTypeOption) && o.IsCompatibleType(SelectedDataType));
            }
        }

        public void SetDataType(DataTypeOption dataTypeOption)
        {
            MatlabParameter matlabParameter = (MatlabParameter)Parameter;
            ValriTor newType = dataTypeOption.DataType;
            using (IActiveTransaction tx = matlabParameter.TransactionManager.BeginTransaction("Set Parameter Type", TransactionPurpose.User))
            {
                // A string type gets rank 0; any other type takes its rank from the current
                // DataType. For example, if the helper returns 2 for the current type, the new
                // type is made into an array of rank 2.
                int currentRank = newType.IsString() ? 0 : MatlabParameterDataTypeHelper.GetRankIfNonTypeDefedArray(matlabParameter.DataType);
                matlabParameter.SetDataType(newType.MakeArray(currentRank), true);
                tx.Commit();
            }
        }

        /// <summary>
        /// No terminal is configured through this editor, so the value is always null.
        /// </summary>
        public Terminal TerminalToConfigure
        {
            get { return null; }
        }

        /// <summary>
        /// The editor's view model is this object itself.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return this; }
        }

        /// <summary>
        /// Uses the parameter's transaction manager, which is the same one SetDataType uses.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get { return Parameter.TransactionManager; }
        }
    }
}
