using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// The row content class for .NET namespace rows in the .NET interface editor's table
    /// </summary>
    internal class DotNetNamespaceRowContent : DotNetContentTableRowContent
    {
        /// <summary>
        /// Gets the underlying namespace string
        /// </summary>
        public string DotNetNamespace { get; }

        /// <summary>
        /// Gets the <see cref="DotNetTypeRowContent"/> for those (exported) .NET types under this .NET namespace 
        /// </summary>
        public IList<DotNetTypeRowContent> DotNetTypeRowContents { get; }

        /// <summary>
        /// Gets the <see cref="DotNetNamespaceModel"/> associated with this .NET namespace 
        /// </summary>
        public DotNetNamespaceModel NamespaceModel
        {
            get { return Model as DotNetNamespaceModel; }
        }

        // namespace row's palette items count is the sum of the palette items counts of its exported type rows
        internal override int PaletteItemsCount =>
            DotNetTypeRowContents
                .Where(row => row.SelectedToExport != null && row.SelectedToExport.Value)
                .Select(row => row.PaletteItemsCount)
                .Sum();

        /// <summary>
        /// Initializes a new instance of <see cref="DotNetNamespaceRowContent"/> class with the .NET namespace name
        /// and its associated <see cref="DotNetNamespaceModel"/>
        /// </summary>
        public DotNetNamespaceRowContent(DotNetInterfaceDocumentDataSource documentDataSource, string dotNetNamespace,
            DotNetNamespaceModel namespaceModel) : base(documentDataSource, namespaceModel)
        {
            DotNetNamespace = dotNetNamespace;
            // Filled by DotNetTypeRowContent constructors, which add themselves to this list.
            DotNetTypeRowContents = new List<DotNetTypeRowContent>();

            Path = new PathData(DotNetNamespace) {DisplayName = DotNetNamespace};
        }

        /// <inheritdoc />
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            // Namespace cells are never edited directly; export state comes only from the child
            // type rows.
            throw new System.InvalidOperationException("For .NET namespace row, user is not allowed to set row values and update model values");
        }

        /// <inheritdoc />
        internal override void CreateModel()
        {
            Model = DotNetInterface.CreateUninitializedNamespaceModel(DotNetNamespace);
        }

        /// <inheritdoc />
        internal override void RemoveModel()
        {
            DotNetInterface.RemoveNamespace(NamespaceModel);
        }

        #region Folder Display Name
        /// <summary>
        /// Determines the display name for this .NET namespace row content by appending
        /// the number of methods/fields to the namespace name if the namespace is selected
        /// for export. Displays just the .NET namespace name if unselected.
        /// </summary>
        public override string ComputeDisplayName()
        {
            // Only an explicit false hides the count, so a partial (null) state still shows the
            // count of checked types.
            return SelectedToExport != null && !SelectedToExport.Value
                ? DotNetNamespace
                : string.Format(CultureInfo.CurrentCulture,
                    DotNetInterfaceCategoryDescriptions.SelectedPaletteItemsCountDisplayString, DotNetNamespace,
                    PaletteItemsCount);
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
            var typeModel = newComponent as DotNetTypeModel;
            if(typeModel != null)
            {
            // First throws if the added type has no row here, so every type model needs a matching
            // row created earlier.
            var typeRowContentByType = DotNetTypeRowContents.First(typeRow => typeRow.DotNetType == typeModel.DotNetType);
            typeRowContentByType.UpdateModelAndDisplayName(typeModel);
            // Adding a type model can change how many children are exported, so the tri-state is
            // recomputed.
            UpdateSelectedToExportBasedOnTypeRows();
            }
        }
        #endregion
        internal void InitializeSelectToExport()
        {
            // Sets the initial state from the type rows, without going through the
            // SelectedToExport setter.
            InitializeSelectToExport(GetSelectToExportValueBasedOnTypeRows());
        }

        /// <summary>
        /// Updates the namespace row content's SelectedToExport value based on whether all/some/none of its child type rows are
        /// selected to export
        /// </summary>
        internal void UpdateSelectedToExportBasedOnTypeRows()
        {
            SelectedToExport = GetSelectToExportValueBasedOnTypeRows();
        }

        private bool? GetSelectToExportValueBasedOnTypeRows()
        {
            var totalTypeRows = DotNetTypeRowContents.Count;
            // Unlike the palette count, a null child state counts as not exported here.
            var exportedTypeRows = DotNetTypeRowContents.Count(v => v.SelectedToExport.HasValue && v.SelectedToExport.Value);

            // Mark Namespace row as selected if all its type rows are checked
            if (totalTypeRows == exportedTypeRows)
            {
                // With no type rows both counts are zero, so an empty namespace reads as selected.
                return true;
            }
            
            // Marks namespace row as unselected if none of its type rows are checked
            if (exportedTypeRows == 0)
            {
                return false;
            }

            // Null is the indeterminate state, shown when only some type rows are checked.
            return null;
        }
    }
}
