/*
 * Answers where the active project's origin is, as a platform-agnostic relative path. A project
 * opened from a zip that lies under one of the installation project directories gets an origin
 * computed from that file path. That computed origin takes priority over the value stored in the
 * project's ProjectOriginModel. OriginDirectory and LanguagePrefix are both derived from Origin,
 * and each access recomputes everything from the current active project.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Storage;

namespace NationalInstruments.X3.Model.ProjectOrigin
{
    [Export]
    public class ProjectOriginProvider
    {
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public RelativePathSupport RelativePathSupport { get; set; }

        // we would use DocumentManager.ActiveDocumentLocation but it doesn't properly update for
        // opening template VIs or other editing scenarios
        private string ProjectZipFilePath
        {
            get
            {
                // Null is returned for any project whose storage is not a ZipStorageManager, which
                // makes the template computation below yield null.
                var zipManager = DocumentManager.ActiveProject.StorageManager as ZipStorageManager;
                if (zipManager != null)
                {
                    return zipManager.BackingStorageFilename;
                }
                else
                {
                    return null;
                }
            }
        }

        private string ComputeOriginPathIfTemplate()
        {
            // ComputeTemplateProjectOriginPath returns null for a null path, or for one outside
            // both project directories. Otherwise it returns the path relative to that directory,
            // with forward slashes, and the internal-projects marker is prefixed for internal
            // projects.
            return RelativePathSupport.ComputeTemplateProjectOriginPath(ProjectZipFilePath);
        }

        public bool IsTemplate
        {
            get
            {
                // True exactly when the zip path falls under a known projects directory,
                // regardless of any stored origin.
                return ComputeOriginPathIfTemplate() != null;
            }
        }

        // This method will return with a project origin relative path regardless of whether we're working in a real
        // project file or if were working in a script file template
        public string Origin
        {
            get
            {
                var templateProjectOriginPath = ComputeOriginPathIfTemplate();
                if (templateProjectOriginPath != null)
                {
                    return templateProjectOriginPath;
                }

                if (DocumentManager != null)
                {
                    var originModel = DocumentManager.ActiveProject.ProjectOriginModel();
                    if (originModel != null)
                    {
                        // A stored origin may itself be null when the model exists but was saved
                        // without a Path.
                        return originModel.Origin;
                    }
                }

                return null;
            }
        }

        public string OriginDirectory
        {
            get
            {
                if (Origin == null)
                {
                    return null;
                }

                // The origin names the project file, so taking its directory drops the last
                // segment, e.g. "lang/sub/Project" becomes "lang/sub".
                return RelativePathSupport.AgnosticGetDirectoryName(Origin);
            }
        }

        public string LanguagePrefix
        {
            get
            {
                if (Origin == null)
                {
                    return null;
                }

                var origin = Origin;
                // The internal marker and the separator after it are stripped, so
                // "<marker>/lang/sub/Project" yields "lang". An origin without any separator is
                // returned whole.
                if (origin.StartsWith(RelativePathSupportBase.InternalProjectsOriginDirectory))
                {
                    origin = origin.Substring(RelativePathSupportBase.InternalProjectsOriginDirectory.Length + 1);
                }
                return origin.Split(new char[] { RelativePathSupportBase.PlatformAgnosticDirectorySeparatorChar })[0];
            }
        }
    }
}
