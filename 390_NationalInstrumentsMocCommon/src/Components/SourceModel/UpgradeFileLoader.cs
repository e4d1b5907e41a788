/*
 * Reads upgrade files that map old qualified file names to new ones and registers those mappings
 * with the shared IPackageUpgradeManager. HandleLoadAsync resolves the file path and calls
 * AddNameMappingToUpgradeManager, which streams the XML through ParseXmlNodeForAddMapping and
 * AddNameMappingFromXmlNode. It then offers to apply all mappings the manager holds as a name
 * refactoring of the owning target scope. HandleUnloadAsync rereads the file and removes each old
 * name. The version on the upgradefile element decides how names are normalized and which
 * NameMappingInformation flag each mapping carries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Loads upgrade file to assist in upgrading name references to be compliant with name rules
    /// introduced in the 2016 release.
    /// </summary>
    public class UpgradeFileLoader : EnvoyService, IPackageExternalFileTypeLoader
    {
        // Note: should never change the following these constants once established in a release.
        /// <summary>Upgrade file extension</summary>
        public const string UpgradeExtension = ".upgrade";

        /// <inheritdoc/>
        public string FileExtension
        {
            // Same value that FileExtensionHandled returns.
            get { return UpgradeExtension; }
        }

        /// <inheritdoc/>
        public Task HandleLoadAsync()
        {
            var referencedFileService = AssociatedEnvoy.GetReferencedFileService();
            if (referencedFileService != null)
            {
                var manager = AssociatedEnvoy.Project.Host.GetSharedExportedValue<IPackageUpgradeManager>();
                // The file path is taken relative to the directory of the envoy manager's storage
                // path, whereas HandleUnloadAsync passes the service's StoragePath directly.
                var combinedPath = LongPath.Combine(LongPath.GetDirectoryName(AssociatedEnvoy.EnvoyManager.StoragePath), referencedFileService.RelativeStoragePath);
                try
                {
                    // Entries are added one at a time while reading, so mappings registered before
                    // an invalid entry stay in the manager.
                    AddNameMappingToUpgradeManager(combinedPath, manager);
                }
                catch (UpgradeFileLoaderException upgradeEx)
                {
                    // Load errors are shown to the user rather than rethrown, and the refactoring
                    // prompt still follows.
                    NIMessageBox.Show(upgradeEx.Message);
                }

                if (ShowRefactoringDialog() == MessageBoxResult.Yes)
                {
                    // Built from every mapping the manager currently holds, not only those from
                    // this file. Only the first item of each value pair is kept as the new name.
                    var nameDictionary = new Dictionary<QualifiedName, QualifiedName>(manager.FileNameMappings.Count);

                    foreach (var kvp in manager.FileNameMappings)
                    {
                        nameDictionary[kvp.Key] = kvp.Value.Item1;
                    }

                    // The refactoring task is returned for the caller to await. Declining the
                    // prompt yields a completed task instead.
                    return DependencyUpgrader.ApplyNameRefactoringAsync(AssociatedEnvoy.GetOwningTargetScope(), nameDictionary, true);
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        private MessageBoxResult ShowRefactoringDialog()
        {
            return (MessageBoxResult)NIMessageBox.Show(
                LocalizedStrings.ComponentDocument_RefactoringPromptTitle,
                LocalizedStrings.ComponentDocument_RefactoringPrompt,
                NIMessageBoxButton.YesNo);
        }

        /// <inheritdoc />
        public Task HandleUnloadAsync()
        {
            var referencedFileService = AssociatedEnvoy.GetReferencedFileService();
            if (referencedFileService != null)
            {
                var manager = AssociatedEnvoy.Project.Host.GetSharedExportedValue<IPackageUpgradeManager>();
                RemoveNameMappingFromUpgradeManager(referencedFileService.StoragePath, manager);
            }

            // A completed task with a null result. The removal runs synchronously, so any
            // exception other than IOException escapes before a task is returned.
            return Task.FromResult<object>(null);
        }

        /// <summary>
        ///  Reads the upgrade file verifies the file syntax is correct.
        ///  Saves the new name mappings obtained from the UpgradeFile to the manager
        /// </summary>
        /// <param name="upgradeFilePath">Path of the loaded upgrade file</param>
        /// <param name="packageUpgradeManager"> Instance of the PackageUpgradeManager.</param>
        /// <exception cref="UpgradeFileLoaderException">The upgrade file XML structure is not valid.</exception>
        public static void AddNameMappingToUpgradeManager(string upgradeFilePath, IPackageUpgradeManager packageUpgradeManager)
        {
            try
            {
                using (var sr = new StreamReader(upgradeFilePath))
                using (var xmlReader = XmlReader.Create(new StringReader(sr.ReadToEnd())))
                {
                    // Starts at 1.0, which applies to elements read before any upgradefile
                    // element. For example, a document whose root is files, with no wrapper, is
                    // processed under the 1.0 rules.
                    var upgradeFileVersion = new Version(1, 0);
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            // An upgradefile element must carry a version that Version.TryParse
                            // accepts, which needs at least a major and a minor part.
                            // version="4.0" parses, while version="4" or a missing attribute
                            // throws.
                            if (xmlReader.Name == "upgradefile" && !Version.TryParse(xmlReader.GetAttribute("version"), out upgradeFileVersion))
                            {
                                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
                            }
                            // The upgradefile element itself also passes through here and is
                            // accepted without effect.
                            ParseXmlNodeForAddMapping(packageUpgradeManager, xmlReader, upgradeFileVersion);
                        }
                    }
                }
            }
            catch (IOException e)
            {
                // File errors and malformed XML are both wrapped in UpgradeFileLoaderException.
                // Exceptions of that type raised by the parsing helpers pass through unchanged.
                throw new UpgradeFileLoaderException(LocalizedStrings.CannotReadUpgradeFile, e);
            }
            catch (XmlException e)
            {
                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml, e);
            }
        }

        private static void ParseXmlNodeForAddMapping(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader, Version upgradeFileVersion)
        {
            if (xmlReader.Name == "file")
            {
                AddNameMappingFromXmlNode(packageUpgradeManager, xmlReader, upgradeFileVersion);
            }
            else if (xmlReader.Name != "files" && xmlReader.Name != "upgradefile")
            {
                // Only upgradefile, files and file elements are allowed. Any other element name
                // makes the whole file invalid.
                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        private static void AddNameMappingFromXmlNode(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader, Version upgradeFileVersion)
        {
            // A file element needs both an old-name and a new-name attribute, and a missing one
            // throws.
            if (xmlReader.MoveToAttribute("old-name"))
            {
                var oldName = xmlReader.Value;
                if (xmlReader.MoveToAttribute("new-name"))
                {
                    var newName = xmlReader.Value;

                    // process upgrade file names for backwards compatibility
                    if (upgradeFileVersion < FirstVersionWithUnencodedNewNameStrings)
                    {
                        // For files below 2.0, only the new name is normalized, by splitting on
                        // unescaped colons and parsing each piece. The old name is used as
                        // written.
                        var newQualifiedName = ParseSingleColonDelimitedEncodedName(newName);
                        newName = newQualifiedName.ToSerializedString();
                    }
                    else if (upgradeFileVersion < FirstVersionThatReenablesUsingEncodedNameStrings)
                    {
                        // From 2.0 up to but not including 4.0, both names are split on every
                        // colon without unescaping and then reserialized. For example, A:B:C
                        // becomes a three-part qualified name.
                        var newQualifiedName = ParseSingleColonDelimitedNonEncodedName(newName);
                        newName = newQualifiedName.ToSerializedString();
                        oldName = ParseSingleColonDelimitedNonEncodedName(oldName).ToSerializedString();
                    }
                    // note: No extra processing required for new name strings for major version 4 format

                    AddNameMapping(packageUpgradeManager, oldName, newName, CreateNameMappingInformationFromUpgradeFileVersion(upgradeFileVersion));
                }
                else
                {
                    throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
                }
            }
            else
            {
                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        private static QualifiedName ParseSingleColonDelimitedNonEncodedName(string singleColonDelimitedNonEncodedQualifiedName)
        {
            // Split always yields at least one element. An empty first segment, as with "" or
            // ":B", produces QualifiedName.Empty.
            var array = singleColonDelimitedNonEncodedQualifiedName.Split(':');
            if (array.Length > 0 && !string.IsNullOrEmpty(array[0]))
            {
                return new QualifiedName(array);
            }
            return QualifiedName.Empty;
        }

        private static QualifiedName ParseSingleColonDelimitedEncodedName(string singleColonDelimitedEncodedQualifiedName)
        {
            var strings = StringUtilities.SplitOnUnescapedCharacter(':', singleColonDelimitedEncodedQualifiedName);
            // Starts empty and joins each parsed piece in order, so "A:B" with no escapes becomes
            // the join of parsing A and parsing B.
            QualifiedName qName = QualifiedName.Empty;
            foreach (var s in strings)
            {
                var qualifiedName = QualifiedName.Parse(s);
                qName = QualifiedName.Join(qName, qualifiedName);
            }
            return qName;
        }

        private static NameMappingInformation CreateNameMappingInformationFromUpgradeFileVersion(Version upgradeFileVersion)
        {
            // The flag is true only for files older than 3.0. For example, 2.5 gives true, while
            // 3.0 and 4.0 give false.
            return new NameMappingInformation(upgradeFileVersion < FirstVersionToLimitMatchesToGlobalNamespace);
        }

        private static void AddNameMapping(IPackageUpgradeManager packageUpgradeManager, string oldName, string newName, NameMappingInformation nameMappingInformation)
        {
            // Checked on the strings before parsing, so a bad extension throws before anything is
            // added.
            VerifyNameFileExtensionsAreSame(oldName, newName);

            var oldQualifiedName = QualifiedName.Parse(oldName);
            var newQualifiedName = QualifiedName.Parse(newName);

            // A refused add aborts the load with the duplicate-entry message, and entries read so
            // far are kept.
            if (!packageUpgradeManager.TryAddFileNameMapping(oldQualifiedName, newQualifiedName, nameMappingInformation))
            {
                throw new UpgradeFileLoaderException(LocalizedStrings.DuplicateNameMappingEntry);
            }
        }

        private static void VerifyNameFileExtensionsAreSame(string oldName, string newName)
        {
            // Both extensions are upper-cased invariantly, so .txt and .TXT compare equal.
            var oldExtension = LongPath.GetExtension(oldName).ToUpperInvariant();
            var newExtension = LongPath.GetExtension(newName).ToUpperInvariant();

            // allow extensions to differ with old extension being an empty string and the new extension being .udr,
            if (oldExtension != newExtension
                && !(string.IsNullOrEmpty(oldExtension)
                && newExtension.Equals(".udr", StringComparison.OrdinalIgnoreCase)))
            {
                // The only difference allowed is an old name with no extension mapped to a .udr
                // name. For example, Foo to Foo.udr passes, while Foo.udr to Foo throws.
                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        private void RemoveNameMappingFromUpgradeManager(string upgradeFilePath, IPackageUpgradeManager packageUpgradeManager)
        {
            try
            {
                using (var sr = new StreamReader(upgradeFilePath))
                using (var xmlReader = XmlReader.Create(new StringReader(sr.ReadToEnd())))
                {
                    while (xmlReader.Read())
                    {
                        // Every node is passed on, and the helper skips nodes that are not
                        // elements.
                        ParseXmlNodeForRemoveMapping(packageUpgradeManager, xmlReader);
                    }
                }
            }
            catch (IOException)
            {
                // Only IOException is caught here. XmlException and UpgradeFileLoaderException
                // propagate to the caller of HandleUnloadAsync.
                NIMessageBox.Show(LocalizedStrings.CannotReadUpgradeFile);
            }
        }

        private static void ParseXmlNodeForRemoveMapping(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader)
        {
            if (xmlReader.NodeType != XmlNodeType.Element)
            {
                return;
            }

            if (xmlReader.Name == "file")
            {
                RemoveNameMappingFromXmlNode(packageUpgradeManager, xmlReader);
            }
            else if (xmlReader.Name != "files" && xmlReader.Name != "upgradefile")
            {
                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        private static void RemoveNameMappingFromXmlNode(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader)
        {
            if (xmlReader.MoveToAttribute("old-name"))
            {
                var oldName = xmlReader.Value;
                RemoveNameMapping(packageUpgradeManager, oldName);
            }
            else
            {
                throw new UpgradeFileLoaderException(LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        private static void RemoveNameMapping(IPackageUpgradeManager manager, string oldName)
        {
            // The old name is parsed with NamespaceValidation.ParseUnencodedName whatever the file
            // version. A failed removal is reported with the duplicate-entry message.
            var oldQualifiedName = NamespaceValidation.ParseUnencodedName(oldName);

            if (!manager.TryRemoveFileNameMapping(oldQualifiedName))
            {
                throw new UpgradeFileLoaderException(LocalizedStrings.DuplicateNameMappingEntry);
            }
        }

        /// <inheritdoc />
        public string FileExtensionHandled => UpgradeExtension;

        /// <summary>
        /// Current upgrade file version
        /// </summary>
        public static Version CurrentUpgradeFileVersion => new Version(4, 0);

        /// <summary>
        /// Versions below this use the escaped-colon, new-name-only normalization in
        /// AddNameMappingFromXmlNode.
        /// </summary>
        private static Version FirstVersionWithUnencodedNewNameStrings => new Version(2, 0);

        /// <summary>
        /// Files below this version get a NameMappingInformation flag of true.
        /// </summary>
        private static Version FirstVersionToLimitMatchesToGlobalNamespace => new Version(3, 0);

        /// <summary>
        /// From this version on, names are used exactly as written. It equals
        /// CurrentUpgradeFileVersion.
        /// </summary>
        private static Version FirstVersionThatReenablesUsingEncodedNameStrings => new Version(4, 0);
    }
}
