/*
 * Builds the view model for a JavaScript library over a JSLibraryDataSource grid model. For
 * editable grids, it turns off column adding once a column has been added.
 */
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Core;
using NationalInstruments.Design.ViewModelProviders;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.Shell;
using Controls = NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.VireoTarget.JSLibrary.Resources;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// ViewModel for the JSLibrary.
    /// </summary>
    public class JSLibraryViewModel : NationalInstruments.ExternalCode.Design.ExternalLibraryViewModel
    {
        /// <summary>
        /// Constructs a new <see cref="JSLibraryViewModel"/>.
        /// </summary>
        /// <param name="library">Source model for the library that this is a view for.</param>
        public JSLibraryViewModel(JSLibraryDefinition library)
            : base(library, new JSLibraryDataSource(library))
        {
            // The guards here and below return silently, with no column handler attached, when the
            // base exposes no grid model or a grid model of another type.
            if (DataGridModel == null)
            {
                return;
            }
            var viewModel = DataGridModel as JSLibraryDataSource;
            if (viewModel == null)
            {
                return;
            }
            // The handler stays subscribed to this data source for its lifetime and runs for each
            // added column.
            viewModel.ColumnAdded += ColumnAdded;
        }

        private void ColumnAdded(NationalInstruments.Controls.Tables.ColumnEventArgs args)
        {
            // A read-only grid is left alone. For an editable grid, the flag is cleared on the
            // first added column and is never set back here.
            if (!DataGridModel.ReadOnly)
            {
                DataGridModel.AllowAddingColumns = false;
            }
        }
    }
}
