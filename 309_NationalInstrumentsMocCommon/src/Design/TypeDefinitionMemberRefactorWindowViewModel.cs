using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This is the ViewModel for a view to facilitate renaming members of a typedef and refactoring all references in the file.
    /// </summary>
    public class TypeDefinitionMemberRefactorWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Name of the item being renamed.
        /// A field name or control name.
        /// </summary>
        public string CurrentName { get; }

        private string _newName;

        /// <summary>
        /// The new name of the field or control being renamed.
        /// </summary>
        public string NewName
        {
            get => _newName;
            set
            {
                // Setting the backing field alone does not raise a change for NewName itself, so
                // only the rename button's enabled state is refreshed. Callers that bind NewName
                // rely on the UI having pushed the value.
                _newName = value;
                NotifyPropertyChanged(nameof(NameChangedAndNonEmpty));
            }
        }

        /// <summary>
        /// True if the NewName is different than the CurrentName and the NewName is not empty
        /// </summary>
        public bool NameChangedAndNonEmpty => !NewName.IsEmpty() && NewName != CurrentName;

        /// <summary>
        /// Content of the label in the Refactor Dialog, converts from CurrentName
        /// </summary>
        public string CurrentNameLabel => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.TypeDefinitionRefactorDialog_CurrentNameLabel, CurrentName);

        /// <summary>
        /// DocumentEditSite used for the details of the refactor.
        /// </summary>
        private DocumentEditSite EditSite { get; }

        /// <summary>
        /// The typedef the control being renamed is in.
        /// </summary>
        private GTypeDefinition TypeDefinition { get; }

        /// <summary>
        /// The type of the control before the rename.
        /// </summary>
        private ValriTor OriginalDataType { get; }

        /// <summary>
        /// <see cref="ValriTorKind"/> of the item that is being renamed.
        /// Used to determine if the item being renamed is a field in the underlying type or a control in the typedef.
        /// </summary>
        private ValriTorKind RenamedItemType { get; }

        /// <summary>
        /// The item the user is coming from (either the member node in the SCT or the control directly)
        /// </summary>
        private IViewModel ItemToRenameViewModel { get; }

        /// <summary>
        /// The original name of the control/field.
        /// First string is the control name.
        /// Second string will be empty if the control is not within another panel control..
        /// </summary>
        private IEnumerable<string> OriginalItemPath { get; }

        internal ICompositionHost Host { get; }

        /// <summary>
        /// Constructor for TypeDefinitionMemberRefactorWindowViewModel for refactoring a control name within the typedef panel.
        /// </summary>
        /// <param name="elementToRenameViewModel"><see cref="ViewModel"/> for the control being renamed.</param>
        /// <param name="host"><see cref="ICompositionHost"/> to fetch services from.</param>
        /// <param name="editSite"><see cref="DocumentEditSite"/> hosting the typedef being refactors.</param>
        internal TypeDefinitionMemberRefactorWindowViewModel(ViewElementViewModel elementToRenameViewModel, ICompositionHost host, DocumentEditSite editSite)
            : this(elementToRenameViewModel, host, editSite, ((IProvideDiagramEvents)elementToRenameViewModel.Model).EventSourceName)
        {
            // The chained base constructor has already run, so these assignments finish the object
            // only for the control case. RenamedItemType decides which branch ApplyNewName and
            // RefactorAsync take.
            RenamedItemType = ValriTorKind.Control;
            var uiModel = (UIModel)elementToRenameViewModel.Model;
            // For a control nested in clusters, the path lists each enclosing cluster name and
            // then the control name, for example "Outer", "Inner", "Ctrl". A control directly on
            // the typedef panel gives just "Ctrl".
            OriginalItemPath = BuildPathToModel(uiModel);
        }

        /// <summary>
        /// Constructor for TypeDefinitionMemberRefactorWindowViewModel for refactoring a member field or property on a class type.
        /// </summary>
        /// <param name="propertyViewModel"><see cref="TypeDefinitionMemberPropertyViewModel"/> for the SCT row for the class member being renamed.</param>
        /// <param name="host"><see cref="ICompositionHost"/> to fetch services from.</param>
        /// <param name="editSite"><see cref="DocumentEditSite"/> hosting the typedef being refactors.</param>
        internal TypeDefinitionMemberRefactorWindowViewModel(TypeDefinitionMemberPropertyViewModel propertyViewModel, ICompositionHost host, DocumentEditSite editSite)
            : this(propertyViewModel, host, editSite, propertyViewModel.MemberName)
        {
            RenamedItemType = ValriTorKind.Property;
            // A class member is addressed by its name alone, so the path has one element.
            OriginalItemPath = EnumerableHelper.ToEnumerable(propertyViewModel.MemberName);
        }

        /// <summary>
        /// Base constructor for TypeDefinitionMemberRefactorWindowViewModel, all other constructors should chain to this one.
        /// </summary>
        /// <param name="itemToRenameViewModel"><see cref="ViewModel"/> for the control being renamed.</param>
        /// <param name="host"><see cref="ICompositionHost"/> to fetch services from.</param>
        /// <param name="editSite"><see cref="DocumentEditSite"/> hosting the typedef being refactors.</param>
        /// <param name="currentName">Original name of the control being renamed.</param>
        private TypeDefinitionMemberRefactorWindowViewModel(IViewModel itemToRenameViewModel, ICompositionHost host, DocumentEditSite editSite, string currentName)
        {
            ItemToRenameViewModel = itemToRenameViewModel;
            Host = host;
            EditSite = editSite;
            // This assumes the active document is a TypeDefinitionDocument, and the cast throws
            // otherwise.
            TypeDefinition = ((TypeDefinitionDocument)EditSite.ActiveDocument).TypeDefinition;
            // The data type is captured before any rename, so later lookups and matches compare
            // against the old type and names, not the renamed ones.
            OriginalDataType = TypeDefinition.GetDataTypeFromCacheOrCreate();
            CurrentName = currentName;
            // NewName starts equal to CurrentName, so NameChangedAndNonEmpty is false until the
            // user edits the name.
            NewName = CurrentName;
        }
        
        /// <summary>
        /// Renames the control being refactored and then refactors the rest of the file.
        /// </summary>
        internal async Task RenameAndRefactorAsync()
        {
            // The last user transaction is recorded before the rename, so a failed refactor can be
            // unwound back to exactly this point.
            var lastTransaction = TypeDefinition.TransactionManager.UndoStackLastUserTransaction;
            if(ApplyNewName())
            {
                if (!await RefactorAsync())
                {
                    bool rollbackPerformed = false;
                    // Every user transaction committed after the recorded one is rolled back,
                    // including the rename itself. If nothing was committed, the loop does not
                    // run.
                    while (lastTransaction != TypeDefinition.TransactionManager.UndoStackLastUserTransaction)
                    {
                        TypeDefinition.TransactionManager.RollbackLastCommittedUserTransaction();
                        rollbackPerformed = true;
                    }
                    if (rollbackPerformed)
                    {
                        // The redo stack is cleared only after a rollback, so the user cannot redo
                        // the rename that was just undone.
                        TypeDefinition.TransactionManager.ClearRedoStack();
                    }
                }
            }
        }

        /// <summary>
        /// Applies the new name to the control being renamed.
        /// </summary>
        /// <returns>True if the name was successfully applied.</returns>
        private bool ApplyNewName()
        {
            switch (RenamedItemType)
            {
                case ValriTorKind.Control:
                    var bindableControl = ((UIModel)ItemToRenameViewModel.Model).ToBindable();
                    using (var transaction = TypeDefinition.TransactionManager.BeginTransaction("Applying new name to typedef control"))
                    {
                        bindableControl.Name = NewName;
                        transaction.Commit();
                    }

                    // The result compares the name actually applied, not the attempt, so a name
                    // that the model adjusts or rejects counts as failure and no refactor follows.
                    return bindableControl.Name == NewName;
                case ValriTorKind.Property:
                    TypeDefinitionMemberPropertyViewModel propertyToRenameViewModel = (TypeDefinitionMemberPropertyViewModel)ItemToRenameViewModel;
                    propertyToRenameViewModel.MemberName = NewName;
                    // Assigning MemberName on the row view model is expected to apply the rename.
                    // Reading it back confirms that the change took effect.
                    return propertyToRenameViewModel.MemberName == NewName;
                default:
                    throw new InvalidStateException("Attempting to refactor a property item that is not either a field or property.");
            }
        }

        /// <summary>
        /// Refactors all references within the TypeDefinition to match the new name.
        /// </summary>
        /// <returns><see langword="true"/> if refactoring succeeds. Otherwise <see langword="false"/>.</returns>
        private async Task<bool> RefactorAsync()
        {
            // Use RefactorProgressDialog to refactor typedef.
            var dialog = new RefactorProgressDialog(
                TypeDefinition.ReferencingEnvoy.Project,
                LocalizedStrings.TypeDefinitionMemberFunction_RefactorProgressTitle,
                LocalizedStrings.TypeDefinitionMemberFunction_RefactorErrorTitle);

            // If RenamedItemType is neither kind, success stays false, and the caller then rolls
            // back.
            var success = false;
            if (RenamedItemType == ValriTorKind.Control)
            {
                success = await dialog.UpdateDependenciesAndRefactorAsync(
                    TypeDefinition.ReferencingEnvoy,
                    FindDependencyFlags.None,
                    EditSite,
                    RefactorDependenciesAsync);
            }
            else if(RenamedItemType == ValriTorKind.Property)
            {
                // Classes derived from the renamed type can reference the member through their own
                // property nodes, so their envoys are refactored too.
                var allClassEnvoysContainingDataType = await TypeDefinition.ReferencingEnvoy.Project.GetDerivedClassEnvoysAsync(OriginalDataType);
                // The member function refactor runs on all property nodes in the file, so it must only run on one envoy at a time (since the edit site is open only to that envoy).
                // To facilitate this, we run a separate refactor on each Envoy that refers to a class member property.
                success = await dialog.UpdateDependenciesAndRefactorAsync(
                    EnumerableHelper.Prepend(allClassEnvoysContainingDataType, TypeDefinition.ReferencingEnvoy),
                    FindDependencyFlags.None,
                    EditSite,
                    RefactorDependenciesAsync);
            }

            // Unsaved new documents are skipped, because saving them would require a location.
            if (success && !TypeDefinition.ReferencingEnvoy.IsNewAndUnsaved)
            {
                // The refactor won't save the file.
                // So if an undo was performed, it won't take disk state into consideration 
                // because the typedef will have changes not committed to disk.
                // So save the typedef and wipe out that ability to undo.
                await TypeDefinition.ReferencingEnvoy.SaveAsync();
            }

            return success;
        }

        /// <summary>
        /// This is the callback that the progress dialog runs for each batch of dependencies. It
        /// edits nodes in place and reports no locked files.
        /// </summary>
        private async Task<IEnumerable<ILockedSourceFile>> RefactorDependenciesAsync(IList<IQualifiedDependency> dependencies, System.Action<int> progress, RefactorDependencyResults results)
        {
            // This default is used only if RenamedItemType is neither Control nor Property.
            var description = "UpdatePropertyNodeForFieldNameChange";
            if (RenamedItemType == ValriTorKind.Control)
            {
                description = "Rename class field";
            }
            else if (RenamedItemType == ValriTorKind.Property)
            {
                description = "Rename class property";
            }
            results.AddUsageDescription(description);

            var activityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
            bool committedRefactor = false;
            int numberUpdated = 0;

            // Only property nodes can refer to members by name, so other dependencies are ignored.
            List<IQualifiedDependency> propertyNodeDependencies = dependencies.Where(d => d.Element is BasePropertyNode).ToList();
            foreach (var dependency in propertyNodeDependencies)
            {
                var hasChangesCommitted = UpdatePropertyNodeForFieldNameChange((BasePropertyNode)dependency.Element, OriginalDataType, OriginalItemPath, NewName, RenamedItemType);
                // The |= keeps the result true once any node has changed, even if later nodes have
                // nothing to update.
                committedRefactor |= hasChangesCommitted;
                numberUpdated++;

                // The count is converted to double before dividing so the result is not truncated
                // to 0. For example, 3 of 8 nodes updated reports 37.
                var percentageCompleted = (int)(((double)numberUpdated)/propertyNodeDependencies.Count*100);
                progress.Invoke(percentageCompleted);

                // Yielding here keeps the UI responsive when there are many property nodes.
                await activityManager.YieldUIThreadIfResponsivenessThresholdsExceededAsync();
            }

            if (committedRefactor)
            {
                // We can discard the transaction history related. Otherwise we could accidentally undo the property node transactions.
                TypeDefinition.TransactionManager.DiscardAllTransactions();
            }

            return Enumerable.Empty<ILockedSourceFile>();
        }

        /// <summary>
        /// The result is the chain of enclosing cluster names, outermost first, followed by the
        /// control's own event source name.
        /// </summary>
        private static IList<string> BuildPathToModel(Element model)
        {
            var path = new List<string>();
            BuildPathToModel(model.Owner, path);
            path.Add(((IProvideDiagramEvents)model).EventSourceName);
            return path;
        }

        private static void BuildPathToModel(Element model, IList<string> path)
        {
            // Recursion stops at the first owner that is not a cluster, or at a cluster that sits
            // directly on the typedef panel. That top-level cluster is the control's own entry and
            // is not added as a prefix.
            var panel = model as ClusterModel;

            // It's possible control isn't exposed or a nested cluster. Just return in these cases.
            // Each of the child controls still appear as their own control in the MemberTable.
            if (panel == null || panel.Owner is GTypeControlDefinitionPanelModel)
            {
                return;
            }

            // The owner is visited before the name is added, so outer clusters come first in the
            // path.
            BuildPathToModel(model.Owner, path);
            path.Add(((IProvideDiagramEvents)panel).EventSourceName);
        }

        internal static bool UpdatePropertyNodeForFieldNameChange(BasePropertyNode propertyNode, ValriTor originalOwningType, IEnumerable<string> pathToRenamedElementWithinOwningType, string newName, ValriTorKind kindOfItemRenamed)
        {
            bool hasChangesCommitted = false;
            foreach (var propertyTerminal in propertyNode.PropertyItemTerminalsInSemanticOrder)
            {
                var propertyItem = propertyTerminal.Property;
                // The path is copied to an array so that TryReplaceRenamedElementInPath can
                // replace one element in place.
                var propertyPath = propertyItem.Path.ToArray();
                if (TryReplaceRenamedElementInPath(propertyNode.InstanceDataType, propertyPath, originalOwningType, pathToRenamedElementWithinOwningType, newName, kindOfItemRenamed))
                {
                    // A new PropertyPath is built from the edited array, so the item refers to the
                    // new name.
                    propertyItem.Path = new PropertyPath(propertyPath);
                    propertyNode.TransactionManager.TransactUser("Updating node to refer to property by its new name.", () =>
                    {
                        propertyTerminal.Property = propertyItem;
                    });

                    // Discard the transaction -- otherwise every time we commit a property node transaction, if the user attempts to undo it, SetProperty will fail.
                    propertyNode.TransactionManager.DiscardAllTransactions();

                    hasChangesCommitted = true;
                }
            }

            return hasChangesCommitted;
        }

        private static bool TryReplaceRenamedElementInPath(ValriTor instanceDataType, PropertyPathElement[] propertyItemPath, ValriTor originalOwningTypeThatWasModified,
            IEnumerable<string> pathToRenamedElementWithinOwningType, string newName, ValriTorKind kindOfRenamedItem)
        {
            // This is the scope name of the type that was renamed. It is used to recognize where
            // in a property path that type's members begin.
            var modifiedOwningTypeName = GetNextScopeNameForPath(null, originalOwningTypeThatWasModified);

            // If we are renaming a Field, the owningType will be a class instance and the last segment in originalPathInOwningType will be different than the owningType.
            // We need to adjust currentType so we can correctly compare it in the first iteration of the loop below.
            // Otherwise, we are renaming a panel control -- and in that case, the surfaceName == originalOwningTypeThatWasModified, and we can leave currentName unchanged.
            var currentType = instanceDataType;
            // Controls are compared against the instance type itself. For fields and properties,
            // the search moves up to the ancestor that matches the renamed class, if there is one.
            if (kindOfRenamedItem != ValriTorKind.Control)
            {
                // Cases when this isn't true:
                // * The property renamed is on a derived type -- C derived from B derived from A -- and the user is renaming a field on class A, but using property C.SomeField.
                var propertyOnDerivedOrSameType = instanceDataType.GetAllAncestorInterfacesAndClasses()
                    .FirstOrDefault(type => type.Equals(originalOwningTypeThatWasModified));
                if (propertyOnDerivedOrSameType != default(ValriTor))
                {
                    currentType = propertyOnDerivedOrSameType;
                }
            }

            using (var originalElementPathEnumerator = pathToRenamedElementWithinOwningType.GetEnumerator())
            {
                // Check the first item, which is the name of the panel control as it was in the control's owning panel VM. Move to the second item (if on the first).
                originalElementPathEnumerator.MoveNext();

                // We are enumerating the property item path, so track the next position at the end of the loop.
                int i = 0;

                // Compare the first scope.
                var currentScope = GetNextScopeNameForPath(null, currentType);
                foreach (var item in propertyItemPath)
                {
                    // Names are compared only while the current scope is the renamed type. Other
                    // path segments just advance the scope.
                    if (currentScope != null 
                        && currentScope.Equals(modifiedOwningTypeName, System.StringComparison.Ordinal))
                    {
                        // Both the name and the member kind must match, so a field and a control
                        // with the same name are not confused.
                        if (item.MemberName.Equals(originalElementPathEnumerator.Current, System.StringComparison.Ordinal) 
                            && item.MemberKind == kindOfRenamedItem)
                        {
                            if (!originalElementPathEnumerator.MoveNext())
                            {
                                // We have reached the end of the original path!
                                // We have found a match for the entire path.
                                propertyItemPath[i] = new PropertyPathElement(item.DeclaringType, newName, item.MemberKind);
                                return true;
                            }
                            // else there are more names in the path, continue the loop to compare the next name in the path.
                        }
                        else
                        {
                            // The names don't match, the path is different.
                            return false;
                        }
                    }

                    // The scope follows the member's type. If that type is neither a typedef nor a
                    // user class, the previous scope name carries forward.
                    currentScope = GetNextScopeNameForPath(currentScope, item.Member);
                    i++;
                }
            }

            // We failed.
            return false;
        }

        /// <summary>
        /// Gets the name for the next thing in a path like a.b.c.d
        /// </summary>
        /// <param name="currentScope">Scope name returned when the type is neither a typedef nor a user defined class.</param>
        /// <param name="currentType">Type you can to extract scope string from.</param>
        private static string GetNextScopeNameForPath(string currentScope, ValriTor currentType)
        {
            // A field is unwrapped to its data type so that typedef and class checks see the
            // underlying type.
            currentType = currentType.IsField() ? currentType.GetDataType() : currentType;

            if (currentType.IsTypedef())
            {
                return currentType.GetTypedefName();
            }

            if (PFTypes.IsUserDefinedClass(currentType))
            {
                return currentType.GetUserDefinedName();
            }

            return currentScope;
        }
    }
}
