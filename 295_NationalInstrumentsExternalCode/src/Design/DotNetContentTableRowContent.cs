using System;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// This a content of table row for elements in .NET content source model tree. 
    /// Such content should be shared between sources which have the same .NET content elements.
    /// </summary>
    internal abstract class DotNetContentTableRowContent : ExternalLibraryTableRowContent
    {
        #region fields

        /// <summary>
        /// Starts false, so a row is not exported until a model is attached or the user selects it.
        /// </summary>
        private bool? _selectedToExport = false; // Value true means selected by user manually; 
                                                 // Value false means unselected or the corresponding content model should be deleted during commit. If the data model is opened and this element is not initialized, the model should be deleted; If the data model is closed, the model should not be deleted;
                                                 // Value null means selection can not be determined according to some conditions; If the data model is opened and this element is not initialized, the model does not need to be delete, as it never exists;
        #endregion

        protected DotNetContentTableRowContent(DotNetInterfaceDocumentDataSource dataSource, Content content) : base(dataSource, content)
        {
            DotNetInterfaceDocumentDataSource = dataSource;
        }

        #region properties

        private IDotNetEntryPointModelInitialization ModelInitializer
        {
            get
            {
                return (IDotNetEntryPointModelInitialization)Model;
            }
        }

        public DotNetInterfaceDocumentDataSource DotNetInterfaceDocumentDataSource { get; private set; }
        public DotNetInterfaceDefinition DotNetInterface
        {
            get
            {
                return DotNetInterfaceDocumentDataSource.LibraryDefinition as DotNetInterfaceDefinition;
            }
        }

        public bool? SelectedToExport
        {
            get
            {
                return _selectedToExport;
            }
            set
            {
                if (_selectedToExport != value)
                {
                    var oldValue = _selectedToExport;

                    _selectedToExport = value;

                    HandleSelectedToExportValueChange();
                    NotifySelectToExportValueChangeToLiveUpdateVisuals(oldValue, _selectedToExport);
                    UpdateDisplayName();
                }
            }
        }

        public sealed override Content Model
        {
            get
            {
                return base.Model;
            }

            protected set
            {
                if (Model != value)
                {
                    base.Model = value;
                    // Attaching a model marks the row selected unless the model is flagged for
                    // delete; detaching sets false. This bypasses the setter so no model is
                    // created or removed.
                    InitializeSelectToExport(Model != null && !ModelInitializer.IsMarkedForDelete());
                }
            }
        }

        #endregion

        #region methods

        protected void InitializeSelectToExport(bool? selectToExport)
        {
            _selectedToExport = selectToExport;
        }

        /// <summary>
        /// Performs the set of operations when the model is detached
        /// </summary>
        public override bool ModelDetached(Element modelElement)
        {
            // Clears the model through the setter, which also resets the selection to false.
            Model = null;
            return false;
        }

        /// <summary>
        /// Handles the event of model node or signal frame property change.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Currently not supported
        }

        /// <summary>
        /// Handles the event of model node or signal frame child added.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Currently not supported
        }

        /// <summary>
        /// Handles the event of model node or signal frame child removed.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Currently not supported
        }

        /// <summary>
        /// The Model setter changes selection silently, so the change is pushed to the visuals here
        /// explicitly.
        /// </summary>
        internal void UpdateModelAndDisplayName(Content model)
        {
            var oldSelectedToExportValue = _selectedToExport;
            Model = model;
            NotifySelectToExportValueChangeToLiveUpdateVisuals(oldSelectedToExportValue, _selectedToExport);
            UpdateDisplayName();
        }

        internal abstract void CreateModel();

        internal abstract void RemoveModel();

        protected abstract override void UpdateModelOnCellValueSet(IDataColumn column, object newValue);

        internal virtual void UpdateDisplayName()
        {
            // Even though only the path's displayName has changed, the path must set through SetValue to ensure the integrity of the new Path ModelElementPath
            var elementPath = new PathData(Path, String.Empty);
            elementPath.DisplayName = ComputeDisplayName();
            SetAndNotifyRowValueChanged(ExternalLibraryDataSource.MemberPathColumnDescriptor.Column, elementPath);
            Path = elementPath;
        }

        /// <summary>
        /// True or null both need a live model, creating one or reviving one marked for delete;
        /// false removes it.
        /// </summary>
        internal void HandleSelectedToExportValueChange()
        {
            if (!SelectedToExport.HasValue || SelectedToExport.Value)
            {
                if (Model == null)
                {
                    CreateModel();
                }
                else
                {
                    ModelInitializer.IsMarkedForDelete = false;
                }
            }

            if (Model != null)
            {
                if (SelectedToExport.HasValue && (!SelectedToExport.Value))
                {
                    // An initialized model may already be persisted, so it is only flagged for
                    // removal at commit; an uninitialized one was never saved and is discarded at
                    // once.
                    if (ModelInitializer.IsInitialized)
                    {
                        ModelInitializer.IsMarkedForDelete = true;
                    }
                    else
                    {
                        RemoveModel();
                        // Set after RemoveModel so the Model setter also resets selection to
                        // false.
                        Model = null;
                    }
                }
            }
        }

        private void NotifySelectToExportValueChangeToLiveUpdateVisuals(bool? oldValue, bool? newValue)
        {
            // Row index is looked up on each change because row positions in the data source can
            // shift.
            int rowIndex = ListHelper.IndexOf<IRowContent>(DataSource, this);
            DataSource.NotifyRowColumnValueChanged(this, rowIndex, ExternalLibraryDataSource.NameTreeColumnDescriptor.Column, oldValue, newValue);
        }

        public abstract string ComputeDisplayName();

        internal abstract int PaletteItemsCount { get; }

        #endregion
    }
}
