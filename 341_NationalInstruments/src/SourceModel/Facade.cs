using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A basic implementation of the <see cref="IFacade"/> interface.
    /// </summary>
    internal abstract class Facade : SystemFacade, IFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Facade"/> class.
        /// </summary>
        /// <param name="superimpositionContainer">Super imposition of this facade</param>
        /// <param name="curator">Curator for this facade</param>
        protected Facade(ISuperimpositionContainer superimpositionContainer, ICurator curator) : base(superimpositionContainer, curator)
        {
        }

        /// <summary>
        /// Called after <see cref="ISystemModelContent"/> structures are instantiated. Ensures the structures are properly initialized
        /// </summary>
        /// <param name="newContent">Root of the instantiated structure</param>
        /// <param name="info">Context</param>
        protected override void PostInstantiate(ISystemModelContent newContent,
            SourceModel.Envoys.FileStreamInfo info)
        {
            // Base initialization runs first so the content is fully built before any reparent or
            // observer notification sees it.
            base.PostInstantiate(newContent, info);

            // Fire the OnReparent handlers, as most of the handlers in this class depend on knowing the newly instantiated content's parent.
            // Not all instantiation goes through OnReparent for other reasons (i.e. paste from model in Transaction Recruiter).  So
            // we call OnReparent here to ensure OnReparent handlers run before anything else that depends on the changes done to content
            // during instantiation.
            OnReparent(newContent, null, newContent.Parent);

            // Runs after the reparent pass, so observers are told about property values only once
            // the content knows its parent.
            HandleObservableDynamicPropertiesSetOnCatalogItem(newContent);
        }

        /// <summary>
        /// Replays an OnAdded notification for every observable dynamic property already set on the
        /// new content and each descendant, because values set on the catalog item before
        /// instantiation never raised one.
        /// </summary>
        private void HandleObservableDynamicPropertiesSetOnCatalogItem(ISystemModelContent newContent)
        {
            foreach (var content in newContent.SelfAndDescendantContent)
            {
                foreach (var dynamicPropertyValuePair in content.Values)
                {
                    // Properties whose symbol is not observable, or has no observer, are skipped.
                    var observable = dynamicPropertyValuePair.Key as IObservableDynamicPropertySymbol;

                    observable?.Observer?.OnAdded(content, dynamicPropertyValuePair.Key, dynamicPropertyValuePair.Value);
                }
            }
        }

        /// <inheritdoc />
        protected internal override void OnReparent(ISystemModelContent child, IProcess oldParent, IProcess newParent)
        {
            // We need to call lifetime service on Reparent before we notify children, so that the process lifetime service have a chance to
            // update the Content's valid process type first.
            CallLifetimeServiceOnReparent(child, oldParent, newParent);

            // The cast yields null when the child is not a process; IsRooted is then called on
            // null, so the shown code assumes a process here.
            var childProcess = child as IProcess;
            if (childProcess.IsRooted())
            {
                // Skip(1) drops the child itself, which was already handled by
                // CallLifetimeServiceOnReparent above; only true descendants get the ancestor
                // notification.
                foreach (var childContent in childProcess.SelfAndDescendantContent.Skip(1))
                {
                    // Only the first lifetime service is used; content with none is silently
                    // skipped.
                    childContent.QueryService<IProcessLifetimeService>()
                        .FirstOrDefault()?
                        .OnAncestorReparent(childContent, childProcess, oldParent, newParent);
                }
            }
        }

        /// <inheritdoc />
        protected override void CallLifetimeServiceOnReparent(ISystemModelContent content, IProcess oldParent, IProcess newParent)
        {
            // Content without a lifetime service is left untouched.
            content.QueryService<IProcessLifetimeService>()
                .FirstOrDefault()?
                .OnReparent(content, oldParent, newParent);
        }

        /// <inheritdoc />
        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            // Don't call element.QueryService<IContentMergeScriptElementService> since the element may services off of information that will be updated when the superimposition is merged
            var content = elementToAdd as SystemModelContent;

            // Anything not claimed below is passed up to the owner to handle.
            var result = MergeScriptAddResult.DelegateToOwner;
            if (content is Channel || content is Process)
            {
                // Only channels and processes inside this facade's root superimposition are merged
                // here; ones outside it fall back to the owner.
                if (content.GetAncestors().Contains(RootSuperimposition))
                {
                    MergeSuperimpositionCommand.AddElementToMergeScript(content, api);

                    result = MergeScriptAddResult.Handled;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the transaction manager that controls identification, marking dirty and transactions for this facade.
        /// </summary>
        public ITransactionManager TransactionManager => SuperimpositionContainer.Definition?.TransactionManager;

        /// <summary>
        /// Gets the transaction recruiter for this facade.
        /// </summary>
        public ITransactionRecruiter TransactionRecruiter => SuperimpositionContainer.Definition?.TransactionRecruiter;
    }
}
