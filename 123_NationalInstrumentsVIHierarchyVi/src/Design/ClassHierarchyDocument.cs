/*
 * Keeps a class hierarchy diagram for the document's true target scope and tracks whether it has
 * gone stale. When the update feature toggle is on, the first initialization subscribes to the
 * target's type notifications and records the signature of each user-defined class on the target.
 * Later add, remove, change and invalidation notifications are checked against that dictionary and
 * clear IsUpToDate when the hierarchy would look different. Rebuilding the diagram, directly or
 * through RefreshHierarchyDocument, sets IsUpToDate back to true, and closing the document
 * unsubscribes and clears the recorded signatures.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ComponentEditor = NationalInstruments.ComponentEditor.SourceModel.DefaultComponentHelpers;
using NationalInstruments.DataTypes;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using VILocalization = NationalInstruments.VI.HierarchyViewer.Resources.LocalizedStrings;
using NationalInstruments.VI.HierarchyViewer.SourceModel;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// The ClassHierarchyDocument, a graphical viewer and editor for showing all the user-defined class dependencies on the given target, as well as
    /// which connector pane methods each query.  This inherits from HierarchyDocument to unify with the other HierarchyViewer documents.
    /// </summary>
    public class ClassHierarchyDocument : HierarchyDocument
    {
        /// <summary>
        /// Keeps the handler from being subscribed twice across repeated initializations, and is
        /// reset on close.
        /// </summary>
        private bool IsRegisteredToHierarchyChanges { get; set; }
        /// <summary>
        /// Holds the last known signature for each tracked user-defined class envoy. Membership
        /// here decides which later notifications matter.
        /// </summary>
        private Dictionary<Envoy, ValriTor> ClassSignatures { get; set; }
        private ITypeNotification TypeNotificationService { get; set; }

        /// <summary>
        /// The suffix to display at the end of a document file's name.
        /// </summary>
        protected override string DocumentDisplayNameSuffix => VILocalization.ClassHierarchyDocumentDisplayName_Suffix;

        /// <inheritdoc/>
        protected override string DocumentOutOfDateMessage => VILocalization.ClassHierarchyIsOutOfDateMessage;

        /// <summary>
        /// Initializes or updates the hierarchy diagram.  
        /// </summary>
        /// <param name="envoy">Envoy to highlight in the diagram</param>
        public async Task InitializeOrUpdateHierarchyAsync(Envoy envoy)
        {
            // The diagram is rebuilt first, so the node for the envoy exists before it is looked
            // up.
            await InitializeOrUpdateHierarchyAsync();
            HighlightNode(envoy);
        }

        /// <summary>
        /// Initializes or updates the hierarchy diagram.        
        /// </summary>
        public async Task InitializeOrUpdateHierarchyAsync()
        {
            // Subscription and the signature snapshot happen only once per open document, before
            // the first build. With the toggle off, no notifications are tracked at all.
            if (VIHierarchyViewerFeatureToggles.IsUpdateClassHierarchyViewerEnabled && !IsRegisteredToHierarchyChanges)
            {
                RegisterToHierarchyChanges();
                await PopulateKnownClassSignaturesAsync();
            }

            var classHierarchyDiagram = HierarchyDefinition?.RootDiagram;
            if (classHierarchyDiagram != null)
            {
                // The dependency graph is computed for the target scope that owns this document's
                // envoy, outside the transaction. Only the diagram update and layout happen inside
                // the transaction.
                var dependencyGraph = await classHierarchyDiagram.InitializeDependencyGraphAsync(Envoy.GetOwningTrueTargetScope());
                using (var txn = classHierarchyDiagram.TransactionManager.BeginTransaction("Create and layout hierarchy diagram"))
                {
                    classHierarchyDiagram.InitializeOrUpdateHierarchy(dependencyGraph);
                    txn.Commit();
                }

                var editControl = ActiveEditControl;
                if (editControl != null)
                {
                    editControl.TryCenterRootNodes(classHierarchyDiagram);
                }
                // Discards the recorded transactions, including the one just committed, after
                // centering.
                classHierarchyDiagram.TransactionManager.DiscardAllTransactions();
                // Any type notification handled after this point can set the flag back to false.
                IsUpToDate = true;
            }
        }

        private void HighlightNode(Envoy envoy)
        {
            var hierarchyDiagram = HierarchyDefinition?.RootDiagram;
            // Highlighting is skipped without error when there is no diagram or no active edit
            // control. It is also skipped, below, when no node's dependency name equals the
            // envoy's absolute qualified name.
            if (hierarchyDiagram == null || ActiveEditControl == null) return;

            var hierarchyGraphNode = hierarchyDiagram.HierarchyNodes.FirstOrDefault(node => node.AssociatedDependencyName.Equals(envoy.MakeAbsoluteQualifiedName()));
            if (hierarchyGraphNode == null) return;

            ActiveEditControl.ViewModel.FindViewModelForModelElement(hierarchyGraphNode, new FindViewModelOptions(true, true, true), null);
        }

        private void RegisterToHierarchyChanges()
        {
            // The type notification service comes from the envoy of the owning true target scope.
            // The same instance is kept so that close can unsubscribe from it.
            var targetScopeService = Envoy.GetOwningTrueTargetScope();
            TypeNotificationService = targetScopeService.Envoy.GetTypeNotificationService();
            TypeNotificationService.TypeNotification += UpdateDocumentState;
            IsRegisteredToHierarchyChanges = true;
        }

        /// <summary>
        /// Replaces any earlier dictionary. Each type on the target is checked asynchronously, and
        /// only user-defined classes get their cached signature recorded.
        /// </summary>
        private async Task PopulateKnownClassSignaturesAsync()
        {
            ClassSignatures = new Dictionary<Envoy, ValriTor>();

            foreach (Envoy envoy in TypeNotificationService.TypesOnTarget)
            {
                if (await ClassHierarchyHelper.IsUserDefinedClassAsync(envoy))
                {
                    var typeDefCacheService = TypeDefinitionCacheService.GetCacheService(envoy);
                    ClassSignatures[envoy] = typeDefCacheService.Signature;
                }
            }
        }
        private void UpdateDocumentState(object sender, TypeNotificationEventArgs typeNotificationEventArgs)
        {
            var envoy = typeNotificationEventArgs.Envoy;
            var signature = typeNotificationEventArgs.Signature;

            // A notification passes when the envoy is already tracked or when its new signature is
            // a user class. For example, a removed tracked class passes on membership alone.
            if(!ClassSignatures.ContainsKey(envoy) && !signature.IsUserDefinedClass())
            {
                // No updates are needed if it is not a user class type
                return;
            }

            switch (typeNotificationEventArgs.Reason)
            {
                case TypeNotificationReason.TypeAdded:
                    UpdateDocumentStateIfTypeAddedIsClass(envoy, signature);
                    break;
                case TypeNotificationReason.TypeRemoved:
                    UpdateDocumentStateIfTypeRemovedIsClass(envoy);
                    break;
                case TypeNotificationReason.TypeChanged:
                    UpdateDocumentStateIfSignatureChangeAffectsClassHierarchy(envoy, signature);
                    break;
                // An invalid type only matters if it is a tracked class, and its dictionary entry
                // is kept.
                case TypeNotificationReason.TypeBecameInvalid:
                    if (ClassSignatures.ContainsKey(envoy))
                    {
                        IsUpToDate = false;
                    }
                    break;
                default:
                    break;
            }
        }

        private void UpdateDocumentStateIfTypeAddedIsClass(Envoy envoy, ValriTor signature)
        {
            // A tracked envoy that is re-added with a non-class signature passes the guard but is
            // not recorded here.
            if (signature.IsUserDefinedClass())
            {
                ClassSignatures[envoy] = signature;
                IsUpToDate = false;
            }
        }

        private void UpdateDocumentStateIfTypeRemovedIsClass(Envoy envoy)
        {
            if (ClassSignatures.ContainsKey(envoy))
            {
                ClassSignatures.Remove(envoy);
                IsUpToDate = false;
            }
        }

        private void UpdateDocumentStateIfSignatureChangeAffectsClassHierarchy(Envoy envoy, ValriTor signature)
        {
            // Once the document is stale the comparison is skipped. The signature is still
            // recorded below, so later comparisons use the latest state.
            if (IsUpToDate && DoesSignatureChangeAffectClassHierarchy(envoy, signature))
            {
                IsUpToDate = false;
            }
            ClassSignatures[envoy] = signature;
        }

        private bool DoesSignatureChangeAffectClassHierarchy(Envoy envoy, ValriTor signature)
        {
            // The tests are evaluated left to right. For an untracked envoy the guard ensures a
            // user-class signature, so the first test is true and short-circuits; the other two
            // index the dictionary and run only for tracked envoys. For example, if a tracked
            // class's base type qualified name changes from A to B, the third test is true.
            return IsGTypeConvertedToClass(envoy, signature) || IsClassNameChanged(envoy, signature) || IsParentClassChanged(envoy, signature);
        }

        private bool IsGTypeConvertedToClass(Envoy envoy, ValriTor newType)
        {
            return !ClassSignatures.ContainsKey(envoy) && newType.IsUserDefinedClass();
        }

        private bool IsClassNameChanged(Envoy envoy, ValriTor newType)
        {
            return ClassSignatures[envoy].GetUserDefinedName() != newType.GetUserDefinedName();
        }

        private bool IsParentClassChanged(Envoy envoy, ValriTor newType)
        {
            // Compares the qualified type-definition names of the old base type and the new base
            // type.
            return ClassSignatures[envoy].GetBaseType().GetTypeDefinitionQualifiedName() != newType.GetBaseType().GetTypeDefinitionQualifiedName();
        }

        /// <inheritDoc />
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            // Reverses the setup done in InitializeOrUpdateHierarchyAsync. Resetting the flag lets
            // a later initialization subscribe again.
            if (VIHierarchyViewerFeatureToggles.IsUpdateClassHierarchyViewerEnabled)
            {
                ClassSignatures?.Clear();
                if (TypeNotificationService != null)
                {
                    TypeNotificationService.TypeNotification -= UpdateDocumentState;
                    TypeNotificationService = null;
                }
                IsRegisteredToHierarchyChanges = false;
            }
            // The base close runs only after unsubscribing.
            base.FinalizeCloseInternal(removeFromProject);
        }

        /// <inheritDoc />
        public override void RefreshHierarchyDocument()
        {
            // The rebuild is started without awaiting, so this method returns before the diagram
            // and IsUpToDate are updated.
            Core.AsyncHelpers.IgnoreAwait(InitializeOrUpdateHierarchyAsync());
        }
    }
}
