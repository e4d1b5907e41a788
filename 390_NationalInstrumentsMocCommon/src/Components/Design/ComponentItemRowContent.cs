/*
 * Models one row of a component's item tree, backed by an envoy that is either the root namespace,
 * an inner namespace or a file. It keeps cell values per column: the display name and the
 * Exported, Top level and Always include flags. The path column is served from Path instead. The
 * constructor subscribes the row to its envoy, the envoy's referenced definition, absolute-name
 * changes and the envoy's component item properties, and UnregisterObservers undoes this before
 * the row is deleted. User edits go through SetValue, IsEditable and UpdateModelOnCellValueSet:
 * name edits start an asynchronous rename or refactor, and flag edits write the in-edit
 * configuration inside a transaction. Model notifications come back through the observer methods,
 * update cached cells and notify DataSource, and also add or delete child rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// The debugger shows the class name followed by the envoy's debug qualified name, without
    /// quotes.
    /// </summary>
    [DebuggerDisplay("ComponentItemRowContent \\{{" + nameof(EnvoyForRowDebugName) + ",nq}\\}")]
    internal class ComponentItemRowContent : RowContent, IModelObserver
    {
        /// <summary>
        /// Selects how the name cell is rendered: the root namespace row shows its full relative
        /// name, and every other row shows only its last name segment.
        /// </summary>
        private bool IsRootNamespaceRow => EnvoyForRow == DataSource.ComponentDefinition?.RootNamespace;

        /// <summary>
        /// Tries three sources in turn: the view model's edit site, then the edit site of the view
        /// model's view, then the edit site of the active designer for the component's host. It is
        /// used only to find project item view models for namespace and file renames.
        /// </summary>
        private DocumentEditSite EditSite
        {
            get
            {
                var rootSite = DataSource?.ComponentViewModel?.EditSite;
                if (rootSite == null)
                {
                    rootSite = DesignerExtensions.GetEditSite(DataSource?.ComponentViewModel?.View ?? default(PlatformVisual));
                    if (rootSite == null)
                    {
                        rootSite = DocumentEditSite.GetEditSite(DesignerEditControl.GetActiveDesigner(DataSource.ComponentDefinition.Host)?.EditControl);
                    }
                }

                return rootSite;
            }
        }

        /// <summary>
        /// True for file references that are part of the component rather than external files; Top
        /// level and Exported both require it.
        /// </summary>
        private bool IsNonExternalFileReferenceRow => ReferencedFileServiceHelpers.IsReferencedFileEnvoy(EnvoyForRow) && !EnvoyForRow.IsExternalFile();

        /// <summary>
        /// An exact string match on the model definition type; palette files are barred from all
        /// three flag columns.
        /// </summary>
        private bool IsPaletteFileRow => EnvoyForRow.ModelDefinitionType == "NationalInstruments.SourceModel.PaletteDefinition";

        private string EnvoyForRowDebugName => EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(EnvoyForRow);

        /// <summary>
        /// The constructor seeds the tree column with the display name. Flag columns are stored
        /// only after an edit or a SetAndNotifyBooleanRowValueChanged call, so IsSet is false for
        /// them until then.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values = new Dictionary<IDataColumn, object>();

        /// <summary>
        /// The data source.
        /// </summary>
        public ComponentItemDataSource DataSource { get; }

        /// <summary>
        /// Env for this row.
        /// </summary>
        public Envoy EnvoyForRow { get; }

        /// <summary>
        /// Replaced by HandleEnvoyAbsoluteNameChange whenever the envoy's relative path text
        /// changes.
        /// </summary>
        internal PathData Path { get; private set; }

        public HashSet<NationalInstruments.SourceModel.IMessage> ErrorMessages { get; }

        /// <summary>
        /// Matched case-insensitively in ModelPropertyChanged to decide which property changes
        /// update a flag cell.
        /// </summary>
        private readonly string[] _booleanComponentItemPropertyNames = { "Exported", "TopLevel", "AlwaysInclude" };

        /// <summary>
        /// When false, the next rename from this row skips the confirmation prompt. SetValue and
        /// HandleEnvoyRenameOnCellValueSetAsync reset it to true, so the suppression covers a
        /// single rename.
        /// </summary>
        internal bool PromptForRename = true;

        /// <summary>
        /// Null when any link in the chain is missing; the three CanModelDefinitionType helpers
        /// then return false, which hides the matching column.
        /// </summary>
        private IComponentSubtype ComponentSubtypeForDataSource => DataSource
            ?.ComponentViewModel?.InEditConfigurationViewModel?.ComponentConfiguration.ComponentSubtype;

        /// <summary>
        /// Namespace rows never qualify for Always include, and RefreshOnInEditConfigurationChanged
        /// skips them.
        /// </summary>
        internal bool IsNamespaceRow => QualifiedScopeServiceHelpers.IsScopingEnvoy(EnvoyForRow) || ComponentEnvoyExtensions.IsComponentEnvoyHierarchyRoot(EnvoyForRow);

        public ComponentItemRowContent(
            ComponentItemDataSource dataSource,
            Envoy envoyForRow,
            PathData path)
        {
            DataSource = dataSource;
            EnvoyForRow = envoyForRow;

            Path = path;

            ErrorMessages = new HashSet<NationalInstruments.SourceModel.IMessage>();

            // Only rooted envoys get observers and callbacks; for an unrooted envoy GetValue
            // returns null for every column except the path.
            if (EnvoyForRow.Rooted)
            {
                // subscribe to the envoy so we can react to renames of the envoy
                ElementObserverExtensions.AddObserver(EnvoyForRow, this);
                // subscribe to the envoy's ReferencedDefinition, so we can react to changes in the icon of referenced native types  
                EnvoyForRow.ReferenceDefinition?.AddObserver(this);
                EnvoyForRow.RegisterAbsoluteNameChangedCallback(HandleEnvoyAbsoluteNameChange);
                // The shared Default properties object is never observed; only properties specific
                // to this envoy are.
                var msi = DataSource.InEditConfiguration.GetComponentItemProperties(EnvoyForRow);
                if (msi != ComponentItemProperties.Default)
                {
                    msi.AddObserver(this);
                }
            }

            var displayName = GetDisplayNameForEnvoy(envoyForRow, IsRootNamespaceRow);

            _values[DataSource.ComponentTreeColumnDescriptor.Column] = displayName;
        }

        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        public override bool IsSet(IDataColumn column)
        {
            return _values.ContainsKey(column);
        }

        /// <summary>
        /// A locked document makes every column read-only; otherwise a column is editable exactly
        /// when ShouldColumnBeVisible allows it.
        /// </summary>
        public override bool IsEditable(IDataColumn column)
        {
            if (DataSource.ComponentDefinition?.IsDocumentLocked() ?? false)
            {
                return false;
            }
            return ShouldColumnBeVisible(column);
        }

        /// <summary>
        /// Only the three flag columns are restricted; the tree, path and any other column fall
        /// through to true.
        /// </summary>
        private bool ShouldColumnBeVisible(IDataColumn column)
        {
            if (column == DataSource.TopLevelColumnDescriptor.Column)
            {
                return CanBeTopLevel;
            }

            if (column == DataSource.ExportColumnDescriptor.Column)
            {
                return CanBeExported;
            }

            return column != DataSource.AlwaysIncludeColumnDescriptor.Column || CanBeAlwaysIncluded;
        }

        /// <summary>
        /// Requires an application component, while CanBeExported requires a library, so a row
        /// never qualifies for both under one component type.
        /// </summary>
        internal bool CanBeTopLevel => IsNonExternalFileReferenceRow &&
                                       DataSource.ComponentDefinition.Rooted &&
                                       DataSource.ComponentDefinition.ComponentType == ComponentType.Application &&
                                       CanModelDefinitionTypeBeTopLevel() &&
                                       !IsPaletteFileRow;

        private bool CanModelDefinitionTypeBeTopLevel()
        {
            var componentSubtype = ComponentSubtypeForDataSource;
            return componentSubtype != null && componentSubtype.CanBeTopLevel(EnvoyForRow.OverridingModelDefinitionType);
        }

        internal bool CanBeExported => IsNonExternalFileReferenceRow &&
                                       DataSource.ComponentDefinition.Rooted &&
                                       DataSource.ComponentDefinition.ComponentType == ComponentType.Library &&
                                       CanModelDefinitionTypeBeExported() &&
                                       !IsPaletteFileRow;

        private bool CanModelDefinitionTypeBeExported()
        {
            var componentSubtype = ComponentSubtypeForDataSource;
            return componentSubtype != null && componentSubtype.CanBeExported(EnvoyForRow.OverridingModelDefinitionType);
        }

        /// <summary>
        /// External files skip the source-file check; other files must pass
        /// CanSourceFileBeAlwaysIncluded.
        /// </summary>
        internal bool CanBeAlwaysIncluded => (DataSource.ComponentDefinition?.Rooted ?? false) &&
                                             !IsNamespaceRow &&
                                             CanModelDefinitionTypeBeAlwaysIncluded() &&
                                             !IsPaletteFileRow &&
                                             (EnvoyForRow.IsExternalFile() || CanSourceFileBeAlwaysIncluded());

        /// <summary>
        /// Non-library components always allow it; a library allows it only when its active
        /// configuration builds on the current target.
        /// </summary>
        private bool CanSourceFileBeAlwaysIncluded()
        {
            var cd = DataSource.ComponentDefinition;
            return cd.ComponentType != ComponentType.Library ||
                   ComponentEnvoyExtensions.GetActiveComponentConfiguration(cd.ReferencingEnvoy).IsBuildableOnCurrentTarget();
        }

        private bool CanModelDefinitionTypeBeAlwaysIncluded()
        {
            var componentSubtype = ComponentSubtypeForDataSource;
            return componentSubtype != null && componentSubtype.CanBeAlwaysIncluded(EnvoyForRow.OverridingModelDefinitionType);
        }

        /// <summary>
        /// The path is returned even for unrooted envoys; every other column needs a rooted envoy
        /// and a stored value, otherwise null.
        /// </summary>
        public override object GetValue(IDataColumn column)
        {
            if (column == DataSource.ComponentPathColumnDescriptor.Column)
            {
                return Path;
            }

            if (EnvoyForRow != null &&
                EnvoyForRow.Rooted &&
                IsSet(column))
            {
                return _values[column];
            }

            return null;
        }

        public override bool SetValue(IDataColumn column, object newValue)
        {
            // An unchanged value leaves the model alone and returns false. For the name cell it
            // also re-enables the rename prompt, so a skipped prompt does not carry over to a
            // later edit.
            if (IsSet(column) && _values.TryGetValue(column, out var oldValue) &&
                oldValue == newValue)
            {
                if (column == DataSource.ComponentTreeColumnDescriptor.Column)
                {
                    if (!PromptForRename)
                    {
                        PromptForRename = true;
                    }
                }

                return false;
            }

            // Returns true as soon as the model update has started; a rename finishes
            // asynchronously after this returns.
            if (IsEditable(column))
            {
                UpdateModelOnCellValueSet(column, newValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// DeleteRowContent calls this before it removes the row, so the deleted envoy no longer
        /// reports to a row that is gone.
        /// </summary>
        internal void UnregisterObservers()
        {
            EnvoyForRow.UnregisterAbsoluteNameChangedCallback(HandleEnvoyAbsoluteNameChange);
            EnvoyForRow.RemoveObserver(this);

            // Null-conditional here because the in-edit configuration may already be gone during
            // teardown.
            var msi = DataSource.InEditConfiguration?.GetComponentItemProperties(EnvoyForRow);
            if (msi != null && msi != ComponentItemProperties.Default)
            {
                msi.RemoveObserver(this);
            }

            // Mirrors the AddObserver calls made in the constructor and in ModelPropertyChanged
            // once a referenced type gains a base type.
            if (EnvoyForRow.ReferenceDefinition != null)
            {
                EnvoyForRow.ReferenceDefinition.RemoveObserver(this);
            }
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Three independent checks follow, and more than one can act on the same notification.
            if (transactionItem is PropertyTransactionItem changeItem &&
                modelElement is ComponentItemProperties &&
                _booleanComponentItemPropertyNames.Contains(propertyName, StringComparer.OrdinalIgnoreCase))
            {
                HandleBooleanComponentItemPropertyChange(propertyName, changeItem);
            }

            if (modelElement is Envoy envoy)
            {
                // When an envoy that references a GTypeDefinition gets a new referenced file and
                // the type has a base type, the icon is refreshed. The row then observes the type
                // definition, so later BaseType changes reach it.
                if (envoy.ReferenceDefinition is GTypeDefinition gTypeDefinition &&
                    propertyName.Equals("ReferencedFile"))
                {
                    if (!gTypeDefinition.BaseTypeQualifiedName.IsEmpty)
                    {
                        RefreshIcon();
                        gTypeDefinition.AddObserver(this);
                    }
                }
            }

            // Checked on every observed element, not only on type definitions.
            if (propertyName.Equals("BaseType"))
            {
                RefreshIconIfChangeToClass(transactionItem);
            }
        }

        /// <summary>
        /// Refreshes only when the old base type was unset, that is, when a type gains a base for
        /// the first time. Changing from unset to a class refreshes the icon; changing from one
        /// class to another does not.
        /// </summary>
        private void RefreshIconIfChangeToClass(TransactionItem transactionItem)
        {
            if (transactionItem is TypedPropertyTransactionItem<ValriTor> typedTransactionItem)
            {
                if (((PropertyTransactionItem)typedTransactionItem).OldValue is ValriTor oldValue &&
                    oldValue.IsUnset())
                {
                    RefreshIcon();
                }
            }
        }

        private void RefreshIcon()
        {
            // The icon is not cached here; the data source is told to query it again.
            DataSource.NotifyRowPropertyChanged(this, nameof(Icon));
        }

        private void HandleBooleanComponentItemPropertyChange(string propertyName, PropertyTransactionItem propertyTransactionItem)
        {
            bool valueToSet;
            // On rollback the model returns to the old value, so the cell must show OldValue
            // rather than NewValue.
            if (propertyTransactionItem.State == TransactionState.RollingBack)
            {
                valueToSet = (bool)propertyTransactionItem.OldValue;
            }
            else
            {
                valueToSet = (bool)propertyTransactionItem.NewValue;
            }

            // Dispatch uses exact property names, although the filter in ModelPropertyChanged
            // ignores case.
            if (propertyName == nameof(ComponentItemProperties.Exported))
            {
                SetAndNotifyBooleanRowValueChanged(DataSource.ExportColumnDescriptor.Column, valueToSet);
            }
            else if (propertyName == nameof(ComponentItemProperties.TopLevel))
            {
                SetAndNotifyBooleanRowValueChanged(DataSource.TopLevelColumnDescriptor.Column, valueToSet);
            }
            else if (propertyName == nameof(ComponentItemProperties.AlwaysInclude))
            {
                SetAndNotifyBooleanRowValueChanged(DataSource.AlwaysIncludeColumnDescriptor.Column, valueToSet);
            }
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Passes this row as the second argument; if the new component is not an Envoy, the
            // cast yields null.
            DataSource.CreateRowContentIfNeeded(newComponent as Envoy, this);
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Scoping children are removed recursively along with the element.
            DeleteRowContent(oldComponent);
        }

        /// <summary>
        /// <see cref="IModelObserver"/>
        /// </summary>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        internal void RefreshOnInEditConfigurationChanged(ComponentConfiguration oldInEditConfiguration, ComponentConfiguration inEditConfiguration)
        {
            // Rewrites all three flags from the new configuration, then moves observation from the
            // old configuration's item properties to the new one's.
            if (!IsNamespaceRow)
            {
                SetAndNotifyBooleanRowValueChanged(DataSource.ExportColumnDescriptor.Column, inEditConfiguration.IsExportedEnvoy(EnvoyForRow));
                SetAndNotifyBooleanRowValueChanged(DataSource.TopLevelColumnDescriptor.Column, inEditConfiguration.IsTopLevelEnvoy(EnvoyForRow));
                SetAndNotifyBooleanRowValueChanged(DataSource.AlwaysIncludeColumnDescriptor.Column, inEditConfiguration.IsAlwaysIncludedEnvoy(EnvoyForRow));

                var oldComponentItemProperties = oldInEditConfiguration.GetComponentItemProperties(EnvoyForRow);
                if (oldComponentItemProperties != ComponentItemProperties.Default)
                {
                    oldComponentItemProperties.RemoveObserver(this);
                }

                var componentItemProperties = inEditConfiguration.GetComponentItemProperties(EnvoyForRow);
                if (componentItemProperties != ComponentItemProperties.Default)
                {
                    componentItemProperties.AddObserver(this);
                }
            }
        }

        internal void SetAndNotifyBooleanRowValueChanged(IDataColumn column, bool newValue)
        {
            // The stored value can be null instead of a bool when the column is hidden. The old
            // value comes through GetValue, so it is null for an unrooted envoy or an unset cell.
            var newValueToUse = CalculateValueToSetTakingColumnVisibilityIntoAccount(newValue, column);
            var oldValue = (bool?)GetValue(column);

            _values[column] = newValueToUse;
            // Reports the change at the first active row index of the data source.
            DataSource.NotifyRowColumnValueChanged(this, DataSource.ActiveRowIndices.FirstOrDefault(), column, oldValue, newValueToUse);
        }

        private bool? CalculateValueToSetTakingColumnVisibilityIntoAccount(bool newValue, IDataColumn column)
        {
            // A visible column keeps the value. A hidden Always include column always stores null.
            // Other hidden columns keep true but turn false into null. For example, a hidden
            // Exported cell stores true for true and null for false.
            return ShouldColumnBeVisible(column) ? newValue :
                column == DataSource.AlwaysIncludeColumnDescriptor.Column ? (bool?)null :
                newValue ? true : (bool?)null;
        }

        internal static ComponentPathData CreatePathDataFromEnvoy(Envoy envoy)
        {
            bool isScopingEnvoy = QualifiedScopeServiceHelpers.IsScopingEnvoy(envoy);
            // Builds the path from the identifiers of the relative dependency name, with ":" as
            // the separator, and flags whether the envoy is a scope.
            return new ComponentPathData(envoy.MakeRelativeDependencyName().Identifiers, ":", isScopingEnvoy);
        }

        private void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            // A changed name starts the rename without awaiting it and leaves the cached name as
            // it is; HandleEnvoyAbsoluteNameChange updates it once the envoy is actually renamed.
            if (column == DataSource.ComponentTreeColumnDescriptor.Column)
            {
                string newName = (string)newValue;
                string oldName = GetDisplayNameForEnvoy(EnvoyForRow, IsRootNamespaceRow);
                if (newName != oldName)
                {
                    AsyncHelpers.IgnoreAwait(HandleEnvoyRenameOnCellValueSetAsync(newName));
                }
                else
                {
                    _values[column] = newName;
                }
            }

            // The model is written first and the cell cached afterwards, so the cell is cached
            // even when the configuration already had the value and no transaction ran.
            if (newValue is bool value)
            {
                HandleBooleanCellValueSet(column, value);
                _values[column] = newValue;
            }
        }

        private void DeleteRowContent(Element deletedElement)
        {
            // Children of a scoping envoy are deleted first, depth-first, and then the element's
            // own row.
            if (deletedElement.IsScopingEnvoy())
            {
                foreach (var elem in deletedElement.Components)
                {
                    DeleteRowContent(elem);
                }
            }

            // A linear search over every row; elements without a row are skipped.
            var itemContent = DataSource.OfType<ComponentItemRowContent>().FirstOrDefault(rowContent => rowContent.EnvoyForRow == deletedElement);
            if (itemContent != null)
            {
                itemContent.UnregisterObservers();
                DataSource.RemoveItemAt(DataSource.IndexOf(itemContent));
            }
        }

        internal async Task HandleEnvoyRenameOnCellValueSetAsync(string newName)
        {
            // The flag is captured and reset before any await, so a rename started during this one
            // prompts again.
            var prompt = PromptForRename;
            PromptForRename = true;
            if (QualifiedScopeServiceHelpers.IsScopingEnvoy(EnvoyForRow))
            {
                if (IsRootNamespaceRow)
                {
                    // The root namespace goes through validation, lock checks and confirmation;
                    // inner namespaces and files go through their project item view models.
                    if (CanRenameRootNamespace(DataSource.ComponentDefinition, newName, out var validNewNamespace))
                    {
                        await RenameRootNamespaceAsync(DataSource.ComponentDefinition, validNewNamespace);
                    }
                }
                else
                {   // We are inside a non-root namespace
                    await HandleNamespaceRenameAsync(EnvoyForRow, newName, prompt);
                }
            }
            else
            {   // Must be a file
                await HandleFileRenameAsync(EnvoyForRow, newName, prompt);
            }
        }

        private void HandleBooleanCellValueSet(IDataColumn column,
            bool newBooleanValue)
        {
            var inEditConfiguration = DataSource.InEditConfiguration;

            // Each branch writes only when the configuration's current value differs, and does so
            // in a user transaction named after the action, committed after the setter returns.
            if (column == DataSource.ExportColumnDescriptor.Column)
            {
                if (inEditConfiguration.IsExportedEnvoy(EnvoyForRow) != newBooleanValue)
                {
                    using (var transaction = inEditConfiguration.TransactionManager.BeginTransaction("Setting exported", TransactionPurpose.User))
                    {
                        inEditConfiguration.SetExported(EnvoyForRow, newBooleanValue);
                        transaction.Commit();
                    }
                }
            }
            else if (column == DataSource.TopLevelColumnDescriptor.Column)
            {
                if (inEditConfiguration.IsTopLevelEnvoy(EnvoyForRow) != newBooleanValue)
                {
                    using (var transaction = inEditConfiguration.TransactionManager.BeginTransaction("Setting top level", TransactionPurpose.User))
                    {
                        inEditConfiguration.SetTopLevel(EnvoyForRow, newBooleanValue);
                        transaction.Commit();
                    }
                }
            }
            else if (column == DataSource.AlwaysIncludeColumnDescriptor.Column)
            {
                if (inEditConfiguration.IsAlwaysIncludedEnvoy(EnvoyForRow) != newBooleanValue)
                {
                    using (var transaction = inEditConfiguration.TransactionManager.BeginTransaction("Setting always included", TransactionPurpose.User))
                    {
                        inEditConfiguration.SetAlwaysInclude(EnvoyForRow, newBooleanValue);
                        transaction.Commit();
                    }
                }
            }
        }

        private void HandleEnvoyAbsoluteNameChange(object sender, EnvoyNameChangeEventArgs e)
        {
            var envoy = e.Envoy;
            // Acts only on rooted envoys whose new path text differs in an ordinal comparison.
            // Only the path column change is reported; the name cell is updated without its own
            // notification.
            if (envoy.Rooted)
            {
                var pathData = CreatePathDataFromEnvoy(envoy);
                if (!Path.ToString().Equals(pathData.ToString(), StringComparison.Ordinal))
                {
                    var oldPath = Path;
                    Path = pathData;

                    // The root namespace row keeps its full name; other rows show the last name
                    // segment.
                    _values[DataSource.ComponentTreeColumnDescriptor.Column] = GetDisplayNameForEnvoy(envoy, IsRootNamespaceRow);

                    DataSource.NotifyRowColumnValueChanged(
                        this,
                        DataSource.ActiveRowIndices.FirstOrDefault(),
                        DataSource.ComponentPathColumnDescriptor.Column,
                        oldPath,
                        Path);
                }
            }
        }

        internal static string GetDisplayNameForEnvoy(Envoy envoy, bool isRootNamespace)
        {
            // For a non-root envoy whose name has the segments A, B and C, the cell shows C.
            return isRootNamespace ? envoy.MakeRelativeDependencyName().ToUserVisibleString() : envoy.Name.Last;
        }

        private async Task RenameRootNamespaceAsync(
            ComponentDefinition componentDefinition,
            QualifiedName newNamespaceName)
        {
            // Collapsed rows are recorded before the refactor, which renames the whole tree.
            DataSource.RecordCollapsedRows();

            var editSite = DocumentEditSite.GetEditSite(DesignerEditControl.GetActiveDesigner(componentDefinition.Host)?.EditControl);
            var refactorOperation = new ComponentRenameRootNamespaceRefactorOperation(
                componentDefinition,
                newNamespaceName);

            // With an edit site the refactor runs through a progress dialog that also updates
            // dependencies; without one it runs directly.
            if (editSite != null)
            {
                var refactorProgressDialog = new RefactorProgressDialog(componentDefinition.ReferencingEnvoy.Project);
                await refactorProgressDialog.UpdateDependenciesAndRefactorAsync(refactorOperation, editSite);
            }
            else
            {
                await refactorOperation.RefactorAsync();
            }
        }

        private bool CanRenameRootNamespace(ComponentDefinition componentDefinition, string newName, out QualifiedName validNewNamespace)
        {
            var rootNamespace = componentDefinition.RootNamespace;
            var storageManager = rootNamespace.GetStorageManager();

            // Three gates apply in order: the name must be valid (the user is told if it is not),
            // no dependency may be locked, and the user must confirm.
            if (!NamespaceValidation.TryCreateValidRootNamespaceAndNotifyUserIfInvalid(newName, storageManager, out validNewNamespace))
            {
                return false;
            }

            var oldQualifiedName = rootNamespace.MakeRelativeDependencyName().ToUserVisibleString();

            if (ComponentViewModelHelpers.CheckForLockedDependenciesForRename(rootNamespace.MakeEnumerable()))
            {
                return false;
            }

            return RenameHelpers.AskUserToConfirmRenameOperation(
                rootNamespace.Host,
                validNewNamespace.ToUserVisibleString(),
                oldQualifiedName);
        }

        private Task HandleNamespaceRenameAsync(Envoy namespaceEnvoy, string newNamespaceName, bool prompt)
        {
            var projectItemToBeRenamed = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(namespaceEnvoy, EditSite);

            // A missing project item is logged with an internal error code, and the rename is
            // dropped.
            if (projectItemToBeRenamed == null)
            {
                Log.ReportErrorInternal(926031481, "Cannot find ProjectItemViewModel for namespace item: " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(namespaceEnvoy));
                return Task.CompletedTask;
            }

            var storageManager = namespaceEnvoy.GetStorageManager();

            // An invalid name, or one equal to the current file name in an ordinal comparison,
            // ends the rename without any change.
            if (!NamespaceValidation.CheckInnerNamespaceAndNotifyUserIfInvalid(newNamespaceName, storageManager) ||
                string.CompareOrdinal(projectItemToBeRenamed.FileName, newNamespaceName) == 0)
            {
                return Task.CompletedTask;
            }

            // With prompt set the user must confirm first; otherwise the rename runs immediately.
            if (prompt)
            {
                return projectItemToBeRenamed.AskUserToConfirmAndPerformRenameOperationAsync(newNamespaceName);
            }

            return projectItemToBeRenamed.RenameAsync(newNamespaceName);
        }

        private Task HandleFileRenameAsync(Envoy fileEnvoy, string newFileName, bool prompt)
        {
            var projectItem = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(fileEnvoy, EditSite);

            if (prompt)
            {
                // If no project item view model was found, the prompted path completes without
                // renaming.
                return projectItem?.AskUserToConfirmAndPerformRenameOperationAsync(newFileName) ?? Task.CompletedTask;
            }
            else
            {
                // Without a prompt the rename goes through the envoy's project item service; if
                // either lookup yields nothing, a completed task is returned and no rename runs.
                return fileEnvoy.QueryService<IProjectItemInfo>().FirstOrDefault()?.RenameAsync(projectItem, newFileName) ?? Task.CompletedTask;
            }
        }
    }
}
