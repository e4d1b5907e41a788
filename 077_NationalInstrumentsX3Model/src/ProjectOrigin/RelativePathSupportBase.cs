using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.X3.Model.ProjectOrigin
{
    [PartMetadata("ForRootCatalog", null)]
    [Export(typeof(RelativePathSupportBase))]
    public class RelativePathSupportBase
    {
        private static readonly XNamespace _sourceModelNamespace = "http://www.ni.com/SourceModel.xsd";
        private static readonly XNamespace _projectNamespace = "http://www.ni.com/Project.xsd";
        /// <summary>
        /// Must equal ProjectOriginGenerator.SchemaUri, so that reading the zip directly finds the
        /// same element the generator writes.
        /// </summary>
        private static readonly XNamespace _projectOriginNamespace = "http://www.ni.com/X3ProjectOrigin.xsd";
        /// <summary>
        /// Stored paths always use '/'. They are converted to the platform separator only for
        /// System.IO.Path operations.
        /// </summary>
        public const char PlatformAgnosticDirectorySeparatorChar = '/';
        protected const string NonlocalizedDirectory = "nonlocalized";

        // for templates, there are some 'special' directory prefixes like ev3Projects, ev3localized, etc.
        // that we should get rid of after computing the absolute path to get what the originDirectory should be
        public const string LocalizedPrefix = "ev3localized://";
        public const string LobbyRootPrefix = "ev3Lobby://";
        public const string LobbyAllLanguagesRootPrefix = "ev3LobbyAllLanguages://";
        /// <summary>
        /// When an origin starts with this marker segment, it resolves under the internal projects
        /// directory instead of the projects directory.
        /// </summary>
        public const string InternalProjectsOriginDirectory = "ev3InternalProjects_{27948217-5736-46B7-89C8-FFFCA33003D1}";

        [Import]
        public IClient Client { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        public StringComparison StringComparisonForInstallation
        {
            get
            {
                // Installation paths are compared case-sensitively only when the configuration
                // says the installation location is case sensitive.
                return this.ConfigTokens.InstallationLocationIsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            }
        }

        /// <summary>
        /// Path.GetDirectoryName needs platform separators, so the path is converted there and
        /// back. For example, "a/b/c" gives "a/b".
        /// </summary>
        public string AgnosticGetDirectoryName(string agnosticPath)
        {
            string unAgnosticPath = UnAgnosticize(agnosticPath);
            string unAgnosticDirectoryPath = Path.GetDirectoryName(unAgnosticPath);
            string agnosticDirectoryPath = Agnosticize(unAgnosticDirectoryPath);
            return agnosticDirectoryPath;
        }

        /// <summary>
        /// Turns a project path under either installation directory into an origin relative to that
        /// directory, keeping the file name. Returns null for null input or a path outside both
        /// directories.
        /// </summary>
        public string ComputeTemplateProjectOriginPath(string templateProjectPath)
        {
            if (templateProjectPath != null)
            {
                string templateProjectDirectory = null;
                string projectOriginBasePath = string.Empty;
                // Pseudopath forms are tried before absolute forms and use the default StartsWith
                // comparison. Only the absolute forms follow the installation's case sensitivity.
                if (templateProjectPath.StartsWith(Pseudopaths.ProjectsDirectory))
                {
                    templateProjectDirectory = Pseudopaths.ProjectsDirectory;
                }
                else if (templateProjectPath.StartsWith(Pseudopaths.InternalProjectsDirectory))
                {
                    templateProjectDirectory = Pseudopaths.InternalProjectsDirectory;
                    // This marker prefix is what later lets AbsolutizeLinkPath and
                    // AbsolutizeProjectLink pick the internal projects directory.
                    projectOriginBasePath = InternalProjectsOriginDirectory + PlatformAgnosticDirectorySeparatorChar;
                }
                else
                {
                    // the template project might be much closer to the root on the file system
                    string absoluteInstallationPath = Client.AbsolutizePath(Pseudopaths.ProjectsDirectory);
                    if (templateProjectPath.StartsWith(absoluteInstallationPath, this.StringComparisonForInstallation))
                    {
                        templateProjectDirectory = absoluteInstallationPath;
                    }
                    else
                    {
                        string absoluteInternalInstallationPath = Client.AbsolutizePath(Pseudopaths.InternalProjectsDirectory);
                        if (templateProjectPath.StartsWith(absoluteInternalInstallationPath, this.StringComparisonForInstallation))
                        {
                            templateProjectDirectory = absoluteInternalInstallationPath;
                            projectOriginBasePath = InternalProjectsOriginDirectory + PlatformAgnosticDirectorySeparatorChar;
                        }
                    }
                }

                if (templateProjectDirectory != null)
                {
                    var templateProjectDirRelativePath = templateProjectPath.Substring(templateProjectDirectory.Length);
                    // Only platform separators are trimmed. For example, with directory "D:\P",
                    // the path "D:\P\en\t\p.zip" gives "en\t\p.zip" on Windows, then "en/t/p.zip"
                    // below.
                    templateProjectDirRelativePath = templateProjectDirRelativePath.TrimStart(System.IO.Path.DirectorySeparatorChar);

                    templateProjectDirRelativePath = Agnosticize(templateProjectDirRelativePath);
                    return projectOriginBasePath + templateProjectDirRelativePath;
                }
            }

            return null;
        }

        public string Agnosticize(string path)
        {
            // Only the platform separator is replaced. A '\' is left unchanged on platforms where
            // it is not the separator.
            return path.Replace(Path.DirectorySeparatorChar, PlatformAgnosticDirectorySeparatorChar);
        }

        public static string UnAgnosticize(string path)
        {
            return path.Replace(PlatformAgnosticDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Resolves ".." by dropping the preceding segment, e.g. "a\b\..\c" gives "a\c". Empty and
        /// "." segments are kept, so "\a" stays rooted. A ".." with nothing before it makes
        /// Stack.Pop throw InvalidOperationException.
        /// </summary>
        protected static string EliminateUpDirsFromPath(string path)
        {
            var splitPath = path.Split(Path.DirectorySeparatorChar);
            // we'll build up the path with directories to preserve, popping off earlier ones in the case of "up directories"
            var directoryStack = new System.Collections.Generic.Stack<string>();
            splitPath.ForEach(t =>
            {
                if (t == "..")
                {
                    // pop off the previous directory
                    directoryStack.Pop();
                }
                else
                {
                    directoryStack.Push(t);
                }
            });

            // reverse the stack to reconstruct the path
            return string.Join(Path.DirectorySeparatorChar.ToString(), directoryStack.Reverse());
        }

        public string AbsolutizeLinkPath(string projectOriginDirectory, string path)
        {
            if (projectOriginDirectory == null)
            {
                return null;
            }

            string containingDirectory;
            // Unlike AbsolutizeProjectLink, the pseudopath is absolutized before combining, not
            // the combined result.
            string X3DirectoryPseudopathToUse = Client.AbsolutizePath(Pseudopaths.ProjectsDirectory);
            if ((projectOriginDirectory).StartsWith(InternalProjectsOriginDirectory))
            {
                X3DirectoryPseudopathToUse = Client.AbsolutizePath(Pseudopaths.InternalProjectsDirectory);
                projectOriginDirectory = projectOriginDirectory.Length > InternalProjectsOriginDirectory.Length ? projectOriginDirectory.Substring(InternalProjectsOriginDirectory.Length + 1) : string.Empty;
            }

            // The localized prefix is matched ordinally, so a different casing of it is treated as
            // a plain nonlocalized path.
            if (!path.StartsWith(LocalizedPrefix, StringComparison.Ordinal))
            {
                // when we're making a descriptor path, we want to put the path in the untranslated directory after the
                // first directory at the location given by language pack lvproj origin plus the rest of that original path
                // plus the specified linkpath
                // e.g.
                // first dir is
                // ev3Projects/reference
                // ev3local/reference

                // originpath without the first directory is nonlocalized/
                var directoriesAfterFirst = UnAgnosticize(projectOriginDirectory).Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Skip(1);
                string directoryAfterFirst = Path.Combine(directoriesAfterFirst.ToArray());
                containingDirectory = Path.Combine(NonlocalizedDirectory, directoryAfterFirst);
            }
            else
            {
                // when making an ev3localized:// path, we want to remove ev3localized from the link path and use the
                // origin directory directly (which will contain the language in the first directory)
                path = path.Remove(0, LocalizedPrefix.Length);
                containingDirectory = UnAgnosticize(projectOriginDirectory);
            }

            var agnosticJoinedPath = Path.Combine(containingDirectory, UnAgnosticize(path));

            // get of the up directories in our descriptor path
            var normalizedPath = EliminateUpDirsFromPath(agnosticJoinedPath);

            // A rooted result means the link path was absolute. Such paths are refused rather than
            // combined.
            if (Path.IsPathRooted(normalizedPath))
            {
                return null;
            }

            normalizedPath = Path.Combine(X3DirectoryPseudopathToUse, normalizedPath);

            return normalizedPath;
        }

        /// <summary>
        /// Reads a project zip and resolves the link entry's descriptor path to an absolute
        /// installation path. Throws InvalidOperationException when the zip lacks the project entry
        /// or the link entry.
        /// </summary>
        public string GetPathFromProjectPathAndLinkName(string projectPath, string linkName)
        {
            using (var zipFile = new ZipFile(projectPath))
            {
                // Entry names are matched exactly as stored in the zip.
                var projectEntry = zipFile.GetEntry("Project.lvprojx");
                // we can't use zipFile.FindEntry since '/' are normalized on CE and not '\'
                var linkEntry = zipFile.GetEntry(linkName);
                if (projectEntry == null || linkEntry == null)
                {
                    throw new InvalidOperationException("Not a valid projectPath and/or linkName");
                }

                string projectLinkDirectory;
                var templateProjectOriginPath = ComputeTemplateProjectOriginPath(projectPath);
                if (templateProjectOriginPath != null)
                {
                    // this code is weird -- origin should really be the directory it lives in rather than including the filename
                    // its that way just to match existing semantics used in other parts of the code and not to cause confusion
                    // because other parts of the code deal with the filename removal via a getdirectoryname hack that has stricter requirements
                    projectLinkDirectory = templateProjectOriginPath;
                }
                else
                {
                    using (var projectXmlStream = zipFile.GetInputStream(projectEntry))
                    {
                        // if you look at source model code, project origin is actually serialized as
                        // .ni.com/SourceModel.xsd:Namespace
                        // .ni.com/Project.xsd:Project
                        //      .ni.com/Project.xsd:ProjectSettings
                        //          .ni.com/X3ProjectOrigin.xsd:ProjectOrigin under path name

                        // we don't want to bring in any more deps than necessary so we're using Linq.Xml directly
                        var projectDocument = XDocument.Load(XmlReader.Create(projectXmlStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                        // Only the first Path attribute along this exact element nesting is used.
                        // If there is none, the origin is null.
                        var projectOriginPathAttribute =
                                    (from namespaceElement in projectDocument.Root.Elements(_sourceModelNamespace + "Namespace")
                                     from projectElement in namespaceElement.Elements(_projectNamespace + "Project")
                                     from settingsElement in projectElement.Elements(_projectNamespace + "ProjectSettings")
                                     from projectOriginElement in settingsElement.Elements(_projectOriginNamespace + "ProjectOrigin")
                                     from pathAttribute in projectOriginElement.Attributes("Path")
                                     select pathAttribute).FirstOrDefault();

                        projectLinkDirectory = (string)projectOriginPathAttribute;
                    }
                }

                string descriptorPath = null;
                using (var linkStream = zipFile.GetInputStream(linkEntry))
                using (var reader = new StreamReader(linkStream))
                {
                    // Only the first line of the link entry is used as the descriptor path.
                    descriptorPath = reader.ReadLine();
                }

                var normalizedPath = AbsolutizeLinkPath(projectLinkDirectory == null ? null : AgnosticGetDirectoryName(projectLinkDirectory), descriptorPath);
                return normalizedPath;
            }
        }
    }
}
