/*
 * Binds the rank, rows and columns editors of the array configure group to fresh data models over
 * the selected array viewer proxies; both the constructor and later selection changes go through
 * UpdateFromElements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon group for Array specific controls
    /// </summary>
    public partial class ArrayViewerConfigureRibbonGroup : RibbonGroup
    {
        private ArrayRankDataModel _arrayRankModel;
        private ArrayDimensionDataModel _rowsDataModel;
        private ArrayDimensionDataModel _columnsDataModel;

        /// <summary>
        /// Ctor
        /// </summary>
        public ArrayViewerConfigureRibbonGroup(IEnumerable<ArrayViewerProxy> elements)
        {
            // InitializeComponent must run first, since it creates the editor fields that
            // UpdateFromElements sets DataContext on.
            InitializeComponent();
            UpdateFromElements(elements);
        }

        /// <summary>
        /// Initializes the ribbon with the selected Array(s)
        /// </summary>
        /// <param name="models">Array viewer proxies from selected elements</param>
        public void UpdateFromElements(IEnumerable<ArrayViewerProxy> models)
        {
            // Each call replaces all three models, so no editor keeps a data model from an earlier
            // selection.
            _arrayRankModel = new ArrayRankDataModel(models);
            _arrayRankEditor.DataContext = _arrayRankModel;

            // Vertical makes this model edit VisibleRows and horizontal makes the next one edit
            // VisibleColumns, per the identifier choice in ArrayDimensionDataModel.
            _rowsDataModel = new ArrayDimensionDataModel(models, Orientation.Vertical);
            _arrayRowsEditor.DataContext = _rowsDataModel;

            _columnsDataModel = new ArrayDimensionDataModel(models, Orientation.Horizontal);
            _arrayColumnsEditor.DataContext = _columnsDataModel;
        }
    }
}
