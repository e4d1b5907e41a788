using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Input;
using NationalInstruments.Controls.Tables.Input.DataTypes.CellEditors;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.Annotations;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.FunctionPrototype;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Represents the row in a table that contains a matlab entry point.
    /// </summary>
    internal class MatlabEntryPointRowContent : ExternalLibraryEntryPointRowContent, IQueryService
    {
        /// <summary>
        /// Gets the MatlabDataSource corresponding to this row.
        /// </summary>
        [NotNull]
        private MatlabDataSource MatlabDataSource
        {
            // This cast assumes DataSource is a MatlabDataSource, which the constructor's
            // parameter type ensures.
            get { return (MatlabDataSource) DataSource; }
        }

        /// <summary>
        /// Class that represents a button added to a cell at run-time.
        /// </summary>
        private class AddParameterCellButtonViewModel : ICellButtonViewModel
        {
            /// <summary>
            /// This cast assumes the button only sits on MatlabEntryPointViewModel rows. On any
            /// other row type it throws InvalidCastException.
            /// </summary>
            public void Clicked([NotNull] TableRowViewModel row, IDataColumn column)
            {
                ((MatlabEntryPointViewModel)row).AddMatlabParameter();
            }

            public string Text
            {
                get;
                private set;
            }

            public HorizontalAlignment HorizontalAlignment
            {
                get;
                private set;
            }

            public double MinWidth
            {
                get;
                private set;
            }

            /// <summary>
            /// MinWidth is never set, so it stays 0.
            /// </summary>
            public AddParameterCellButtonViewModel()
            {
                Text = LocalizedStrings.MatlabDocument_AddParameterButtonContent;
                HorizontalAlignment = HorizontalAlignment.Right;
            }
        }

        /// <summary>
        /// Initializes an instance of the MatlabEntryPointRowContent class.
        /// </summary>
        /// <param name="dataSource">The MatlabDataSource corresponding to this MatlabEntryPointRowContent.</param>
        /// <param name="entryPoint">The entry point for this MatlabEntryPointRowContent.</param>
        public MatlabEntryPointRowContent([NotNull] MatlabDataSource dataSource, [NotNull] MatlabEntryPoint entryPoint)
            : base(dataSource, entryPoint)
        {
            //In the base class, only ExternalLibraryDataSource.MemberPathColumnDescriptor.Column and ExternalLibraryDataSource.NameTreeColumnDescriptor.Column is set as RowContent constructor.
            //Here we add path on MemberPathColumnDescriptor.Column and name on NameTreeColumnDescriptor.Column for compatibility.
            SetValue(ExternalLibraryDataSource.MemberPathColumnDescriptor.Column, Path);
            SetValue(ExternalLibraryDataSource.NameTreeColumnDescriptor.Column, entryPoint.UserFacingName);
            // The prototype cell is seeded with the current prototype. Model changes later refresh
            // it through SetAndNotifyRowValueChanged.
            SetValue(MatlabDataSource.PrototypeColumnDescriptor.Column, entryPoint.FunctionPrototype);
            SetValue(MatlabDataSource.AddParameterButtonColumnDescriptor.Column,
                new AddParameterCellButtonViewModel());

            // Observes the library definition, each parameter, and each parameter's input and
            // output diagram parameters. DeleteRowContent removes the same set, so the two lists
            // must stay in step.
            dataSource.LibraryDefinition.AddObserver(this);
            foreach (MatlabParameter matlabParameter in entryPoint.Parameters)
            {
                ObserveMatlabParameter(matlabParameter);
            }
        }

        /// <summary>
        /// Indicates that the specified component has been added to this component tracker. This is used to track
        /// components on statically typed properties as well as components in containers. 
        /// </summary>
        /// <param name="owner">
        /// The owner for which the component was added. This will not be modified in a transaction.
        /// </param>
        /// <param name="newComponent">The new component.</param>
        /// <param name="insertedAtIndex">
        /// The insert index position in the container or list specified in this component.
        /// If this component represents a statically typed property, the value will be -1. The performance
        /// of this call has a large effect on the performance of transactions with large
        /// numbers of component state modifications.
        /// </param>
        /// <param name="transactionItem">The transaction item for which this component state operation is nested.</param>
        public override void ComponentAdded(Element owner, Element newComponent,
            int insertedAtIndex, [NotNull] TransactionItem transactionItem)
        {
            // Only components added directly to this entry point are handled here. Everything else
            // goes straight to the base.
            if (owner == EntryPoint)
            {
                // Finds the new component by reference among the entry point's MatlabParameters.
                // Any other kind of component gives null and is skipped.
                MatlabParameter parameter =
                    EntryPoint.Parameters.OfType<MatlabParameter>()
                        .FirstOrDefault(parameter1 => parameter1 == newComponent);

                if (parameter != null)
                {
                    // The order is: add the parameter's row under this row, refresh the prototype,
                    // then start observing the new parameter.
                    MatlabDataSource.AddParameterRowContent(parameter, this);
                    SetAndNotifyRowValueChanged(MatlabDataSource.PrototypeColumnDescriptor.Column,
                       ((MatlabEntryPoint)EntryPoint).FunctionPrototype);

                    ObserveMatlabParameter(parameter);
                }
            }
            // The base is called for every addition, including the skipped ones.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <summary>
        /// Indicates that the specified component has been removed from this component tracker. This is used to track
        /// components on statically typed properties as well as components in containers.
        /// </summary>
        /// <param name="owner">
        /// The owner for which the component was removed. This will not be modified in a transaction.
        /// </param>
        /// <param name="oldComponent">The old component.</param>
        /// <param name="transactionItem">The transaction item for which this component state operation is nested.</param>
        public override void ComponentRemoved(Element owner, [NotNull] Element oldComponent,
            [NotNull] TransactionItem transactionItem)
        {
            // Reacts to any removed MatlabParameter whatever its owner. It stops observing the
            // parameter and refreshes the prototype.
            var parameter = oldComponent as MatlabParameter;
            if (parameter != null)
            {
                StopObservingMatlabParameter(parameter);
                SetAndNotifyRowValueChanged(
                    MatlabDataSource.PrototypeColumnDescriptor.Column,
                    ((MatlabEntryPoint) EntryPoint).FunctionPrototype);
            }
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <summary>
        /// This method is called by the source element, whenever the PropertyChanged is raised.
        /// We can then overload this method to hard-set some properties as this property is changed.
        /// </summary>
        /// <param name="modelElement">
        /// The model element.
        /// </param>
        /// <param name="propertyName">
        /// The property name for this node.
        /// </param>
        /// <param name="transactionItem">
        /// The transaction item for which this component state operation is nested, or null if it does not
        /// happen in a transaction.
        /// </param>
        public override void ModelPropertyChanged(
            [NotNull] Element modelElement, [NotNull] string propertyName, [NotNull] TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement,propertyName,transactionItem);

            // The base runs first. The prototype is then refreshed when an observed element's
            // path, visibility or name changes, or when any property of the entry point itself
            // changes.
            if (propertyName.Equals("PlatformAgnosticPathToLibrary")
                || propertyName.Equals("Visible") 
                || propertyName.Equals("Name")
                || (modelElement == EntryPoint))
            {
                SetAndNotifyRowValueChanged(MatlabDataSource.PrototypeColumnDescriptor.Column,
                    ((MatlabEntryPoint)EntryPoint).FunctionPrototype);
            }
        }

        #region IQueryService Members

        /// <summary>
        /// Queries for the specified service.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the service to query.
        /// </typeparam>
        /// <returns>
        /// The query results.
        /// </returns>
        [NotNull]
        public QueryResult<T> QueryService<T>() where T : class
        {
            // Service queries are answered by the entry point model, not by this row.
            return ((MatlabEntryPoint)EntryPoint).QueryService<T>();
        }

        #endregion

        /// <summary>
        /// Indicates whether the data at the specified index is editable.
        /// </summary>
        /// <param name="column">
        /// The column.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified column is editable; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsEditable(IDataColumn column)
        {
            // These three columns are reported as editable regardless of what the base class
            // decides.
            if (column == MatlabDataSource.AddParameterButtonColumnDescriptor.Column
                || column == MatlabDataSource.PrototypeColumnDescriptor.Column
                || column == MatlabDataSource.DataTypeColumnDescriptor.Column)
            {
                return true;
            }
            return base.IsEditable(column);
        }

        /// <summary>
        /// Handles the value set event of the underlying rowContent;
        /// derived classes should override this to update the model after the cell value conversion, validation, and parsing
        /// operations has been applied.
        /// </summary>
        /// <param name="column">The changed column; or <c>null</c> if the row's value has changed.</param>
        /// <param name="newValue">The new value set.</param>
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            // The value for these columns is kept in the row's own values. The base handler still
            // runs afterwards for every column.
            if (column == MatlabDataSource.AddParameterButtonColumnDescriptor.Column
                || column == MatlabDataSource.PrototypeColumnDescriptor.Column
                || column == MatlabDataSource.DataTypeColumnDescriptor.Column)
            {
                // Only set the model property if the row is editable
                // But we need to set the content so the back end knows what the user set.
                _values[column] = newValue;
            }
            base.UpdateModelOnCellValueSet(column, newValue);
        }

        /// <summary>
        /// Deletes this row from the underlying model.
        /// </summary>
        public override void DeleteRowContent()
        {
            // Undoes the constructor's registrations: first the library definition, then each
            // current parameter. Parameters removed earlier were already unregistered in
            // ComponentRemoved.
            DataSource.LibraryDefinition.RemoveObserver(this);

            foreach (MatlabParameter matlabParameter in ((MatlabEntryPoint)Model).Parameters)
            {
                StopObservingMatlabParameter(matlabParameter);
            }

            base.DeleteRowContent();
        }

        /// <summary>
        /// Adds the specified MatlabParameter as an observer.
        /// </summary>
        /// <param name="parameter">
        /// The MatlabParameter to observe.
        /// </param>
        private void ObserveMatlabParameter(MatlabParameter parameter)
        {
            // Registers on the parameter and on its input and output diagram parameters. Either of
            // those may be null and is then skipped. The early return on a null output is the same
            // as skipping it.
            parameter.AddObserver(this);
            MatlabDiagramParameter input = parameter.Input;
            if (input != null)
            { 
                input.AddObserver(this);
            }
            MatlabDiagramParameter output = parameter.Output;
            if (output == null)
            { 
                return; 
            }
            output.AddObserver(this);
        }

        /// <summary>
        /// Removes the specified MatlabParameter as an observer.
        /// </summary>
        /// <param name="parameter">
        /// The MatlabParameter to stop observing.
        /// </param>
        private void StopObservingMatlabParameter(MatlabParameter parameter)
        {
            // Mirrors ObserveMatlabParameter, reading Input and Output at the time of removal.
            parameter.RemoveObserver(this);
            MatlabDiagramParameter input = parameter.Input;
            if (input != null)
            { 
                input.RemoveObserver(this);
            }
            MatlabDiagramParameter output = parameter.Output;
            if (output == null)
            { 
                return; 
            }
            output.RemoveObserver(this);
        }
    }
}
