using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows.Media;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Restricted;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Base implementation of <see cref="ITableRowViewModel{T}"/> depending on <see cref="IRowContent"/>.
    /// This class will standardize rules for identifying errors and getting cell values.
    /// The main difference between this and the <see cref="TableRowViewModel{T}"/> is that this will determine the value in the
    /// called the <see cref="TableColumnDescriptor"/> from this row's <see cref="IRowContent"/>
    /// </summary>
    public class ComponentSourceTableRowViewModel : ContentTableRowViewModel, IViewModel, IProvideCommandContent, IWeightedService, IProvideIconData
    {

        private RenderDataCollection _iconDataSource;

        /// <summary>
        /// Instantiate a new instance of <see cref="ComponentSourceTableRowViewModel"/>
        /// </summary>
        /// <param name="rowContent">The <see cref="IRowContent"/> that defines behavior for this row.</param>
        /// <param name="dataSource">The <see cref="DataSource{T}"/> that this row is index of.</param>
        /// <param name="tableViewModel">The <see cref="ContentTableViewModel"/> that owns 
        /// <paramref name="dataSource"/>.</param>
        public ComponentSourceTableRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource,
            ContentTableViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
        }

        /// <summary>
        /// Gets the ComponentDefinition being displayed within the Project Source tab.
        /// </summary>
        public ComponentDefinition ComponentDefinition
        {
            get { return ComponentItemRowContent.DataSource.ComponentDefinition; }
        }

        /// <summary>
        /// Gets the envoy for this row.
        /// </summary>
        public Envoy EnvoyForRow
        {
            get { return ComponentItemRowContent.EnvoyForRow; }
        }

        /// <summary>
        /// Gets the component item row content.
        /// </summary>
        public ComponentItemRowContent ComponentItemRowContent
        {
            // Casts without a check, so this row must always be created with a
            // ComponentItemRowContent.
            get { return (ComponentItemRowContent)RowContent; }
        }

        /// <summary>
        /// Gets the parent <see cref="ComponentSourceTableViewModel"/> .
        /// </summary>
        public ComponentSourceTableViewModel ComponentSourceTableViewModel
        {
            get { return (ComponentSourceTableViewModel)TableViewModel; }
        }

        /// <summary>
        /// Gets the component item properties from the in-edit component configuration for <see cref="EnvoyForRow"/>.
        /// </summary>
        public ComponentItemProperties InEditComponentItemProperties
        {
            get { return ComponentSourceTableViewModel.ComponentViewModel.InEditConfigurationViewModel.ComponentConfiguration.GetComponentItemProperties(EnvoyForRow); }
        }

        /// <summary>
        /// Determines whether this row can set the cell value.
        /// </summary>
        /// <param name="column"> The column associated with this cell.</param>
        /// <returns> True if this row can be edited, false if not.</returns>
        protected virtual bool CanSetCellValue(IDataColumn column)
        {
            // Always true here; subclasses override it to leave themselves out of multi-row edits.
            return true;
        }

        /// <summary>
        /// Gets the ImageSource for the small icon.
        /// </summary>
        public virtual ImageSource SmallImageSource
        {
            get { return GetIconForAssociatedEnvoy(DocumentTypeIconKind.SmallIcon); }
        }

        /// <summary>
        /// Gets the ImageSource for the large icon.
        /// </summary>
        public virtual ImageSource LargeImageSource
        {
            get { return GetIconForAssociatedEnvoy(DocumentTypeIconKind.LargeIcon); }
        }

        private ImageSource GetIconForAssociatedEnvoy(DocumentTypeIconKind iconKind)
        {
            // Looked up on each call rather than cached, so the icon follows expand and collapse
            // changes made through ExpandCollapseRowContainer.
            var icon = EnvoyForRow.Host.GetSharedExportedValue<IDocumentManager>()?.
                GetIconForEnvoy(EnvoyForRow, iconKind);
            if (!icon.HasValue)
            {
                return null;
            }
            // The earlier check means a null document manager or a missing icon both give null, so
            // rows without an icon show none rather than failing the cast.
            return (ImageSource)icon.GetValueOrDefault();
        }

        /// <summary>
        /// Gets the row index in the Treeble version of the tree.
        /// </summary>
        /// <returns></returns>
        public int GetTreebleRowIndex()
        {
            // Always reads from the first group, so the result is only meaningful while the table
            // has at least one group.
            return ComponentSourceTableViewModel.AllGroups[0].
                   LocalToLocalTreebleIndex(ComponentSourceTableViewModel.GetLocalRowIndex(this));
        }

        /// <inheritdoc cref="ITableRowViewModel{T}.GetCellValue(IDataColumn)"/>
        public override object GetCellValue(IDataColumn column)
        {
            return RowContent.GetValue(column);
        }

        /// <inheritdoc cref="ITableRowViewModel{T}.GetToolTip(IDataColumn)"/>
        public override object GetToolTip(IDataColumn column)
        {
            // The tree column shows the dependency name relative to the component as its tooltip;
            // other columns use the base tooltip.
            if (column == ComponentItemDataSource.ComponentTreeColumnDescriptor.Column)
                return EnvoyForRow.MakeRelativeDependencyName().ToUserVisibleString();
            return base.GetToolTip(column);
        }

        /// <summary>
        /// Returns true if the table cell represented by <paramref name="column" />
        /// may be edited in the UI, and false otherwise.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn" /> corresponding to
        /// the column of the cell in question.</param>
        public override bool IsEditable(IDataColumn column)
        {
            // A missing envoy or one no longer rooted makes every cell read-only before the base
            // or row content is asked.
            if (EnvoyForRow == null || !EnvoyForRow.Rooted)
            {
                return false;
            }

            return base.IsEditable(column) && RowContent.IsEditable(column);
        }

        /// <summary>
        /// Sets the value of the cell represented by column to value.
        /// </summary>
        /// <param name="column">The column of the cell whose value is to be set.</param>
        /// <param name="value">The value to set.</param>
        public override void SetCellValue(IDataColumn column, object value)
        {
            //check to see if there are multi-selects that need to be edited
            if (TableViewModel.SelectedRowRanges.Any())
            {
                var dataRowRanges = new List<DataRowRange>();
                foreach (var row in ComponentSourceTableViewModel.SelectedViewModels)
                {
                    // The editability test uses each selected row's own content, and
                    // CanSetCellValue is asked of each row, so a row subclass can opt out of a
                    // bulk edit.
                    if (row.CanSetCellValue(column) && row.RowContent.IsEditable(column))
                    {
                        dataRowRanges.Add(DataRowRange.CreateSingleRange(row.GetGlobalIndex()));
                    }
                }
                // When no selected row qualifies, SetValue receives an empty range list.
                TableViewModel.SetValue(column, value, dataRowRanges);
            }
            else
            {
                // With no selection, only this row's global index is written.
                TableViewModel.SetValue(column, value, new List<DataRowRange>()
                {
                    DataRowRange.CreateSingleRange(GetGlobalIndex())
                });
            }
        }

        /// <summary>
        /// Gets the editing context, which is the full name of this row's type.
        /// </summary>
        public string EditingContext
        {
            get { return GetType().FullName; }
        }

        /// <inheritdoc cref="IProvideCommandContent.CreateCommandContent"/>
        public virtual void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationHeaderContent(ElementViewModel.IconCommand,
                                ComponentSourceTableCommandContentProvider.ItemNameCommand,
                                ComponentSourceTableCommandContentProvider.ItemTypeCommand);
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ComponentSourceTableCommandContentProvider.ComponentItemDetailsCommand))
                {
                    var fullyQualifiedNamespaceCommand =
                       new ShellCommandInstance(ComponentSourceTableCommandContentProvider.FullyQualifiedNamespaceCommand, ComponentDefinition);
                    context.Add(fullyQualifiedNamespaceCommand, ComponentCommands.ReadOnlyThreeLineTextBoxFactory);
                }
            }

            // Added after the header and details groups, so subtype content appears below them in
            // the configuration pane.
            ComponentSourceTableViewModel.ComponentViewModel.InEditConfigurationViewModel.ComponentSubtype.AddRightRailContentForItem(context, InEditComponentItemProperties, EnvoyForRow);
        }

        /// <inheritdoc />
        public double GetWeight<T>()
        {
            // A fixed weight and never handled, regardless of the service type asked for.
            return 0.5;
        }

        /// <inheritdoc />
        public bool GetHandled<T>()
        {
            return false;
        }

        #region IViewModel Implementation

        /// <inheritdoc />
        public IViewModel ParentViewModel { get; set; }

        /// <inheritdoc />
        public object Model
        {
            get { return null; }
        }

        /// <inheritdoc />
        public PlatformVisual View
        {
            get { return null; }
        }
        /// <inheritdoc />
        public object TryFindResource(object key)
        {
            return null;
        }

        #endregion

        #region IProvideIconData Implementation

        /// <summary>
        /// Gets icon data for use in rendering, especially in preview mode.
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                // Built once from the large icon at first access and cached, so later icon changes
                // do not reach this collection.
                if (_iconDataSource == null)
                {
                    var largeImageData = new NineGridData { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, ImageSource = LargeImageSource };
                    _iconDataSource = new RenderDataCollection(largeImageData.MakeEnumerable());
                }
                return _iconDataSource;
            }
        }
        #endregion IProvideIconData Implementation

        /// <summary>
        /// Gets the name of this node.
        /// </summary>
        public string Name
        {
            // Only the last segment of the envoy's qualified name, not the full path.
            get { return ComponentItemRowContent.EnvoyForRow.Name.Last; }
        }
    }
}
