/*
 * Adapts one envoy to a row of the component editor's item table, keeping a cache of cell values
 * per column and deciding which checkbox columns apply from the component type, the
 * configuration's component subtype and the kind of envoy. Edits come in through SetValue: a
 * changed tree name starts a rename of the root namespace, an inner namespace or a file, and a
 * checkbox change writes the matching option in a transaction on the in-edit configuration.
 * Changes also flow the other way. The row observes its envoy and the envoy's per-item override
 * properties, so property changes (including undo), added or removed children and absolute name
 * changes update the cache and raise notifications through the data source. Observers attached in
 * the constructor or by RefreshOnInEditConfigurationChanged must be detached with
 * UnregisterObservers before a row is dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Compiler.Tools;
using NationalInstruments.ComponentEditor.Design.DocumentEditSiteTasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel.Envoys;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.ProjectExplorer.Items.Configuration;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys.DocumentationFiles.DocumentationModel.Implementation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Shows the envoy's absolute qualified name in the debugger instead of the bare type name.
    /// </summary>
    [DebuggerDisplay("ComponentItemRowContent \\{{" + nameof(EnvoyForRowDebugName) + ",nq}\\}")]
    public class ComponentItemRowContent : RowContent, IModelObserver
    {
        private bool IsRootNamespaceRow => EnvoyForRow == DataSource.ComponentDefinition?.RootNamespace;

        /// <summary>
        /// Scoping envoys and hierarchy roots both count as namespace rows, which never qualify for
        /// always-include and are skipped by RefreshOnInEditConfigurationChanged.
        /// </summary>
        private bool IsNamespaceRow => EnvoyForRow.IsScopingEnvoy() ||
                                       EnvoyForRow.IsComponentEnvoyHierarchyRoot();

        private bool IsFileReferenceRow => EnvoyForRow.IsReferencedFileEnvoy();

        /// <summary>
        /// Palette definition files are excluded from all three checkbox columns by each of the
        /// CanBe properties.
        /// </summary>
        private bool IsPaletteFileRow => EnvoyForRow.ModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition";

        /// <summary>
        /// This dereferences ComponentDefinition without a null check. It is evaluated last in
        /// CanBeAlwaysIncluded, after the null-guarded Rooted test has short-circuited.
        /// </summary>
        private bool IsSourceFileInLibrary => DataSource.ComponentDefinition.ComponentType == ComponentType.PackageLibrary && IsFileReferenceRow;

        private string EnvoyForRowDebugName => EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(EnvoyForRow);

        #region Public Properties

        // The data source for this row content specifying the underlying data
        public ComponentItemDataSource DataSource { get; }

        public Envoy EnvoyForRow { get; }

        /// <summary>
        /// Read directly by GetValue for the path column. It is replaced only when
        /// HandleEnvoyAbsoluteNameChange sees a path whose text differs.
        /// </summary>
        internal PathData Path { get; private set; }

        /// <summary>
        /// Because this is a set, adding an equal message twice keeps a single entry.
        /// </summary>
        public HashSet<IMessage> ErrorMessages { get; }
        #endregion // Public Properties

        // The boolean properties being handled in the row content's
        // ModelPropertyChanged method.
        private readonly string[] _booleanComponentItemPropertyNames =
        {
            nameof(NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties.Exported),
            nameof(NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties.TopLevel),
            nameof(NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties.AlwaysInclude)
        };

        /// <summary>
        /// Each rename reads this flag and then resets it to true. Setting it to false beforehand
        /// therefore skips the confirmation for exactly one rename. SetValue also restores it when
        /// a canceled rename writes back the unchanged name.
        /// </summary>
        internal bool PromptForRename = true;
        /// <summary>
        /// A column counts as set only once it has an entry here. The constructor fills only the
        /// tree column, and checkbox columns appear after their first
        /// SetAndNotifyBooleanRowValueChanged or boolean edit.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values;

        #region Constructor

        public ComponentItemRowContent(ComponentItemDataSource dataSource, Envoy envoyForRow, PathData path)
        {
            _values = new Dictionary<IDataColumn, object>();
            DataSource = dataSource;
            EnvoyForRow = envoyForRow;
            Path = path;
            ErrorMessages = new HashSet<IMessage>();

            // An unrooted envoy still gets its tree name, but it gets no observers, so it is never
            // notified of changes.
            if (EnvoyForRow.Rooted)
            {
                EnvoyForRow.AddObserver(this);
                EnvoyForRow.RegisterAbsoluteNameChangedCallback(HandleEnvoyAbsoluteNameChange);
                // The Default properties instance is not observed. Only a per-item override object
                // is, so a row whose item has no override receives no option property callbacks.
                var projectItemOverrides = DataSource.InEditConfiguration.GetComponentItemProperties(EnvoyForRow);
                if (projectItemOverrides != ComponentItemProperties.Default)
                {
                    projectItemOverrides.AddObserver(this);
                }
            }

            // The root namespace row shows its full relative name, and every other row shows only
            // the last identifier of its name.
            var columnValue = GetDisplayNameForEnvoy(envoyForRow, IsRootNamespaceRow);
            _values[ComponentItemDataSource.ComponentTreeColumnDescriptor.Column] = columnValue;
        }

        #endregion // Constructor

        #region RowContent Overrides
        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        public override bool IsSet(IDataColumn column) => _values.ContainsKey(column);

        /// <summary>
        /// A column is editable exactly when ShouldColumnBeVisible allows it, and no column is
        /// editable while the component definition reports the document as locked.
        /// </summary>
        public override bool IsEditable(IDataColumn column)
        {
            // Cannot edit any columns while the document is locked.
            if (DataSource.ComponentDefinition?.IsDocumentLocked() ?? false)
            {
                return false;
            }

            return ShouldColumnBeVisible(column);
        }

        /// <summary>
        /// Only the three checkbox columns are restricted. Every other column, including the tree
        /// name column, is treated as visible.
        /// </summary>
        private bool ShouldColumnBeVisible(IDataColumn column)
        {
            if (column == ComponentItemDataSource.TopLevelColumnDescriptor.Column)
            {
                return CanBeTopLevel;
            }

            if (column == ComponentItemDataSource.ExportColumnDescriptor.Column)
            {
                return CanBeExported;
            }

            if (column == ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column)
            {
                return CanBeAlwaysIncluded;
            }

            return true;
        }

        /// <summary>
        /// Top level applies only to a file reference in a rooted Application component whose
        /// subtype accepts the envoy's overriding model definition type, and never to palette
        /// files.
        /// </summary>
        internal bool CanBeTopLevel => IsFileReferenceRow &&
                                       ((Element)DataSource.ComponentDefinition).Rooted &&
                                       DataSource.ComponentDefinition.ComponentType == ComponentType.Application &&
                                       CanModelDefinitionTypeBeTopLevel() &&
                                       !IsPaletteFileRow;

        /// <summary>
        /// Evaluates to null when the data source, the view model or the in-edit configuration view
        /// model is missing, and each CanModelDefinitionTypeBe check then returns false.
        /// </summary>
        private IComponentSubtype ComponentSubtypeForDataSource =>
            DataSource?.ComponentViewModel?.InEditConfigurationViewModel?.ComponentConfiguration.ComponentSubtype;

        private bool CanModelDefinitionTypeBeTopLevel()
        {
            var componentSubtype = ComponentSubtypeForDataSource;
            return componentSubtype != null &&
                   componentSubtype.CanBeTopLevel(EnvoyForRow.OverridingModelDefinitionType);
        }

        /// <summary>
        /// This is the PackageLibrary counterpart of CanBeTopLevel, with the same file-reference,
        /// rooted and palette conditions, but it asks the subtype about export instead.
        /// </summary>
        internal bool CanBeExported => IsFileReferenceRow &&
                                       ((Element)DataSource.ComponentDefinition).Rooted &&
                                       DataSource.ComponentDefinition.ComponentType == ComponentType.PackageLibrary &&
                                       CanModelDefinitionTypeBeExported()
                                       && !IsPaletteFileRow;

        private bool CanModelDefinitionTypeBeExported()
        {
            var componentSubtype = ComponentSubtypeForDataSource;
            return componentSubtype != null &&
                   componentSubtype.CanBeExported(EnvoyForRow.OverridingModelDefinitionType);
        }

        /// <summary>
        /// Unlike the other two, this is not limited to file references or one component type. Any
        /// non-namespace row qualifies if the subtype allows it, except palette files and source
        /// files of a package library.
        /// </summary>
        internal bool CanBeAlwaysIncluded => (DataSource.ComponentDefinition?.Rooted ?? false) &&
                                             !IsNamespaceRow &&
                                             CanModelDefinitionTypeBeAlwaysIncluded() &&
                                             !IsPaletteFileRow &&
                                             !IsSourceFileInLibrary;

        private bool CanModelDefinitionTypeBeAlwaysIncluded()
        {
            var componentSubtype = ComponentSubtypeForDataSource;
            return componentSubtype != null &&
                   componentSubtype.CanBeAlwaysIncluded(EnvoyForRow.OverridingModelDefinitionType);
        }

        public override object GetValue(IDataColumn column)
        {
            // The path column is answered from Path rather than the cache, so it has a value even
            // for an unrooted envoy.
            if (column == ComponentItemDataSource.ComponentPathColumnDescriptor.Column)
            {
                return Path;
            }

            // Every other column returns null until the envoy is rooted and the column has an
            // entry in the cache.
            if (EnvoyForRow != null && EnvoyForRow.Rooted && IsSet(column))
            {
                return _values[column];
            }

            return null;
        }

        // Sets the selected cell and updates the model.
        public override bool SetValue(IDataColumn column, object newValue)
        {
            // If this is a rename, and a confirmation dialog box was canceled,
            // the dialog box will call this function with the current value.
            // If this value matches, we reset the flag
            // and don't do anything.
            if (IsSet(column) &&
                _values.TryGetValue(column, out var value) && value == newValue)
            {
                // Only the tree column restores the rename prompt flag. A repeated value on any
                // other column is simply ignored.
                if (column == ComponentItemDataSource.ComponentTreeColumnDescriptor.Column
                    && !PromptForRename)
                {
                    PromptForRename = true;
                }
                return false; // Ignore the set request.
            }

            // Only editable columns reach the model. The cache is updated in
            // UpdateModelOnCellValueSet, or, for a rename, later by the name change callback.
            if (IsEditable(column))
            {
                UpdateModelOnCellValueSet(column, newValue);
                return true;
            }
            return false;
        }

        #endregion // RowContent Overrides

        // Unregisters absolute name changed observer and model observer.
        internal void UnregisterObservers()
        {
            // Mirrors the constructor's registrations. Unlike the constructor, it tolerates a null
            // InEditConfiguration and a null override object.
            EnvoyForRow.Project.Linker.UnregisterAbsoluteNameChangedCallback(EnvoyForRow, HandleEnvoyAbsoluteNameChange);
            EnvoyForRow.RemoveObserver(this);
            var projectItemOverrides = DataSource.InEditConfiguration?.GetComponentItemProperties(EnvoyForRow);
            if (projectItemOverrides != ComponentItemProperties.Default && projectItemOverrides != null)
            {
                projectItemOverrides.RemoveObserver(this);
            }
        }

        #region IModelObserver members
        /// <summary>
        /// Called when a property on an <see cref="Element"/> this observer has been registered on changes.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only property transaction items carry the old and new values read below, so other
            // transaction kinds are ignored.
            var propertyTransactionItem = transactionItem as PropertyTransactionItem;
            if (propertyTransactionItem == null)
            {
                return;
            }

            // Only the three option properties on a ComponentItemProperties are forwarded.
            // Property changes on the envoy itself are ignored here.
            if (modelElement is ComponentItemProperties &&
                _booleanComponentItemPropertyNames.Contains(propertyName, StringComparer.OrdinalIgnoreCase))
            {
                HandleBooleanComponentItemPropertyChange(propertyName, propertyTransactionItem);
            }
        }

        private void HandleBooleanComponentItemPropertyChange(string propertyName, PropertyTransactionItem propertyTransactionItem)
        {
            bool isChecked;
            // After an undo the model holds OldValue again, so OldValue is shown, and in any other
            // state NewValue is shown. For example, undoing a change of Exported from false to
            // true sets the export cell back to false.
            if (propertyTransactionItem.State != TransactionState.Undone)
            {
                isChecked = (bool)propertyTransactionItem.NewValue;
            }
            else
            {
                isChecked = (bool)propertyTransactionItem.OldValue;
            }

            if (propertyName == nameof(NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties.Exported))
            {
                SetAndNotifyBooleanRowValueChanged(ComponentItemDataSource.ExportColumnDescriptor.Column, isChecked);
            }
            else if (propertyName == nameof(NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties.TopLevel))
            {
                SetAndNotifyBooleanRowValueChanged(ComponentItemDataSource.TopLevelColumnDescriptor.Column, isChecked);
            }
            else if (propertyName == nameof(NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties.AlwaysInclude))
            {
                SetAndNotifyBooleanRowValueChanged(ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column, isChecked);
            }
        }

        /// <summary>
        /// The as cast hands the data source null when the added component is not an envoy.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
            // Should create row content whenever a component is added.
            DataSource.CreateRowContentIfNeeded(newComponent as Envoy, this);
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Removes the removed element's row and, for a namespace, the rows of its contents.
            DeleteRowContent(oldComponent);   
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
        #endregion //IModelObserver members

        // Refreshes the following columns (boolean columns related to configuration)
        // on InEditConfiguration change.
        internal void RefreshOnInEditConfigurationChanged(ComponentConfiguration oldInEditConfiguration,
            ComponentConfiguration inEditConfiguration)
        {
            // We don't show any of these columns for a namespace.
            if (!IsNamespaceRow)
            {
                // The three values are rewritten from the new configuration before the observer
                // moves. SetAndNotifyBooleanRowValueChanged blanks any false value in a column
                // this row cannot show.
                SetAndNotifyBooleanRowValueChanged(ComponentItemDataSource.ExportColumnDescriptor.Column, inEditConfiguration.IsExportedEnvoy(EnvoyForRow));
                SetAndNotifyBooleanRowValueChanged(ComponentItemDataSource.TopLevelColumnDescriptor.Column, inEditConfiguration.IsTopLevelEnvoy(EnvoyForRow));
                SetAndNotifyBooleanRowValueChanged(ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column, inEditConfiguration.IsAlwaysIncludedEnvoy(EnvoyForRow));

                // The observer moves from the old configuration's override object to the new one,
                // so later option changes are reported only from the active configuration.
                var oldProjectItemOverrides = oldInEditConfiguration.GetComponentItemProperties(EnvoyForRow);
                if (oldProjectItemOverrides != ComponentItemProperties.Default)
                {
                    oldProjectItemOverrides.RemoveObserver(this);
                }

                var newProjectItemOverrides = inEditConfiguration.GetComponentItemProperties(EnvoyForRow);
                if (newProjectItemOverrides != ComponentItemProperties.Default)
                {
                    newProjectItemOverrides.AddObserver(this);
                }
            }
        }

        // Notifies that the boolean row content has changed.
        internal void SetAndNotifyBooleanRowValueChanged(IDataColumn column, bool newValue)
        {
            // For a column this row cannot show, false is stored as null so the cell stays blank,
            // while true is still stored. For example, on a row where CanBeExported is false, an
            // exported value of true stays true and false becomes null.
            bool? isChecked = newValue;
            if (!ShouldColumnBeVisible(column))
            {
                isChecked = newValue ? true : (bool?)null;
            }

            // The old value is read through GetValue, so for an unrooted envoy it is reported as
            // null even when the cache holds a value.
            var oldValue = (bool?)GetValue(column);
            _values[column] = isChecked;
            // The row index passed is the first entry of DataSource.ActiveRowIndices, not an index
            // looked up for this row.
            DataSource.NotifyRowColumnValueChanged(this, DataSource.ActiveRowIndices.FirstOrDefault(), column, oldValue, _values[column]);
        }

        // Generates a new path data when the envoy it is based off of has changed.
        internal static ComponentPathData CreatePathDataFromEnvoy(Envoy envoy)
        {
            // The path holds the relative dependency name's identifiers with ':' as the separator,
            // and scoping envoys are flagged as namespaces.
            var isNamespace = envoy.IsScopingEnvoy();
            return new ComponentPathData(envoy.MakeRelativeDependencyName().Identifiers, ":", isNamespace);
        }

        #region Cell Value Set

        private void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            // A changed name starts a rename and leaves the cached name untouched. The cell shows
            // the new name only when the rename goes through and HandleEnvoyAbsoluteNameChange
            // rewrites it. An unchanged name is just stored.
            if (column == ComponentItemDataSource.ComponentTreeColumnDescriptor.Column)
            {
                var newName = (string)newValue;
                var oldName = GetDisplayNameForEnvoy(EnvoyForRow, IsRootNamespaceRow);
                if (newName != oldName)
                {
                    HandleEnvoyRenameOnCellValueSet(newName);
                }
                else
                {
                    _values[column] = newName;
                }
            }

            // The value is written to the configuration first and then cached. If the override
            // object is observed, the model change also comes back through ModelPropertyChanged.
            if (newValue is bool)
            {
                HandleBooleanCellValueSet(column, (bool)newValue);
                _values[column] = newValue;
            }
        }

        // Removes the current component envoy from the tree (to support deletion of project 
        // items from the tree view).
        private void DeleteRowContent(Element deletedElement)
        {
            // If the deleted element is a namespace, we also need to delete all contents of the namespace
            if (deletedElement.IsScopingEnvoy())
            {
                // Children are deleted before the namespace's own row, so nested namespaces are
                // emptied at every depth.
                foreach (var component in deletedElement.Components)
                {
                    DeleteRowContent(component);
                }
            }

            // Find the row content corresponding to the deleted element
            var rowContent = DataSource.OfType<ComponentItemRowContent>().FirstOrDefault(row => row.EnvoyForRow == deletedElement);

            if (rowContent != null)
            {
                // Observers are detached before the row leaves the data source, so the dropped row
                // gets no further model callbacks.
                rowContent.UnregisterObservers();
                DataSource.RemoveItemAt(DataSource.IndexOf(rowContent));
            }
        }

        internal void HandleEnvoyRenameOnCellValueSet(string newName)
        {
            // The flag is captured and reset before dispatching, so suppressing the prompt lasts
            // for one rename regardless of which branch runs or whether it succeeds.
            var prompt = PromptForRename;
            PromptForRename = true;
            if (EnvoyForRow.IsScopingEnvoy())
            {
                if (IsRootNamespaceRow)
                {
                    // A root namespace rename runs only after validation, a lock check and
                    // confirmation succeed, and it continues asynchronously without being awaited.
                    if (CanRenameRootNamespace(DataSource.ComponentDefinition, newName, out var validName))
                    {
                        TryRenameRootNamespaceAsync(DataSource.ComponentDefinition, validName).IgnoreAwait();
                    }
                }
                else
                {
                    // Inner namespaces and files are renamed through their project explorer item,
                    // with the captured prompt flag deciding whether the user confirms first.
                    HandleNamespaceRename(EnvoyForRow, newName, prompt);
                }
            }
            else
            {
                HandleFileRename(EnvoyForRow, newName, prompt);
            }
        }

        // Handles when a checkbox is clicked and the underlying model needs to be updated.
        private void HandleBooleanCellValueSet(IDataColumn column, bool newBoolValue)
        {
            // Each option is written only when it differs from the configuration, so setting the
            // same value again creates no transaction. Each write is its own user transaction and
            // can be undone on its own.
            var inEditConfiguration = DataSource.InEditConfiguration;
            if (column == ComponentItemDataSource.ExportColumnDescriptor.Column)
            {
                if (inEditConfiguration.IsExportedEnvoy(EnvoyForRow) != newBoolValue)
                {
                    using (var transaction = inEditConfiguration.TransactionManager.BeginTransaction("Setting exported", TransactionPurpose.User))
                    {
                        inEditConfiguration.SetExported(EnvoyForRow, newBoolValue);
                        transaction.Commit();
                    }
                }
            }
            else if (column == ComponentItemDataSource.TopLevelColumnDescriptor.Column)
            {
                if (inEditConfiguration.IsTopLevelEnvoy(EnvoyForRow) != newBoolValue)
                {
                    using (var transaction = inEditConfiguration.TransactionManager.BeginTransaction("Setting top level", TransactionPurpose.User))
                    {
                        inEditConfiguration.SetTopLevel(EnvoyForRow, newBoolValue);
                        transaction.Commit();
                    }
                }
            }
            else if (column == ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column)
            {
                if (inEditConfiguration.IsAlwaysIncludedEnvoy(EnvoyForRow) != newBoolValue)
                {
                    using (var transaction = inEditConfiguration.TransactionManager.BeginTransaction("Setting always included", TransactionPurpose.User))
                    {
                        inEditConfiguration.SetAlwaysInclude(EnvoyForRow, newBoolValue);
                        transaction.Commit();
                    }
                }
            }
        }
        #endregion // Cell Value Set

        private void HandleEnvoyAbsoluteNameChange(object sender, EnvoyNameChangeEventArgs e)
        {
            var envoy = e.Envoy;
            // Name changes for an unrooted envoy are ignored.
            if (envoy.Rooted)
            {
                var newPath = CreatePathDataFromEnvoy(envoy);
                // Change the path property if the envoy path has changed and notify the change to the column of the row.
                if (!Path.ToString().Equals(newPath.ToString(), StringComparison.Ordinal))
                {
                    var oldPath = Path;
                    Path = newPath;
                    // The tree name uses the last identifier, except for the root namespace row,
                    // which shows its full relative name.
                    _values[ComponentItemDataSource.ComponentTreeColumnDescriptor.Column] = GetDisplayNameForEnvoy(envoy, IsRootNamespaceRow);
                    // Only the path column change is notified. The tree name is replaced in the
                    // cache without a notification of its own.
                    DataSource.NotifyRowColumnValueChanged(
                        this,
                        DataSource.ActiveRowIndices.FirstOrDefault(),
                        ComponentItemDataSource.ComponentPathColumnDescriptor.Column,
                        oldPath,
                        Path);
                }
            }
        }

        /// <summary>
        /// Used both to seed the tree cell and to compare against an edited name in
        /// UpdateModelOnCellValueSet, so both sides use the same form of the name.
        /// </summary>
        internal static string GetDisplayNameForEnvoy(Envoy envoy, bool isRootNamespace)
        {
            if (!isRootNamespace)
            {
                return envoy.Name.Last;
            }
            return envoy.MakeRelativeDependencyName().ToUserVisibleString();
        }

        private async Task<bool> TryRenameRootNamespaceAsync(ComponentDefinition componentDefinition,
            QualifiedName newNamespaceName)
        {
            // Collapsed rows are recorded before the rename starts.
            DataSource.RecordCollapsedRows();
            // The edit site is found through the active designer of the component's host. When
            // there is none, editSite is null and the using statement accepts the null result of
            // editSite?.SetBusy().
            var editSite = DocumentEditSite.GetEditSite((PlatformVisual)(DependencyObject)DesignerEditControl.GetActiveDesigner(componentDefinition.Host)?.EditControl);
            using (editSite?.SetBusy())
            {
                return await componentDefinition.RenameRootNamespaceAsync(newNamespaceName);
            }
        }

        /// <summary>
        /// Three gates in order: validation, which itself notifies the user, then a
        /// locked-dependency check, then the user's confirmation. True is returned only when all
        /// three pass.
        /// </summary>
        private bool CanRenameRootNamespace(ComponentDefinition componentDefinition, string newName, out QualifiedName validNewNamespace)
        {
            Envoy rootNamespace = componentDefinition.RootNamespace;

            // If custom validation fails, the envoy will be snapped back to its old name upon rename.
            // This keeps us from having to worry about checking to ensure the rename was valid and taking more action.
            if (!NamespaceValidation.TryCreateValidRootNamespaceAndNotifyUserIfInvalid(newName, rootNamespace.GetStorageManager(), out validNewNamespace))
            {
                return false;
            }

            //Display the moniker without the project name in the dialog
            string oldNamespaceName = rootNamespace.MakeRelativeDependencyName().ToUserVisibleString();

            // Any locked dependency stops the rename before the user is asked to confirm.
            if (ComponentViewModelHelpers.CheckForLockedDependenciesForRename(rootNamespace.MakeEnumerable()))
            {
                return false;
            }

            // Only show dialog asking the user to confirm the rename if rename makes it to this point.
            return RenameHelpers.AskUserToConfirmRenameOperation(
                rootNamespace.Host,
                validNewNamespace.ToUserVisibleString(),
                oldNamespaceName);
        }

        // If the component producing the rename operation has an edit site, some editorial functions can work properly (like undo).
        // In most situations, this will simply grab the editSite from the active design or component configuration.
        // If these can't be collected, we'll grab the editSite from the component definition if it's available.
        private DocumentEditSite EditSite =>
            DataSource?.ComponentViewModel?.EditSite ??
            (DataSource?.ComponentViewModel?.View is PlatformVisual view ? ((DependencyObject)view).GetEditSite() : null) ??
            DocumentEditSite.GetEditSite((PlatformVisual)(DependencyObject)DesignerEditControl.GetActiveDesigner(DataSource.ComponentDefinition.Host)?.EditControl);

        private void HandleNamespaceRename(Envoy namespaceEnvoy, string newNamespaceName, bool prompt)
        {
            var projectItemViewModel = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(namespaceEnvoy, EditSite);

            // Nothing happens when the name fails validation or equals the item's current FileName
            // exactly. Validation runs before the null check, so an invalid name is reported even
            // when the item cannot be found.
            if (!NamespaceValidation.CheckInnerNamespaceAndNotifyUserIfInvalid(newNamespaceName, namespaceEnvoy.GetStorageManager()) ||
                string.CompareOrdinal(projectItemViewModel?.FileName, newNamespaceName) == 0)
            {
                return;
            }

            if (projectItemViewModel == null)
            {
                Log.ReportErrorInternal(926031481, "Cannot find project explorer namespace item: " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(namespaceEnvoy));
                return;
            }

            // Both paths run asynchronously and are not awaited, so this method returns before the
            // rename finishes.
            if (prompt)
            {
                RenameHelpers.AskUserToConfirmAndPerformRenameOperationAsync(projectItemViewModel, newNamespaceName)
                    .IgnoreAwait();
            }
            else
            {
                ProjectItemHelpers.RenameItemAsync(projectItemViewModel, newNamespaceName).IgnoreAwait();
            }
        }

        private void HandleFileRename(Envoy fileEnvoy, string newFileName, bool prompt)
        {
            // There should be a max of one ProjectItemInfo for this file reference,
            IProjectItemInfo projectItemInfo = fileEnvoy.QueryService<IProjectItemInfo>().FirstOrDefault();

            // When no project item info exists, neither branch does anything. The current last
            // name identifier goes in as the additional warning text, and the follow-up delegate
            // passed after the rename is empty.
            if (prompt)
            {
                if (projectItemInfo != null)
                {
                    projectItemInfo.AskUserToConfirmAndPerformRenameOperation(
                        context: fileEnvoy.Host,
                        newName: newFileName,
                        additionalWarningsToDisplay: GetDisplayNameForEnvoy(EnvoyForRow, false),
                        additionalOperationToPerformAfterRename: delegate { });
                }
            }
            else if (projectItemInfo != null)
            {
                projectItemInfo.OnRename(newName: newFileName, additionalOperationToPerformAfterRename: delegate { });
            }
        }
    }
}
