using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Base class for the library editor data source
    /// </summary>
    public abstract class ExternalLibraryDataSource : ContentDataSource, IModelObserver
    {
        /// <summary>Path column descriptor.</summary>
        public static readonly PathColumnDescriptor MemberPathColumnDescriptor;

        /// <summary>Name column descriptor.</summary>
        public static readonly TreeColumnDescriptor NameTreeColumnDescriptor;

        /// <summary>
        /// Gets the library definition.
        /// </summary>
        public ExternalLibraryDefinition LibraryDefinition { get; }

        /// <summary>
        /// Method to add the entry point row content
        /// </summary>
        public abstract ExternalLibraryEntryPointRowContent AddEntryPointRowContent(ExternalLibraryEntryPoint entryPoint);

        /// <summary>
        /// Method to add the parameter row content
        /// </summary>
        public abstract ExternalLibraryParameterRowContent AddParameterRowContent(ExternalLibraryParameter parameter,
            ExternalLibraryEntryPointRowContent entryPointRowContent);

        /// <summary>
        /// Populate the library editor table
        /// </summary>
        public virtual void PopulateSourceTable()
        {
            // Each entry point row is added before its parameters so that every parameter row can
            // be attached to its parent row.
            foreach (var entryPoint in LibraryDefinition.LoadedEntryPoints)
            {
                var epRowContent = AddEntryPointRowContent(entryPoint);
                foreach (var parameter in entryPoint.Parameters)
                {
                    AddParameterRowContent(parameter, epRowContent);
                }
            }
        }

        #region IModelObserver Methods

        /// <inheritdoc/>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // The cast assumes every added component is an Envoy; other element types throw here.
            if (((Envoy)newComponent).ReferenceDefinition is ExternalLibraryEntryPoint newComponentEntryPoint)
            {
                // Paths of existing entry point rows are refreshed whenever an entry point is
                // added.
                foreach (var epRow in UnderlyingRows.OfType<ExternalLibraryEntryPointRowContent>())
                {
                    epRow.SetPathAndNotifyRowValueChanged();
                }
                
                // A row is added only if the new entry point is among the loaded entry points;
                // others are not shown.
                var epExists = LibraryDefinition.LoadedEntryPoints.FirstOrDefault(item => (item == newComponentEntryPoint));
                if (epExists != null)
                {
                    var epRowContent = AddEntryPointRowContent(epExists);
                    foreach (var parameter in epExists.Parameters)
                    {
                        AddParameterRowContent(parameter, epRowContent);
                    }
                }
            }
        }

        /// <inheritdoc />
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Only entry point removals are handled here; other components match no row and are
            // ignored.
            var epRowContent = UnderlyingRows.OfType<ExternalLibraryEntryPointRowContent>().FirstOrDefault(item => item.EntryPoint.ReferencingEnvoy == oldComponent);
            if (epRowContent != null)
            {
                // ToList copies the rows because DeleteRowContent removes each one from
                // ParameterRowContents, and the parameters go first so no row is left behind
                // without its parent.
                foreach (var parameter in epRowContent.ParameterRowContents.ToList())
                {
                    parameter.DeleteRowContent();
                }

                epRowContent.DeleteRowContent();
            }
        }

        /// <inheritdoc/>
        public virtual bool ModelDetached(Element modelElement)
        {
            // ModelDetached is an optimization. If we return false this model element does not need to be
            // re-attached if the model is reloaded. For example if this is a moc file only and execution system
            // changes.
            return true;
        }
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryDataSource"/> class.
        /// </summary>
        protected ExternalLibraryDataSource(ExternalLibraryDefinition libraryDefinition)
        {
            LibraryDefinition = libraryDefinition;
            // The items group and columns must be in place before tree mode is switched on with
            // the path column.
            CreateAllItemsGroupDescription();
            AddColumn(NameTreeColumnDescriptor);
            AddColumn(MemberPathColumnDescriptor);
            SetToTreebleMode(MemberPathColumnDescriptor);
            // Subscribe to changes to the library definition.
            LibraryDefinition.Scope.AddObserver(this);
        }

        static ExternalLibraryDataSource()
        {
            // The descriptors are static and shared by every data source, so all tables use the
            // same column instances.
            MemberPathColumnDescriptor = new PathColumnDescriptor(new PathColumn());
            var nameTreeColumn = new TreeColumn(XName.Get("NameTreeColumnDescriptor"), ExternalLibraryDocumentDescriptors.LibraryDataSource_NameColumnDescriptor, false) { IsSortable = false };
            NameTreeColumnDescriptor = TreeColumnDescriptor.CreateNewDescriptor(nameTreeColumn);
        }

    }
}
