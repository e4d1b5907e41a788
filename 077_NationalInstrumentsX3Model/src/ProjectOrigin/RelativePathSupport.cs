using System;
using System.ComponentModel.Composition;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.ClientInterfaces;
using static NationalInstruments.X3.Shared.X3Log;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.Model.ProjectOrigin
{
    [Export(typeof(RelativePathSupport))]
    [Export(typeof(IRelativePathSupport))]
    public class RelativePathSupport : RelativePathSupportBase, IRelativePathSupport
    {
        [Import]
        public ProjectOriginProvider ProjectOriginProvider { get; set; }

        /// <summary>
        /// Resolves a link relative to the current project's origin into an absolute installation
        /// path. Returns null for a null link, a missing origin, a link that is rooted after
        /// normalising, or any exception.
        /// </summary>
        public string AbsolutizeProjectLink(string projectLink)
        {
            try
            {
                if (projectLink == null)
                {
                    return null;
                }

                var projectOriginDirectory = ProjectOriginProvider.OriginDirectory;
                if (projectOriginDirectory == null)
                {
                    DebugLog.Assert(false, " Trying to resolve project link without a project origin for current project.");
                    return null;
                }

                // The marker segment decides which installation directory the result is placed
                // under. It is then removed, together with its trailing '/', before the link is
                // combined.
                string X3DirectoryPseudopathToUse = Pseudopaths.ProjectsDirectory;
                if ((projectOriginDirectory).StartsWith(InternalProjectsOriginDirectory))
                {
                    X3DirectoryPseudopathToUse = Pseudopaths.InternalProjectsDirectory;
                    projectOriginDirectory = projectOriginDirectory.Substring(InternalProjectsOriginDirectory.Length + 1);
                }

                // there are three cases:
                // 1) project link begins with ev3Lobby:// - then we have a project template which lives in the folder user/lang/templates/Lobby,
                //    so the additional string "lang/templates/Lobby" has to be added to the directory path after the first 
                //    directory separator character in projectOriginDirectory (before converting it to be platform specific)
                // 2) project link begins with ev3LobbyAllLanguages:// - then we have a project template which lives in the folder user/templates/Lobby     
                // 3) project link is relative to our current path - simply combine accounting for platform specific paths
                string projectLinkPathRelToInstall = null;
                if (projectLink.StartsWith(LobbyAllLanguagesRootPrefix))
                {
                    var directoryPath = projectLink.Substring(LobbyAllLanguagesRootPrefix.Length);
                    projectLinkPathRelToInstall = EliminateUpDirsFromPath(RelativePathSupport.UnAgnosticize(directoryPath));
                }
                else if (projectLink.StartsWith(LobbyRootPrefix))
                {
                    var directoryPathNoPrefix = projectLink.Substring(LobbyRootPrefix.Length);
                    var languagePrefix = ProjectOriginProvider.LanguagePrefix;
                    projectLinkPathRelToInstall = Path.Combine(languagePrefix, RelativePathSupport.UnAgnosticize(directoryPathNoPrefix));
                    projectLinkPathRelToInstall = EliminateUpDirsFromPath(projectLinkPathRelToInstall);
                }
                else
                {
                    // Plain relative links are combined with the stripped origin directory. For
                    // example, "en/x" with "../y/z" gives "en\y\z" after normalising.
                    projectLinkPathRelToInstall = Path.Combine(RelativePathSupport.UnAgnosticize(projectOriginDirectory),
                        RelativePathSupport.UnAgnosticize(projectLink));
                    projectLinkPathRelToInstall = EliminateUpDirsFromPath(projectLinkPathRelToInstall);
                }

                // Path.Combine returns its second argument alone when that argument is rooted. An
                // absolute link therefore reaches this check intact and is refused.
                if (Path.IsPathRooted(projectLinkPathRelToInstall))
                {
                    DebugLog.Assert(false, " Project link does not resolve to a path inside the installation directory.");
                    return null;
                }

                projectLinkPathRelToInstall = Path.Combine(X3DirectoryPseudopathToUse, projectLinkPathRelToInstall);

                // directly absolutize the path because projectLink may be a relative path or even have a mixture of / and \
                projectLinkPathRelToInstall = Client.AbsolutizePath(projectLinkPathRelToInstall);

                return projectLinkPathRelToInstall;
            }
            catch (Exception e)
            {
                // This includes the InvalidOperationException from EliminateUpDirsFromPath when a
                // link has more ".." segments than directories before it.
                DebugLog.Assert(false, " Exception in AbsolutizeProjectLink: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Media paths resolve against the same origin directory. The result is null when the
        /// project has no origin.
        /// </summary>
        public string AbsolutizeMediaDictionaryPath(string path)
        {
            return AbsolutizeLinkPath(ProjectOriginProvider.OriginDirectory, path);
        }
    }
}
