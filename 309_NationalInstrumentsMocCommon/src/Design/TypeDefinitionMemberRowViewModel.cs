using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel class that provides the data that the TypeDefinitionMemberStructureTable view will use to present
    /// the SctRowViewModels (visual rows) to the user.
    /// </summary>
    internal abstract class TypeDefinitionMemberRowViewModel : TypeDefinitionMemberRowViewModelBase
    {
        public TypeDefinitionMemberSourceTableViewModel MemberSourceTableViewModel => (TypeDefinitionMemberSourceTableViewModel)SctViewModel;

        /// <summary>
        /// RowContent for this sct row. The cells in the row don't match or overwrite model content,
        /// so we store that here.
        /// </summary>
        [SuppressMessage(FxCopCategories.Design, FxCopIds.ComplexInterface)]
        public TypeDefinitionMemberRowContent MemberRowContent => (TypeDefinitionMemberRowContent)RowContent;
        
        /// <summary>
        /// Constructor for VM, something derived classes need for constructing this base class.
        /// </summary>
        /// <param name="rowContent">The content in the row that will be bound to the cells in the various columns.</param>
        /// <param name="sctViewModel">The sctVm that manages all rows.</param>
        private protected TypeDefinitionMemberRowViewModel(TypeDefinitionMemberRowContent rowContent, SctViewModel<IRowContent> sctViewModel) : base(rowContent, sctViewModel)
        {
        }

        /// <inheritdoc/>
        public override void SetCellValue(IDataColumn column, object value)
        {
            // When rows are selected, the edit applies to every selected row that accepts it, not
            // only this one.
            if (SctViewModel.SelectedRowRanges.Any())
            {
                var rowRanges = new List<DataRowRange>();
                foreach (var rowViewModel in MemberSourceTableViewModel.SelectedViewModels.Cast<TypeDefinitionMemberRowViewModel>())
                {
                    // Editability and CanSetCellValue are both checked on each selected row.
                    if (rowViewModel.CanSetCellValue(column) && rowViewModel.RowContent.IsEditable(column))
                    {
                        rowRanges.Add(DataRowRange.CreateSingleRange(rowViewModel.GetGlobalIndex()));
                    }
                }
                // If no selected row qualifies, this passes an empty list.
                SctViewModel.SetValue(column, value, rowRanges);
            }
            else
            {
                SctViewModel.SetValue(column, value, new List<DataRowRange>{DataRowRange.CreateSingleRange(this.GetGlobalIndex())});
            }
        }

        /// <summary>
        /// Determines if the cell value can be set.
        /// </summary>
        /// <returns>A boolean indicating if the cell value can be set.</returns>
        protected virtual bool CanSetCellValue(IDataColumn column)
        {
            return true;
        }

        public override bool IsEditable(IDataColumn column)
        {
            // Every cell becomes read only when the typedef view is read only.
            return base.IsEditable(column) && !MemberSourceTableViewModel.TypeDefinitionViewModel.IsReadOnly;
        }
    }
}
