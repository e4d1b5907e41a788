/*
 * Base view model for rows of the .NET namespace and type table; it forwards export selection to
 * the shared DotNetContentTableRowContent. Setting SelectedToExport opens one user transaction.
 * Inside it, the row content is updated, the display name change is raised, and subclasses pass
 * the value on to related rows through PropagateSelectedToExportValueChange, so all of these
 * changes commit together. AllowSelectionToExport starts from the interface's editing permission
 * and notifies both the table and the bindings when it changes. The row also builds the
 * configuration pane header: a chain of namespace and type labels passed to the
 * DotNetTypeTreeViewerCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// This a view model of table row for elements in .NET content source model tree. 
    /// Such view model should not be shared.
    /// </summary>
    public abstract class DotNetContentTableRowViewModel : ExternalLibraryTableRowViewModel
    {
        #region fields

        /// <summary>
        /// Backing value, kept so the setter can skip notifications when the value does not change.
        /// </summary>
        private bool _allowSelectionToExport;

        #endregion

        #region constructor

        protected DotNetContentTableRowViewModel(IRowContent content, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel)
            : base(content, dataSource, sctViewModel)
        {
            AllowSelectionToExport = DotNetInterface.AllowEditing; // If user has permission to edit the .NET interface, selection can be allowed;
        }

        #endregion

        #region properties

        /// <summary>
        /// Null if the row content is not a DotNetContentTableRowContent; the members below assume
        /// it is.
        /// </summary>
        internal DotNetContentTableRowContent DotNetRowContent
        {
            get
            {
                return RowContent as DotNetContentTableRowContent;
            }
        }

        public DotNetInterfaceDefinition DotNetInterface
        {
            get
            {
                // Read through the row content's data source, so it is null when that source's
                // library definition is not a DotNetInterfaceDefinition.
                return DotNetRowContent.DataSource.LibraryDefinition as DotNetInterfaceDefinition;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the namespace or type to export is selected by user.
        /// </summary>
        public bool? SelectedToExport
        {
            get
            {
                return DotNetRowContent.SelectedToExport;
            }

            set
            {
                string transactionTitle = "Export namespace or type from .NET interface document";
                // Commit is reached only if both updates return normally. This row changes first,
                // and propagation to other rows follows inside the same transaction.
                using (var transaction = DotNetInterface.TransactionManager.BeginTransaction(transactionTitle, TransactionPurpose.User))
                {
                    UpdateSelectedToExportOfRowContent(value);
                    PropagateSelectedToExportValueChange(value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the display name for the currently bound namespace or type.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return DotNetRowContent.Path.DisplayName;
            }
        }

        public bool AllowSelectionToExport
        {
            get
            {
                return _allowSelectionToExport;
            }

            set
            {
                // Equal values return early, so the table and binding notifications fire only on
                // real changes.
                if (value != AllowSelectionToExport)
                {
                    _allowSelectionToExport = value;
                    NotifyAllowSelectionToExportChangeToLiveUpdateVisuals(value);
                    OnPropertyChanged("AllowSelectionToExport");
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Sets the shared row content's value, which creates, unmarks, marks for delete or removes
        /// its model, then tells bindings that DisplayName may have changed. Unlike the
        /// SelectedToExport setter it opens no transaction, so callers must already be inside one.
        /// </summary>
        public void UpdateSelectedToExportOfRowContent(bool? selectedToExport)
        {
            DotNetRowContent.SelectedToExport = selectedToExport;
            NotifyDisplayNameChangeOfRowContent();
        }

        /// <summary>
        /// Overrides this method to not allow deletion of entry point.
        /// </summary>
        public override void Delete()
        {
            // Table rows are fixed, so deleting one always throws.
            throw new InvalidOperationException("Since the .NET content table rows are fixed, it is not allowed to delete a .NET content row view model");
        }

        /// <summary>
        /// Creates command content to customize tree viewer and add it to the configuration pane header.
        /// </summary>
        /// <param name="context">the command presentation context used to customize the active presenter</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // A namespace row yields one label. A type row yields two labels, namespace then type,
            // and the namespace label uses the parent row's icon. The list runs outermost first,
            // which is the nesting order the tree viewer builds.
            var namespaceRowContent = RowContent as DotNetNamespaceRowContent;
            List<BaseCommandParameter> itemList = new List<BaseCommandParameter>();
            itemList.Clear();

            if (namespaceRowContent != null)
            {
                var itemNested = new BaseCommandParameter();
                itemNested.LabelTitle = namespaceRowContent.DotNetNamespace;
                itemNested.LargeImageSource = Icon;
                itemNested.SmallImageSource = Icon;
                itemList.Add(itemNested);
            }

            var dotNetTypeRowContent = RowContent as DotNetTypeRowContent;
            if (dotNetTypeRowContent != null)
            {
                var namespacePropertyName = dotNetTypeRowContent.NamespaceRowContent.DotNetNamespace;
                var namespaceParameter = CreateBaseCommandParameter(namespacePropertyName, Parent.Icon);
                itemList.Add(namespaceParameter);

                var typeName = GetDotNetTypeName(dotNetTypeRowContent);
                var typeParameter = CreateBaseCommandParameter(typeName, Icon);
                itemList.Add(typeParameter);
            }

            // The command instance is added inside the header scope, so it lands in the
            // configuration pane header; disposing the scope ends that scope.
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.Add(new ShellCommandInstance(DotNetInterfaceCommands.DotNetTypeTreeViewerCommand, itemList), DotNetTypeTreeViewerFactory.ForConfigurationPane);
            }
        }

        private BaseCommandParameter CreateBaseCommandParameter(string title, ImageSource icon)
        {
            var item = new BaseCommandParameter
            {
                LabelTitle = title,
                LargeImageSource = icon,
                SmallImageSource = icon
            };
            return item;
        }

        /// <summary>
        /// Prefers the reflected type's display name; when the type was not resolved, it falls back
        /// to the name stored in the type model.
        /// </summary>
        private static string GetDotNetTypeName(DotNetTypeRowContent dotNetTypeRowContent)
        {
            return dotNetTypeRowContent.DotNetType != null ? DotNetReflector.GetDotNetTypeDisplayName(dotNetTypeRowContent.DotNetType) :
                dotNetTypeRowContent.TypeModel.DotNetTypeName;
        }

        /// <summary>
        /// Subclasses pass the value on to related rows; it is called inside the SelectedToExport
        /// transaction, after this row is updated.
        /// </summary>
        protected internal abstract void PropagateSelectedToExportValueChange(bool? selectedToExport);

        private void NotifyDisplayNameChangeOfRowContent()
        {
            OnPropertyChanged("DisplayName");
        }

        private void NotifyAllowSelectionToExportChangeToLiveUpdateVisuals(bool? newValue)
        {
            // Finds this row's index in the shared data source, so the name tree column can be
            // refreshed for that row.
            int rowIndex = ListHelper.IndexOf<IRowContent>(DotNetRowContent.DataSource, DotNetRowContent);
            DotNetRowContent.DataSource.NotifyRowColumnValueChanged(DotNetRowContent, rowIndex, ExternalLibraryDataSource.NameTreeColumnDescriptor.Column, _allowSelectionToExport, newValue);
        }

        #endregion
    }
}
