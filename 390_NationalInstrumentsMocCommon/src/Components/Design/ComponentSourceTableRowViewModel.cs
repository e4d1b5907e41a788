using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Represents a row that relates to a selection in the <see cref="ComponentSourceTableViewModel"/>.
    /// </summary>
    public class ComponentSourceTableRowViewModel : ContentSctRowViewModel, IViewModel, IQueryService, INotifyPropertyChanged, IProvideCommandContent, IChainedService, IWeightedService, IProvideIconData
    {
        RenderDataCollection _iconDataSource;
        /// <summary>
        /// Constructs a new instance of <see cref="ComponentSourceTableRowViewModel"/>.
        /// </summary>
        public ComponentSourceTableRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel)
            : base(rowContent, dataSource, sctViewModel)
        {
        }

        /// <summary>
        /// Gets the <see cref="SourceModel.ComponentDefinition"/> for the source file this row represents.
        /// </summary>
        public ComponentDefinition ComponentDefinition
        {
            get { return ComponentItemRowContent.DataSource.ComponentDefinition; }
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> for this row.
        /// </summary>
        public Envoy EnvoyForRow
        {
            get { return ComponentItemRowContent.EnvoyForRow; }
        }

        internal ComponentItemRowContent ComponentItemRowContent
        {
            // Throws InvalidCastException if the row content is not a ComponentItemRowContent;
            // every row built by this table's factory is assumed to carry one.
            get { return (ComponentItemRowContent)RowContent; }
        }

        /// <summary>
        /// Gets the <see cref="ComponentSourceTableViewModel"/> that this row is defined in.
        /// </summary>
        public ComponentSourceTableViewModel ComponentSourceTableViewModel
        {
            // Rows are only created by ComponentSourceTableViewModel, so the cast holds for any
            // row owned by that table.
            get { return (ComponentSourceTableViewModel)SctViewModel; }
        }

        /// <summary>
        /// Gets the <see cref="ComponentItemProperties"/> for this row.
        /// </summary>
        public ComponentItemProperties InEditComponentItemProperties
        {
            // Resolved fresh on each access, so it follows whichever configuration is currently in
            // edit rather than the one present when the row was built.
            get { return ComponentSourceTableViewModel.ComponentViewModel.InEditConfigurationViewModel.ComponentConfiguration.GetComponentItemProperties(EnvoyForRow); }
        }

        /// <summary>
        /// Returns a value indicating if the specified <see paramref="column" /> can be edited using
        /// <see cref="SetCellValue" />.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>
        /// <see langword="true" /> if the column can be edited, otherwise <see langword="false" />.
        /// </returns>
        protected virtual bool CanSetCellValue(IDataColumn column)
        {
            // Default lets every column through; derived row types narrow this to block bulk edits
            // on columns they cannot take.
            return true;
        }

        /// <summary>
        /// Gets the small image for this row.
        /// </summary>
        public virtual ImageSource SmallImageSource => GetIconForAssociatedEnvoy(DocumentTypeIconKind.Small);

        /// <summary>
        /// Gets the large image for this row.
        /// </summary>
        public virtual ImageSource LargeImageSource => GetIconForAssociatedEnvoy(DocumentTypeIconKind.Large);

        private ImageSource GetIconForAssociatedEnvoy(DocumentTypeIconKind iconKind)
        {
            // The document manager may not be exported by the host, in which case no icon is
            // looked up and null is returned.
            var icon = EnvoyForRow.Host.GetSharedExportedValue<IDocumentManager>()
                ?.GetIconForEnvoy(EnvoyForRow, iconKind);
            // A missing icon yields null rather than an exception, so rows without a registered
            // document type simply show no image.
            if (!icon.HasValue)
            {
                return null;
            }
            return (ImageSource)icon.Value;
        }

        /// <summary>
        /// Gets the tree column index for this row in the component source table.
        /// </summary>
        public int GetTreebleRowIndex()
        {
            // Only the first group is consulted, so the tree index assumes all rows share the
            // layout of group 0.
            return ComponentSourceTableViewModel.AllGroups[0].LocalToLocalTreebleIndex(ComponentSourceTableViewModel.GetLocalRowIndex(this));
        }

        /// <summary>
        /// Gets the cell value for the specified column in this row.
        /// </summary>
        public override object GetCellValue(IDataColumn column)
        {
            return RowContent.GetValue(column);
        }

        /// <summary>
        /// Gets the tool tip for the specified cell in this row.
        /// </summary>
        public override object GetToolTip(IDataColumn column)
        {
            // If this row has a valid envoy name, display it as the tool tip for the tree column
            if (column == ComponentSourceTableViewModel.ComponentItemDataSource.ComponentTreeColumnDescriptor.Column)
            {
                // Shows the name relative to its dependency so nested items read as a path rather
                // than just their last segment.
                return EnvoyForRow.MakeRelativeDependencyName().ToUserVisibleString();
            }

            return base.GetToolTip(column);
        }

        /// <summary>
        /// Gets a value indicating if the specified column in this row can be edited.
        /// </summary>
        public override bool IsEditable(IDataColumn column)
        {
            // Rows whose envoy is missing or no longer rooted in the project are read-only, even
            // if the column itself allows edits.
            if (EnvoyForRow == null || !EnvoyForRow.Rooted)
            {
                return false;
            }

            return base.IsEditable(column) && RowContent.IsEditable(column);
        }

        /// <summary>
        /// Sets the specified cell value for each selected row in the component source table.
        /// </summary>
        public override void SetCellValue(IDataColumn column, object value)
        {
            // With a selection, the edit is applied to every selected row instead of only the row
            // being edited.
            if (SctViewModel.SelectedRowRanges.Any())
            {
                var dataRows = new List<DataRowRange>();
                foreach (var selectionViewModel in ComponentSourceTableViewModel.SelectedViewModels)
                {
                    // The editability check uses each selected row's own content, so only selected
                    // rows whose column is editable and that pass CanSetCellValue are changed.
                    if (selectionViewModel.CanSetCellValue(column) && selectionViewModel.RowContent.IsEditable(column))
                    {
                        // Each row gets its own single range, so a gap in the selection never
                        // pulls in unselected rows.
                        dataRows.Add(DataRowRange.CreateSingleRange(selectionViewModel.GetGlobalIndex()));
                    }
                }

                // One SetValue call covers all rows, so the change is made as a single operation;
                // an empty list is passed through when no selected row qualifies.
                SctViewModel.SetValue(column, value, dataRows);
            }
            else
            {
                // No selection: only this row is changed.
                SctViewModel.SetValue(column, value, new List<DataRowRange>() { DataRowRange.CreateSingleRange(this.GetGlobalIndex()) });
            }
        }

        /// <summary>
        /// The string that describes the editing context used when providing command information.
        /// </summary>
        public string EditingContext => GetType().FullName;

        /// <summary>
        /// Adds commands to Configuration pane with information about the associated item.
        /// </summary>
        public virtual void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                // The header shows the icon, name and type of the item; the body below adds
                // read-only details.
                context.AddConfigurationHeaderContent(ElementViewModel.IconCommand, ComponentSourceTableCommandContentProvider.ItemNameCommand,
                    ComponentSourceTableCommandContentProvider.ItemTypeCommand);
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ComponentSourceTableCommandContentProvider.ComponentItemDetailsCommand))
                {
                    // The namespace command is bound to the component definition, not to this
                    // row's envoy.
                    var textLines = new ShellCommandInstance(ComponentSourceTableCommandContentProvider.FullyQualifiedNamespaceCommand, ComponentDefinition);
                    context.Add(textLines, TextBoxFactory.ReadOnlyThreeLineTextBox);
                }
            }
        }

        #region IQueryService
        /// <summary>
        /// Queries the view model for its weight.
        /// </summary>
        /// <typeparam name="T">The service type being queried.</typeparam>
        /// <returns>The weight for the service.</returns>
        public double GetWeight<T>()
        {
            // Fixed middle weight, so this row is neither favoured nor overridden when several
            // services answer the same query.
            return .5;
        }
        /// <summary>
        /// Queries the view model if it has processed the service query request (such as commands).
        /// </summary>
        public bool GetHandled<T>()
        {
            // Never marks a query as handled, so later services in the chain still get the
            // request.
            return false;
        }
        #endregion

        #region IViewModel

        /// <summary>
        /// The view model above this view model in the hierarchy.
        /// </summary>
        public IViewModel ParentViewModel { get; set; }

        /// <summary>
        /// Gets the model for this view model.
        /// </summary>
        public object Model => EnvoyForRow;

        /// <summary>
        /// The view.
        /// </summary>
        public PlatformVisual View => null;

        /// <summary>
        /// Searches for a resource by its key and returns the value if found; null otherwise
        /// </summary>
        /// <returns>null for this class</returns>
        /// <param name="key">the resource key to find</param>
        public object TryFindResource(object key)
        {
            //Intentionally an empty method. This view model does not expose any resources.
            return null;
        }
        #endregion

        #region IProvideIconData
        /// <summary>
        /// Gets the large icon data to use for this view model.
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                // Built once from the large image at first access; later icon changes are not
                // reflected here.
                if (_iconDataSource == null)
                {
                    var largeIconData = new NineGridData
                    {
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        ImageSource = LargeImageSource
                    };
                    _iconDataSource = new RenderDataCollection(largeIconData.MakeEnumerable());
                }
                return _iconDataSource;
            }
        }
        #endregion

        /// <summary>
        /// Gets the name to be used to refer to this row.
        /// </summary>
        public string Name => ComponentItemRowContent.EnvoyForRow.Name.Last;
    }
}
