using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This class represents the data in a row in the TypeDefinitionMemberListTable,
    /// a grid that lists all the fields and properties of a given Typedef.
    /// </summary>
    internal abstract class TypeDefinitionMemberRowContent : TypeDefinitionMemberRowContentBase, IModelObserver
    {
        /// <summary>
        /// Model of the Element being used as the member of the instance or typedef.
        /// </summary>
        [SuppressMessage(FxCopCategories.Design, FxCopIds.ComplexInterface)]
        public Content Member { get; }

        /// <summary>
        /// The ViewModel that holds the TypeDefinitionMemberRowContent and provides the data for the cell to view
        /// </summary>
        public TypeDefinitionMemberViewModel MemberViewModel { get; }

        /// <summary>
        /// Constructor for a TypeDefinitionMemberRowContent.
        /// </summary>
        /// <param name="dataSource">The TypeDefinitionMemberItemDataSource to hold this content.</param>
        /// <param name="memberViewModel">TypeDefinitionMemberViewModel this content is built from.</param>
        /// <param name="path">The PathData to uniquely identify this content.</param>
        private protected TypeDefinitionMemberRowContent(TypeDefinitionMemberItemDataSourceBase dataSource, TypeDefinitionMemberViewModel memberViewModel, PathData path)
            : base(dataSource, path)
        {
            MemberViewModel = memberViewModel;
            // This assumes the view model's element is Content, and the cast throws otherwise. The
            // observer is attached here and must be removed through UnregisterObservers.
            Member = (Content)memberViewModel.Element;
            Member.AddObserver(this);
        }

        /// <inheritdoc/>
        public override IEnumerable<object> AvailableValues(IDataColumn column)
        {
            // Only the access scope column offers a fixed set of choices taken from the column
            // itself.
            return column == DataSource.MemberAccessScopeColumnDescriptor.Column ? column.AvailableValues : base.AvailableValues(column);
        }

        /// <summary>
        /// Removes the specified element and its subelements from the data source.
        /// </summary>
        /// <param name="deletedElement">The element being deleted.</param>
        protected void DeleteRowContent(Element deletedElement)
        {
            // The matching row is found by reference to the element. If no row exists, the
            // element's subcomponents are not visited either.
            var rowContent = DataSource.OfType<TypeDefinitionMemberRowContent>().FirstOrDefault(rc => rc.Member == deletedElement);
            if (rowContent == null)
            {
                return;
            }

            // For some types of nodes, subcomponents exist that are hooked up to the model.
            // This leads to subcomponents being deleted and added, and we need to do the same for their row contents here.
            foreach (var subComponent in deletedElement.Components)
            {
                // Subcomponent rows are removed first, depth first, so no child row outlives its
                // parent.
                DeleteRowContent(subComponent);
            }

            // The observer is removed before the row is removed, so a detached row stops receiving
            // model events.
            rowContent.UnregisterObservers();
            DataSource.RemoveItemAt(ListHelper.IndexOf<IRowContent>(DataSource, rowContent));
        }

        internal virtual void UnregisterObservers()
        {
            Member.RemoveObserver(this);
        }

        /// <inheritdoc />
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
        
        internal void SetAndNotifyRowValueChanged(IDataColumn column, object newValue)
        {
            if (IsEditable(column))
            {
                var oldValue = GetValue(column);
                // The value is stored without going through SetValue, so the model is not updated.
                // This only refreshes the displayed cell.
                TypeDefinitionMemberRowContentBaseValues[column] = newValue;
                DataSource.NotifyRowColumnValueChanged(
                    this,
                    ListHelper.IndexOf<IRowContent>(DataSource, this),
                    column,
                    oldValue,
                    newValue);
            }
        }
    }
}
