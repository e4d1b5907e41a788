using NationalInstruments.ComponentModel;
using NationalInstruments.Controls.Tables.Model;
namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Provides extensions to the <see cref="TableRowViewModel"/> for simplifying common operations.
    /// </summary>
    public static class TableRowViewModelExtensions
    {
        /// <summary>
        /// Gets the global index associated with the row.
        /// </summary>
        /// <param name="row">The row of the <see cref="TableRowViewModel"/> </param>
        public static int GetGlobalIndex(this TableRowViewModel row)
        {
            return row.TableViewModel.GetGlobalRowIndex(row);
        }

        /// <summary>
        /// Gets the local index associated with the row.
        /// </summary>
        /// <param name="row">The row of the <see cref="TableRowViewModel"/>.</param>
        public static int GetLocalIndex(this TableRowViewModel row)
        {
            return row.TableViewModel.GetLocalRowIndex(row);
        }

        /// <summary>
        /// Gets a value specifying whether or not a row is expanded.
        /// </summary>
        /// <param name="row">The row of the <see cref="TableRowViewModel"/>.</param>
        public static bool IsExpanded(this TableRowViewModel row)
        {
            // Root rows with no parent always count as expanded.
            if (row.Parent == null)
            {
                return true;
            }

            TableRowViewModel currentRow = row.Parent;

            // The row is expanded only when no ancestor up to the root has collapsed its children.
            bool isExpanded = !currentRow.AreChildrenCollapsed;
            // The walk stops at the first collapsed ancestor, or when it runs past the root.
            while (isExpanded && currentRow != null)
            {
                // Walk up tree until we are collapsed or hit the parent (which means we're expanded)
                isExpanded = !currentRow.AreChildrenCollapsed;
                currentRow = currentRow.Parent;
            }

            return isExpanded;
        }
    }
}
