using System.Collections.Generic;
using System.Linq;

using NationalInstruments.ProjectExplorer.DefaultServices;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ItemAddedToProjectBatchRule : ModelBatchRule
    {
        /// <summary>
        /// This runs over every item in a committed batch and keeps the project explorer tree in
        /// step with parent/child changes in the model. It always returns Success and never vetoes
        /// the transaction.
        /// </summary>
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            foreach (TransactionItem item in transactions)
            {
                ParentChildTransactionItem parentChildTransaction = item as ParentChildTransactionItem;
                if (parentChildTransaction != null)
                {
                    Envoy envoy = parentChildTransaction.TargetElement as Envoy;
                    if (envoy != null)
                    {
                        switch (parentChildTransaction.ChangeType)
                        {
                            case ParentChildChangeType.Insert:
                                {
                                    //item's associated project manager is our reference for accessing the tree of project explorer items
                                    ProjectManager projectManager = envoy.Project.GetProjectManager();
                                    if (projectManager == null)
                                    {
                                        // A project with no project manager has no tree to update,
                                        // so the item is skipped.
                                        continue;
                                    }

                                    IProjectItemInfo folderInfo = envoy.QueryService<IProjectItemInfo>().FirstOrDefault();

                                    //only add the item unless it is the actual reference to the folder or if there is already
                                    //a matching Project Data Item in the datamap...
                                    if (envoy.DocumentTypeIdentifier == "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager" ||
                                        folderInfo == null || projectManager.ProjectDataManager.DataItemMap.ContainsKey(envoy.Name))
                                    {
                                        continue;
                                    }

                                    //Check to see if the new item type is supported as a dynamic type by the project container
                                    if (projectManager.ProjectDataManager.RegisteredExtensionsMap.Count != 0)
                                    {
                                        string extension = envoy.GetFileExtensionForItem();
                                        if (projectManager.ProjectDataManager.RegisteredExtensionsMap.ContainsKey(extension))
                                        {
                                            // This indexer throws if the registered target has no
                                            // entry in the tree map, so the two maps must stay in
                                            // step.
                                            ProjectExplorerItem parent = projectManager.DataItemMap[projectManager.ProjectDataManager.RegisteredExtensionsMap[extension]];
                                            projectManager.CreateProjectItem(envoy, parent);
                                            parent.Expanded = true;
                                        }
                                        else
                                        {
                                            //new item type does not match a registered type... put it at the bottom
                                            projectManager.CreateProjectItem(envoy, projectManager.Root);
                                            projectManager.Root.Expanded = true;
                                        }
                                    }
                                    else
                                    {
                                        // In a project without registered extensions the tree
                                        // mirrors the model's parent. An item whose parent envoy
                                        // has no tree node falls back to the root.
                                        Envoy parentEnvoy = envoy.Parent as Envoy;
                                        ProjectExplorerItem parentProjectItem = projectManager.FindProjectItem(parentEnvoy);

                                        if (parentEnvoy != null && parentProjectItem != null)
                                        {
                                            projectManager.CreateProjectItem(envoy, parentProjectItem);
                                            parentProjectItem.Expanded = true; //show the parent open so the user can see the item
                                        }
                                        else //instead add it under the root
                                        {
                                            projectManager.CreateProjectItem(envoy, projectManager.Root);
                                            projectManager.Root.Expanded = true;
                                        }
                                    }
                                    break;
                                }
                            case ParentChildChangeType.Remove:
                                {
                                    //if we are removing an item from a folder and the folder is no longer allowed, remove it
                                    Envoy oldParent = parentChildTransaction.OldParent as Envoy;
                                    // OldParent is cast and used without a null check, so a
                                    // removal must always carry an envoy as its old parent.
                                    ProjectManager pm = oldParent.Project.GetProjectManager();
                                    if (pm != null)
                                    {
                                        ProjectExplorerItem projectItem = pm.FindProjectItem(envoy);

                                        //Just because a removal of a child from a parent was requested, that doesn't mean that the parent matches the child's
                                        //information... for example, a failed "Move" (delete envoy 1 from location 1 and add envoy 1 to location 2) 
                                        //results in: envoy 1 being deleted
                                        //unless we are an envoy under a folder, in which case: envoy 1 being added back to location 1

                                        //in the above example, the parentProjectItem is matched to location 1. However, since the transaction was a failed move, 
                                        //the item associated with envoy 1 will not be part of parentProjectItem's children... The below line only deletes
                                        //a project item if it possesses the specified envoy.
                                        if (projectItem != null && projectItem.IsAssociatedWithThisProjectItem(envoy))
                                        {
                                            projectItem.RemoveInternal(false); //don't delete is used here to make it so we are only removing the item from the tree, not removing from the filesystem
                                        }
                                    }
                                    break;
                                }
                            case ParentChildChangeType.Move:
                                {
                                    ProjectManager projectManager = envoy.Project.GetProjectManager();
                                    if (projectManager != null)
                                    {
                                        // When the old and new parents are the same, the designer only changes the layout,
                                        // so the tree is updated here; when they differ, the tree follows the new parent.
                                        ProjectExplorerItem projectItemToMove = projectManager.FindProjectItem(envoy);
                                        if (projectItemToMove != null)
                                        {
                                            /*We are notified if the draggingEnvoy's parent is about to change
                                            * if the old and new parents are the same. The default designer behavior
                                            * in this case is to just alter the layout information, not re-add the item to the parent
                                            * We need to look at the incoming envoy, because the incoming item is not necessarily a Child of the
                                            * current ProjectItem's parent*/

                                            Envoy parentEnvoy = envoy.Parent as Envoy;
                                            ProjectExplorerItem parentItem = projectManager.FindProjectItem(parentEnvoy);

                                            //No ProjectItem found, so add it under the root
                                            if (parentItem == null)
                                            {
                                                parentItem = projectManager.Root;
                                            }

                                            //Ignore a move command if they have dropped an item onto its current parent
                                            bool processMove = true;
                                            // Moving onto the current parent does nothing.
                                            if (projectItemToMove.IsChildOf(parentItem))
                                            {
                                                processMove = false;
                                            }

                                            //Ignore a move command if it is a dynamically typed project and the item would be under a RegisteredExtension
                                            if (projectManager.ProjectDataManager.RegisteredExtensionsMap.Count > 0)
                                            {
                                                processMove = processMove && !projectManager.ProjectDataManager.RegisteredExtensionsMap.ContainsKey(envoy.GetFileExtensionForItem());
                                            }

                                            //Do the actual move if all the conditions are met
                                            if (processMove)
                                            {
                                                /* By not specifying that move is inverse, we assume that we are called via UDDs, hence the
                                                 * Move command should not be re-trying to move the item into other projectItem children. This
                                                 * is geared to the non-.Net case in which UDDs consider an item moving while there is a selection as
                                                 * many "Move" operations, rather than batching them all together as a move of many items
                                                 */
                                                parentItem.Move(projectItemToMove, false);
                                            }
                                        }
                                    }
                                    break;
                                }
                        }

                    }
                }
            }
            return TransactionResultStatus.Success;
        }
    }
}
