/*
 * Adds link-specific behaviour to the project item view model it wraps, reading and writing that
 * view model's full and relative storage paths. FullPath resolves the stored path through the
 * project's storage manager on its first read and then marks it resolved. Setting PathIsResolved
 * back to false forces a new resolution on the next read. Deletion and the relative-path
 * calculations are delegated to the wrapped view model and its parent.
 */
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Delegate class for the link item.
    /// </summary>
    internal class ProjectLinkItemHelper
    {
        #region Private Variables
        /// <summary>
        /// The view model whose paths and removal this helper handles.
        /// </summary>
        private ProjectItemViewModel AssociatedLinkItemViewModel
        {
            get; set;
        }
        #endregion // Private Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectLinkItemViewModel">ProjectLinkItemViewModel</param>
        internal ProjectLinkItemHelper(ProjectItemViewModel projectLinkItemViewModel)
        {
            AssociatedLinkItemViewModel = projectLinkItemViewModel;
        }

        #endregion //Constructor

        #region Internal Properties

        /// <summary>
        /// Callers may reset this to false so that the next FullPath read resolves the path again.
        /// </summary>
        internal bool PathIsResolved
        {
            get; set;
        }

        internal string FullPath
        {
            get
            {
                // Resolution happens at most once until PathIsResolved is reset.
                if (!PathIsResolved)
                {
                    ResolveLinkedItemPath();
                }
                return AssociatedLinkItemViewModel.FullStoragePath;
            }
        }

        #endregion /Internal Properties

        #region Private Methods

        private void ResolveLinkedItemPath()
        {
            var storageManager = AssociatedLinkItemViewModel.Envoy.Project.StorageManager;
            var fullStoragePath = AssociatedLinkItemViewModel.FullStoragePath;
            var relativeStoragePath = AssociatedLinkItemViewModel.RelativeStoragePath;
            // Resolution is skipped when there is no storage manager or either path is empty.
            // PathIsResolved is still set to true, so it is not retried on its own.
            if (storageManager != null && !string.IsNullOrEmpty(fullStoragePath) && !string.IsNullOrEmpty(relativeStoragePath))
            {
                // The envoy's base directory is passed to ResolveLocation as the parent directory.
                string parentDir = Envoy.GetBaseDirectory(AssociatedLinkItemViewModel.Envoy);
                AssociatedLinkItemViewModel.FullStoragePath = storageManager.ResolveLocation(fullStoragePath, relativeStoragePath, parentDir);
            }
            PathIsResolved = true;
        }

        #endregion // Private Methods

        #region Internal Methods

        internal PlatformImage BottomLeftOverlay
        {
            // The image is loaded again on every read.
            get { return ResourceHelpers.LoadBitmapImage(typeof(ProjectItemViewModel), "ProjectExplorer/Images/Link_8x8.png"); }
        }

        internal void Delete(bool prompt, Action<bool> deleteComplete)
        {
            AssociatedLinkItemViewModel.Remove(prompt, deleteComplete);
        }

        /// <summary>
        /// Requires the wrapped view model to have a parent.
        /// </summary>
        internal string CalculateRelativeParentPath()
        {
            return AssociatedLinkItemViewModel.Parent.CalculateRelativeProjectPath(true);
        }

        internal string CalculateRelativeProjectPath()
        {
            var storageManager = AssociatedLinkItemViewModel.StorageManager;
            if (storageManager != null)
            {
                // The relative path is recomputed from FullPath only when a storage manager
                // exists. Otherwise the previously stored relative path is returned.
                AssociatedLinkItemViewModel.RelativeStoragePath = storageManager.CreateRelativeStoragePath(AssociatedLinkItemViewModel.FullPath);
            }
            return AssociatedLinkItemViewModel.RelativeStoragePath;
        }

        internal void ChangeLinkedItemPath(string fullStoragePath)
        {
            AssociatedLinkItemViewModel.FullStoragePath = fullStoragePath;
            // The relative path is recalculated straight after the full path changes, so the two
            // stay consistent.
            AssociatedLinkItemViewModel.RelativeStoragePath = AssociatedLinkItemViewModel.CalculateRelativeProjectPath();
        }

        #endregion // Internal Methods
    }
}
