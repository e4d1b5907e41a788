/*
 * Fills the source table for a .NET interface definition as a flat list of rows: each namespace
 * row is followed directly by its type rows, and a running index gives each row its position. When
 * the selected assembly is present, namespaces and supported types come from reflection on the
 * assembly name and are matched to any saved models. Otherwise the rows are rebuilt from the saved
 * namespace and type models alone. As an observer of the definition, the data source rebuilds the
 * table when the assembly name changes and attaches newly added namespace models to their existing
 * rows. Entry point and parameter rows are rejected with NotSupportedException.
 */
using System.Windows;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// .NET dni document data source
    /// </summary>
    internal class DotNetInterfaceDocumentDataSource : ExternalLibraryDataSource
    {
        #region Constructors and Destructors
        
        public DotNetInterfaceDocumentDataSource(DotNetInterfaceDefinition definition)
            : base(definition)
        {
            // Registering as an observer is what routes the definition's property changes and
            // component additions into ModelPropertyChanged and ComponentAdded.
            LibraryDefinition.AddObserver(this);
        }


        /// <summary>
        /// The as cast yields null for any other library type. The members below dereference it
        /// directly, so they assume a DotNetInterfaceDefinition.
        /// </summary>
        public DotNetInterfaceDefinition Definition => LibraryDefinition as DotNetInterfaceDefinition;

        #endregion

        #region Public Members

        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            // Only a change to the assembly name causes a rebuild, and every other property change
            // is ignored. The order matters: the old rows are cleared, the table is repopulated
            // for the new assembly, and then each namespace's export state is recomputed from its
            // new type rows.
            if (propertyName.Equals("FullyQualifiedAssemblyName"))
            {
                Clear();
                PopulateSourceTable();
                UpdateSelectedToExportForAllNameSpaceRows();
            }
        }

        /// <summary>
        /// Runs after population so that each namespace row's SelectedToExport reflects the current
        /// state of its type rows.
        /// </summary>
        private void UpdateSelectedToExportForAllNameSpaceRows()
        {
            foreach (DotNetNamespaceRowContent nameSpaceRow in UnderlyingRows.OfType<DotNetNamespaceRowContent>())
            {
                nameSpaceRow.UpdateSelectedToExportBasedOnTypeRows();
            }
        }

        public override void ComponentAdded(NationalInstruments.SourceModel.Element owner, NationalInstruments.SourceModel.Element newComponent, int insertedAtIndex, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            if (newComponent is DotNetNamespaceModel namespaceModel)
            {
                // First throws InvalidOperationException if no row has this namespace. An added
                // namespace model must therefore match a row that already exists, and each of its
                // type models must match one of that row's type rows.
                var namespaceRow = UnderlyingRows.OfType<DotNetNamespaceRowContent>().First(row => row.DotNetNamespace == namespaceModel.DotNetNamespace);
                namespaceRow.UpdateModelAndDisplayName(namespaceModel);
                foreach (var typeModel in namespaceModel.TypeModels)
                {
                    var typeRow = namespaceRow.DotNetTypeRowContents.First(row => row.DotNetType == typeModel.DotNetType);
                    typeRow.UpdateModelAndDisplayName(typeModel);
                }
                // Recomputed after the models are attached, because the type rows may now carry
                // different export selections.
                namespaceRow.UpdateSelectedToExportBasedOnTypeRows();
            }
        }

        public override void ComponentRemoved(NationalInstruments.SourceModel.Element owner, NationalInstruments.SourceModel.Element oldComponent, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Not supported in .NET interface. Creates an entry point row content for the given element.
        /// </summary>
        /// <param name="entryPoint">Element from source file model.</param>
        /// <returns>An entry point row content.</returns>
        public override ExternalLibraryEntryPointRowContent AddEntryPointRowContent(ExternalLibraryEntryPoint entryPoint)
        {
            throw new System.NotSupportedException("Since there is no way a user can add an entry point in .NET interface document, .NET data source does not support adding entry points");
        }

        /// <summary>
        /// Creates a parameter row content for the given element.
        /// </summary>
        /// <param name="parameter">Element from source file model.</param>
        /// <returns>A parameter row content.</returns>
        public override ExternalLibraryParameterRowContent AddParameterRowContent(ExternalLibraryParameter parameter, ExternalLibraryEntryPointRowContent entryPointRowContent)
        {
            throw new System.NotSupportedException("Since there is no way a user can add a parameter in .NET interface document, .NET data source does not support adding parameters");
        }

        /// <summary>
        /// Populate the source table
        /// </summary>
        public override void PopulateSourceTable()
        {
            // Reflection is used only when the assembly can be found. Otherwise the table shows
            // just what the definition has saved.
            if (Definition.IsSelectedAssemblyPresent)
            {
                PopulateFromLoadedAssemblies();
            }
            else
            {
                PopulateTableForMissingAssembly();
            }
        }

        private void PopulateFromLoadedAssemblies()
        {
            // A single counter spans namespaces and types. For example, namespace A with two types
            // takes rows 0, 1 and 2, and the next namespace starts at row 3.
            int rowIndex = 0;
            foreach (string namespaceString in DotNetReflector.GetAllNamespaces(Definition.FullyQualifiedAssemblyName))
            {
                DotNetNamespaceRowContent namespaceRowContent = AddDotNetNamespaceRowContent(namespaceString, rowIndex);
                rowIndex++;
                foreach (var type in DotNetReflector.GetAllSupportedTypesFromGivenNamespace(Definition.FullyQualifiedAssemblyName, namespaceString))
                {
                    AddDotNetTypeRowContent(type, namespaceRowContent, rowIndex);
                    rowIndex++;
                }
                // Called only after all of the namespace's type rows have been inserted, so its
                // export state and display name can take them into account.
                namespaceRowContent.InitializeSelectToExport();
                namespaceRowContent.UpdateDisplayName();
            }

        }

        /// <summary>
        /// Each type row here is built straight from a saved type model. This path does not call
        /// InitializeSelectToExport or UpdateDisplayName on the namespace rows.
        /// </summary>
        private void PopulateTableForMissingAssembly()
        {
            int rowIndex = 0;
            foreach (var namespaceModel in Definition.NamespaceModels)
            {
                var namespaceRowContent = AddDotNetNamespaceRowContent(namespaceModel.DotNetNamespace, rowIndex);
                rowIndex++;
                foreach (var typeModel in namespaceModel.TypeModels)
                {
                    var typeRowContent = new DotNetTypeRowContent(namespaceRowContent, typeModel.DotNetType, typeModel);
                    InsertItem(rowIndex, typeRowContent);
                    rowIndex++;
                }
            }
        }

        private DotNetNamespaceRowContent AddDotNetNamespaceRowContent(string dotNetNamespace, int rowIndex)
        {
            // When no saved model matches, the row takes whatever FindNamespaceModel returns.
            // AddDotNetTypeRowContent guards against a null namespace model with ?.
            DotNetNamespaceModel namespaceModel = Definition.FindNamespaceModel(dotNetNamespace);
            DotNetNamespaceRowContent namespaceRowContent = new DotNetNamespaceRowContent(this, dotNetNamespace, namespaceModel);
            InsertItem(rowIndex, namespaceRowContent);
            return namespaceRowContent;
        }

        private DotNetTypeRowContent AddDotNetTypeRowContent(System.Type dotNetType, DotNetNamespaceRowContent namespaceRowContent, int rowIndex)
        {
            // If the namespace row has no model, the type model is null and the row is created
            // without one.
            DotNetTypeModel typeModel = namespaceRowContent.NamespaceModel?.FindTypeModel(dotNetType);
            DotNetTypeRowContent typeRowContent = new DotNetTypeRowContent(namespaceRowContent, dotNetType, typeModel);
            InsertItem(rowIndex, typeRowContent);
            return typeRowContent;
        }

        #endregion
    }
}
