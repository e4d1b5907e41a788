/*
 * A project service for an item whose definition is a LoaderDefinition. It turns a qualified name
 * into a path under that definition's Location, opens a read stream through a storage manager
 * asynchronously, and then adds a SourceFileReference child for it inside a transaction.
 * TryLoadComponent always returns null, so a loaded item appears only later as a new child.
 * _outstandingStreams keeps a second request for the same path from starting while one is pending.
 * ChildItemWithPathExists is checked both before the open and in the callback, because a matching
 * child may appear meanwhile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    public class FolderLoaderDefinitionService : ProjectService, ILoaderDefinitionService
    {
        /// <summary>
        /// True only when the associated item and its definition are both non-null.
        /// </summary>
        bool IsDefinitionLoaded()
        {
            return AssociatedItem != null &&
                   AssociatedItem.Definition != null;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        protected virtual IStorageManager GetStorageManager()
        {
            // Virtual so a subclass can supply another storage manager; by default it is the
            // project's, or null without an item or project.
            return AssociatedItem != null && AssociatedItem.Project != null ? AssociatedItem.Project.StorageManager : null;
        }

        public ResourceDictionary GetResourceDictionary(string name)
        {
            // Always null.
            return null; // Not used yet for this service
        }

        public virtual void OpenReadStream(string tryPath, Dispatcher dispatcher, OpenStreamComplete callback)
        {
            var storageMgr = GetStorageManager();
            if (storageMgr != null)
            {
                IStorageManager associatedItemStorage = AssociatedItem.Project != null ? AssociatedItem.Project.StorageManager : null;
                Project projectToNotifyLoadNoLongerPending = null;
                // With the default GetStorageManager the two are equal, so nothing is flagged.
                // Only an overridden manager marks a load pending on the project, and that project
                // is captured so the matching done notification goes to the same project.
                if (storageMgr != associatedItemStorage)
                {
                    AssociatedItem.Project.NotifyNonStorageManagerLoadPending();
                    projectToNotifyLoadNoLongerPending = AssociatedItem.Project;
                }

                // The caller's callback is wrapped so the pending flag can be cleared after it
                // runs.
                storageMgr.OpenReadStream(tryPath, dispatcher,
                    (stream, ex) =>
                    {
                        try
                        {
                            callback(stream, ex);
                        }
                        finally
                        {
                            // The pending load is released after the caller's callback has run, even if it throws.
                            if (projectToNotifyLoadNoLongerPending != null)
                            {
                                projectToNotifyLoadNoLongerPending.NotifyNonStorageManagerLoadDone();
                            }
                        }
                    });
            }
        }

        protected virtual string GetPathForTarget(QualifiedName target)
        {
            LoaderDefinition def = AssociatedItem.Definition as LoaderDefinition;
            string fileName;
            // A definition that is not a LoaderDefinition yields no path.
            if (def != null)
            {
                try
                {
                    // For example, Location "C:\Proj" and target "Sub\A.txt" give
                    // "C:\Proj\Sub\A.txt"; a rooted target replaces Location. Invalid characters,
                    // or a null Location (ArgumentNullException derives from ArgumentException),
                    // make this return null.
                    fileName = Path.Combine(def.Location, target.ToString());
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            return fileName;
        }

        private bool ChildItemWithPathExists(string path)
        {
            // A missing or closed project, or no transaction manager, counts as no child existing.
            if (AssociatedItem != null && AssociatedItem.Project != null && AssociatedItem.Project.IsClosed == false &&
                AssociatedItem.TransactionManager != null)
            {
                // Compares only direct SourceFileReference children, by exact string equality of
                // FullStoragePath.
                var test = from t in AssociatedItem.Children.OfType<SourceFileReference>()
                           where t.FullStoragePath == path
                           select t;

                return test.Any();
            }
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "null DefinitionReference is returned to the caller")]
        public DefinitionReference TryLoadComponent(QualifiedName target)
        {
            if (IsDefinitionLoaded())
            {
                if (AssociatedItem.Definition is LoaderDefinition)
                {
                    OpenStreamComplete callback = null;
                    {
                        // 48773: don't attempt to add things to sps in memory
                        string tryPath = GetPathForTarget(target);
                        // Opens only when a path resolved, no open for that path is in flight, and
                        // no child already has it.
                        if (tryPath != null)
                            if (!_outstandingStreams.Contains(tryPath))
                                if (!ChildItemWithPathExists(tryPath))
                                {
                                    // Recorded before the open starts so a repeat call for this
                                    // path is ignored until the callback runs.
                                    _outstandingStreams.Add(tryPath);
                                    // The host's dispatcher is handed to the storage manager along
                                    // with the callback.
                                    OpenReadStream(tryPath, AssociatedItem.Project.Host.Dispatcher, callback = (s, e) =>
                                    {
                                        // Cleared first, on success or error, so a later call for
                                        // the same path can try again.
                                        _outstandingStreams.Remove(tryPath);

                                        // On an error, or if the project has closed or lost its
                                        // transaction manager meanwhile, the stream is not used.
                                        if (e == null && AssociatedItem != null && AssociatedItem.Project != null && AssociatedItem.Project.IsClosed == false && AssociatedItem.TransactionManager != null)
                                        {
                                            // Checked again because a child with this path may
                                            // have been added while the stream was opening.
                                            if (!ChildItemWithPathExists(tryPath))
                                            {
                                                // The transaction is committed only when a reference
                                                // was actually created; otherwise it is left
                                                // uncommitted when disposed.
                                                using (var t = AssociatedItem.TransactionManager.BeginTransaction("Add project document", TransactionPurpose.UserNonDirtying))
                                                {
                                                    SourceFileReference sourceFileReference = AssociatedItem.AddSourceFileReference(s, tryPath, false);
                                                    if (sourceFileReference != null)
                                                    {
                                                        t.Commit();
                                                    }
                                                }
                                            }
                                        }
                                    });
                                }
                    }
                }
            }

            // Always null, even when a load was started.
            return null; // this will load things asynchronously
        }

        private HashSet<string> _outstandingStreams = new HashSet<string>();
    }
}
