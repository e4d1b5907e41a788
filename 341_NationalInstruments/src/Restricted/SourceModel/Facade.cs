/*
 * Adds lifetime and merge handling to a system facade. After content is instantiated, it is
 * reported as reparented from no parent to its parent. Observable dynamic property symbols are
 * then told about the values it already carries. Reparenting notifies the moved item's lifetime
 * service and, for a rooted process, each descendant's lifetime service. Merge-script handling
 * takes over only channels and processes inside the root superimposition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel
{
   internal abstract class Facade : SystemFacade, IFacade, IAddStuffToMergeScripts
   {
      protected Facade(ISuperimpositionContainer superimpositionContainer, ICurator curator)
         : base(superimpositionContainer, curator)
      {
      }

      protected override void PostInstantiate(ISystemModelContent newContent, FileStreamInfo info)
      {
         base.PostInstantiate(newContent, info);

         // Passing null as the old parent lets new content go through the same reparent
         // notifications as a move.
         OnReparent(newContent, null, newContent.Parent);

         HandleObservableDynamicPropertiesSetOnCatalogItem(newContent);
      }

      private void HandleObservableDynamicPropertiesSetOnCatalogItem(ISystemModelContent newContent)
      {
         // Call OnAdded on any IObserverDynamicPropertySymbol. This ensures that the symbol is up to date with any state
         // that the observer symbol is tracking.
         foreach (ISystemModelContent content in newContent.SelfAndDescendantContent)
         {
            // Each stored value is replayed through OnAdded, so observers see values that were set
            // before instantiation. Symbols that are not observable, or that have no observer, are
            // skipped.
            foreach (KeyValuePair<DynamicPropertySymbol, object> pair in content.Values)
            {
               (pair.Key as IObservableDynamicPropertySymbol)?.Observer?.OnAdded(content, pair.Key, pair.Value);
            }
         }
      }

      /// <summary>
      /// Invoke when a piece of content moving to a new place in the containment hierarchy.
      /// </summary>
      /// <param name="child">The child being moved.</param>
      /// <param name="oldParent">The old parent.</param>
      /// <param name="newParent">The new new parent.</param>
      internal protected override void OnReparent(ISystemModelContent child, IProcess oldParent, IProcess newParent)
      {
         CallLifetimeServiceOnReparent(child, oldParent, newParent);

         IProcess childAsProcess = child as IProcess;
         if (childAsProcess.IsRooted())
         {
            // The first item of the sequence is skipped, so only the items after the moved process
            // get OnAncestorReparent, with the moved process and both parents passed along.
            foreach (ISystemModelContent content in ((ISystemModelContent)childAsProcess).SelfAndDescendantContent.Skip(1))
            {
               // Only the first lifetime service found is used; content without one is skipped.
               IProcessLifetimeService lifetimeService = content.QueryService<IProcessLifetimeService>().FirstOrDefault();
               if (lifetimeService != null)
               {
                  lifetimeService.OnAncestorReparent(content, childAsProcess, oldParent, newParent);
               }
            }
         }
      }

      protected override void CallLifetimeServiceOnReparent(ISystemModelContent content, IProcess oldParent, IProcess newParent)
      {
         IProcessLifetimeService lifetimeService = content.QueryService<IProcessLifetimeService>().FirstOrDefault();
         if (lifetimeService != null)
         {
            lifetimeService.OnReparent(content, oldParent, newParent);
         }
      }

      public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
      {
         var sourceAsContent = elementToAdd as SystemModelContent;

         var mergeScriptAddResult = MergeScriptAddResult.DelegateToOwner;
         if (sourceAsContent is Channel || sourceAsContent is Process)
         {
            // Content outside the root superimposition, like any other element, is delegated to
            // its owner.
            if (sourceAsContent.GetAncestors().Contains(RootSuperimposition))
            {
               MergeSuperimpositionCommand.AddElementToMergeScript(sourceAsContent, api);
               mergeScriptAddResult = MergeScriptAddResult.Handled;
            }
         }
         return mergeScriptAddResult;
      }

      public ITransactionManager TransactionManager
      {
         // Null when the container has no definition.
         get { return SuperimpositionContainer.Definition?.TransactionManager; }
      }

      public ITransactionRecruiter TransactionRecruiter
      {
         get { return SuperimpositionContainer.Definition?.TransactionRecruiter; }
      }
   }
}
