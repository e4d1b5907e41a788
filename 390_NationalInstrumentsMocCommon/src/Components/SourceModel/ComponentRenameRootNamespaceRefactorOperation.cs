/*
 * Renames a component's root namespace, whose qualified name may span several nested namespaces.
 * RefactorAsync first compares the names: identical names change nothing, and names that differ
 * only in case are renamed segment by segment in place. A single-level rename is handed to
 * RenameAndRefactorOperation. Otherwise the target namespace is created or found and published as
 * NewRootNamespace, so path calculation uses it while the root's children are reparented. The old
 * trailing namespaces are then removed and RootNamespace is replaced. Both in-place paths end by
 * discarding all undo history.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal class ComponentRenameRootNamespaceRefactorOperation : IRefactorOperation
    {
        private readonly ComponentDefinition _componentDefinition;
        private readonly QualifiedName _newName;
        private readonly QualifiedName _oldName;

        public ComponentRenameRootNamespaceRefactorOperation(ComponentDefinition definition, QualifiedName newName)
        {
            _componentDefinition = definition;
            _newName = newName;
            // The old name is captured once at construction, relative to the hierarchy root's
            // parent scope, and stays fixed while the refactor changes the tree.
            _oldName = _componentDefinition.RootNamespace.MakeRelativeQualifiedName(_componentDefinition.AssociatedEnvoyHierarchyRoot.ParentScope);
        }

        public async Task<RefactorDependencyResults> RefactorAsync(RefactorOperationProgress progress = null)
        {
            if (_newName.Equals(_oldName, false))
            {
                return new RefactorDependencyResults ();
            }
            else if (_newName.Equals(_oldName, true))
            {
                RenameRootNamespaceSameNameDifferentCase();
                return new RefactorDependencyResults ();
            }

            try
            {
                // Start and stop events are paired in try/finally so the stop is logged even when
                // the refactor throws.
                PlatformFrameworkEventSource.Log.RenameRefactorEnvoyStart(_componentDefinition.RootNamespace, _oldName.ToUserVisibleString());

                if (IsMultiLevelRootNamespaceRefactor())
                {
                    return await RefactorMultiLevelRootNamespaceAsync(_oldName, progress);
                }

                return await new RenameAndRefactorOperation(_componentDefinition.RootNamespace, _newName).RefactorAsync(progress);
            }
            finally
            {
                PlatformFrameworkEventSource.Log.RenameRefactorEnvoyStop(_oldName.ToUserVisibleString(), _componentDefinition.RootNamespace);
            }
        }

        private bool IsMultiLevelRootNamespaceRefactor()
        {
            return _oldName.NumberOfIdentifiers > 1 || _newName.NumberOfIdentifiers > 1;
        }

        private async Task<RefactorDependencyResults> RefactorMultiLevelRootNamespaceAsync(QualifiedName oldName, RefactorOperationProgress progress)
        {
            // Traced example: with old A.D and new A.B.C, the shared segment is A, so
            // commonSegment is B.C (namespaces to create) and namespaceToRemove is D.
            var commonSegment = _newName.TrimCommonBeginningSegment(oldName);
            var namespaceToRemove = oldName.TrimCommonBeginningSegment(_newName);

            // Find things that refer to the root namespaces and its children in this transaction, they will be reparented to the new root namespace.
            var renamingEnvoys = _componentDefinition.RootNamespace.GetChildElements().OfType<Envoy>().ToList();

            // Determine new root namespace
            Envoy rootNamespace;
            if (!commonSegment.IsEmpty)
            {
                var finalParent = FindLowestCommonAncestorNamespace(oldName);

                // We have to create these all under a transaction, otherwise we'll end up with
                // a lot of undo operations for each newly created namespace, which is not what we want.
                // Everything should be undone as one entity.
                using (var trans = _componentDefinition.TransactionManager.BeginTransaction("add namespaces", TransactionPurpose.Other))
                {
                    foreach (var newSegment in commonSegment.Identifiers)
                    {
                        // Each new segment is nested under the previous one, starting from the
                        // lowest common ancestor.
                        finalParent = _componentDefinition.AddNewNamespaceWithNameUniquenessUnsafe(newSegment, finalParent, NameUniqueness.NamespaceScope | NameUniqueness.Element);
                    }

                    // Setting NewRootNamespace in the same transaction makes undo revert it
                    // together with the created namespaces.
                    _componentDefinition.NewRootNamespace = finalParent;
                    trans.Commit();
                }

                rootNamespace = finalParent;
            }
            else
            {
                // Here the new name is a leading part of the old one, as when old A.B.C becomes A,
                // so an existing namespace with that relative name is reused; the hierarchy root
                // is the fallback.
                rootNamespace = _componentDefinition.GetDescendantComponentNamespaces().FirstOrDefault(namescopingEnvoy =>
                namescopingEnvoy.MakeRelativeQualifiedName(_componentDefinition.AssociatedEnvoyHierarchyRoot.ParentScope) == _newName);

                rootNamespace = rootNamespace ?? _componentDefinition.AssociatedEnvoyHierarchyRoot;

                _componentDefinition.TransactionManager.Transact("Set new root namespace", TransactionPurpose.Other, () => _componentDefinition.NewRootNamespace = rootNamespace);
            }

            // Move things that refer to the root namespace to the deepest root namespace.
            // This needs to be in a separate transaction so that we can commit this first rename transaction.
            RefactorDependencyResults results = null;
            if (renamingEnvoys.Any())
            {
                // The last user transaction is recorded so a failed reparent can be rolled back to
                // it; the redo stack is cleared so the rolled-back work cannot be redone.
                var beforeRefactorTransaction = _componentDefinition.TransactionManager.UndoStackLastUserTransaction;

                try
                {
                    results = await new ComponentReparentAndRefactorOperation(rootNamespace, renamingEnvoys, string.Empty).RefactorAsync(progress);
                }
                catch (System.Exception)
                {
                    _componentDefinition.TransactionManager.RollbackThroughTransaction(beforeRefactorTransaction);
                    _componentDefinition.TransactionManager.ClearRedoStack();

                    throw;
                }
            }

            RemoveNamespacesAndSetRootNamespace(namespaceToRemove, oldName, rootNamespace);

            // Undo history is discarded, so the rename cannot be undone step by step.
            _componentDefinition.TransactionManager.DiscardAllTransactions();
            return results ?? new RefactorDependencyResults ();
        }

        private Envoy FindLowestCommonAncestorNamespace(QualifiedName oldName)
        {
            // Old A with new A.B gives a common segment equal to the old name, so the root
            // namespace itself is the ancestor. With no common segment the hierarchy root is used.
            // Otherwise First throws if no namespace has the common name.
            var commonSegment = _newName.GetCommonBeginningSegment(oldName);
            Envoy ancestorNamespace;
            if (commonSegment.IsEmpty)
            {
                ancestorNamespace = _componentDefinition.AssociatedEnvoyHierarchyRoot;
            }
            else if (commonSegment == oldName)
            {
                ancestorNamespace = _componentDefinition.RootNamespace;
            }
            else
            {
                var qualifiedScope = _componentDefinition.AssociatedEnvoyHierarchyRoot.ParentScope;
                ancestorNamespace = _componentDefinition.GetDescendantComponentNamespaces().First(nse => nse.MakeRelativeQualifiedName(qualifiedScope) == commonSegment);
            }

            return ancestorNamespace;
        }

        private void RenameRootNamespaceSameNameDifferentCase()
        {
            var namespaceEnvoy = _componentDefinition.RootNamespace;

            using (var trans = _componentDefinition.TransactionManager.BeginTransaction("rename root namespace segment.", TransactionPurpose.Other))
            {
                // Identifiers are applied from last to first while walking up parents, so new name
                // a.B renames the root to B and its parent to a. This relies on the old name
                // having the same number of identifiers.
                for (int i = _newName.NumberOfIdentifiers - 1; i >= 0; i--)
                {
                    namespaceEnvoy.Name = new QualifiedName(_newName.Identifiers.ElementAt(i));
                    namespaceEnvoy = ((IElementServices)namespaceEnvoy.ParentScope).ReferencingEnvoy;
                }

                // RootNamespace is enlisted with the same value as both old and new, marked
                // semantic, so the transaction records a root namespace change though the envoy is
                // the same.
                _componentDefinition.TransactionRecruiter.EnlistPropertyItem(_componentDefinition, ComponentDefinition.RootNamespacePropertyName, _componentDefinition.RootNamespace, _componentDefinition.RootNamespace, (b, _) => _componentDefinition.RootNamespace = b, TransactionHints.Semantic);

                trans.Commit();
            }

            _componentDefinition.TransactionManager.DiscardAllTransactions();
        }

        private void RemoveNamespacesAndSetRootNamespace(QualifiedName namespaceToRemove, QualifiedName oldName, Envoy rootNamespace)
        {
            using (var trans = _componentDefinition.TransactionManager.BeginTransaction("Replace root namespace", TransactionPurpose.Other))
            {
                RemoveNamespacesForRenameRootNamespace(namespaceToRemove, oldName);

                // NewRootNamespace is cleared in the same transaction that installs the final
                // root, so path calculation stops treating it as pending.
                _componentDefinition.NewRootNamespace = null;
                _componentDefinition.RootNamespace = rootNamespace;

                trans.Commit();
            }
        }

        private void RemoveNamespacesForRenameRootNamespace(QualifiedName namespaceToRemove, QualifiedName oldName)
        {
            if (!namespaceToRemove.IsEmpty)
            {
                // Each pass removes the namespace at the full old name, if found, then drops the
                // last identifier from both names. With old A.D.E and new A.B it removes A.D.E,
                // then A.D, and stops.
                while (!namespaceToRemove.IsEmpty)
                {
                    _componentDefinition.GetDescendantComponentNamespaces().FirstOrDefault(namescopingEnvoy => namescopingEnvoy.MakeRelativeQualifiedName(_componentDefinition.AssociatedEnvoyHierarchyRoot.ParentScope) == oldName)?.RemoveFromProject();
                    namespaceToRemove = namespaceToRemove.RemoveIdentifiers(namespaceToRemove.NumberOfIdentifiers - 1, 1);
                    oldName = oldName.RemoveIdentifiers(oldName.NumberOfIdentifiers - 1, 1);
                }
            }
        }
    }
}
