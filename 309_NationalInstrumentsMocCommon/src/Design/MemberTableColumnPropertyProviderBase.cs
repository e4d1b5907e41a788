/*
 * Supplies the member table with one column value: a bool per row, computed by IsPropertyAccessor,
 * that reports whether the row's member path has a parent path whose last segment is non-null.
 * MemberTableColumnPropertyProvider appends its own descriptor to this list.
 */
using System.Collections.Generic;
using System.ComponentModel;

using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

 namespace NationalInstruments.MocCommon.Design
{
    internal class MemberTableColumnPropertyProviderBase : ColumnPropertyProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberTableColumnPropertyProviderBase"/> class.
        /// </summary>
        public MemberTableColumnPropertyProviderBase(SctDataViewerBehavior behavior)
            : base(behavior)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            return new List<PropertyDescriptor>
            {
                CreatePropertyDescriptor<bool>((rowViewModel, columnDescriptor) => IsPropertyAccessor(rowViewModel, columnDescriptor))
            };
        }

        private bool IsPropertyAccessor(SctRowViewModel rowViewModel, NationalInstruments.Controls.Tables.Model.ColumnDescriptor columnDescriptor)
        {
            // Every row passed here must be a TypeDefinitionMemberRowViewModelBase whose
            // RowContent is a TypeDefinitionMemberRowContentBase; otherwise these direct casts
            // throw InvalidCastException.
            return ((TypeDefinitionMemberRowContentBase)((TypeDefinitionMemberRowViewModelBase)rowViewModel).RowContent).Path.GetParentPath().Last != null;
        }
    }
}
