/*
 * Loads name mappings from ".upgrade" files into the shared IPackageUpgradeManager. The factory
 * binds only to external-file envoys whose relative path ends in that extension, and it creates an
 * UpgradeFileLoader through the host. On load, the loader parses the XML, registers each file
 * element's old-name to new-name mapping, and asks whether to apply the manager's mappings as a
 * rename across the owning target scope. On unload, it reads the file again and removes mappings
 * by old name. The root's version attribute decides how names are re-encoded and whether matches
 * are limited to the global namespace.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Common;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Xml;
using System.Windows;
using System.IO;
using NationalInstruments.ExternalFileSupport;
using NationalInstruments.ExternalFileSupport.SourceModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IPackageExternalFileTypeLoader))]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType")]
    public class UpgradeFileLoaderServiceFactory: EnvoyServiceFactory
    {
        protected override bool VerifyBinding(Envoy envoy)
        {
            var extendedFile = envoy.Components.OfType<ExternalFileType>().FirstOrDefault() as ExternalFileType;
            // String.Equals is ordinal here, so a file ending in ".UPGRADE" is not bound; an envoy
            // with no ExternalFileType component is not bound either.
            return extendedFile != null && LongPath.GetExtension(extendedFile.RelativePath).Equals(UpgradeFileLoader.UpgradeExtension);
        }

        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<UpgradeFileLoader>();
        }
    }

    /// <summary>
    /// Every failure in reading or validating an upgrade file is reported as this type, which
    /// HandleLoadAsync catches to show its message.
    /// </summary>
    [Serializable]
    public class UpgradeFileLoaderException : Exception
    {
        public UpgradeFileLoaderException() { }
        public UpgradeFileLoaderException(string message) : base(message) { }
        public UpgradeFileLoaderException(string message, Exception innerException) : base(message, innerException) { }
        protected UpgradeFileLoaderException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Custom loader to load name mapping information from within an external file in a project in Labview NXG
    /// into the package upgrade manager.
    /// </summary>
    public class UpgradeFileLoader : EnvoyService, IPackageExternalFileTypeLoader
    {
        /// <summary>
        /// Shared by the factory's binding check and both extension properties.
        /// </summary>
        public const string UpgradeExtension = ".upgrade";

        /// <inheritdoc />
        public string FileExtension => UpgradeExtension;

        /// <inheritdoc />
        /// Will add any new name mappings specified in the upgrade file to the version upgrade manager.
        public Task HandleLoadAsync()
        {
            var externalFileType = AssociatedEnvoy.Components.OfType<ExternalFileType>().FirstOrDefault() as ExternalFileType;

            if (externalFileType != null)
            {
                var versionUpgradeManager = AssociatedEnvoy.Project.Host.GetSharedExportedValue<IPackageUpgradeManager>();

                // The file's relative path is resolved against the directory that holds the envoy
                // manager's storage path.
                var upgradeFilePath = LongPath.Combine(LongPath.GetDirectoryName(AssociatedEnvoy.EnvoyManager.StoragePath), externalFileType.RelativePath);
                try
                {
                    AddNameMappingToUpgradeManager(upgradeFilePath, versionUpgradeManager);
                }
                catch (UpgradeFileLoaderException ex)
                {
                    // Errors are shown and loading continues: mappings added before the failure
                    // stay registered, and the rename prompt below still appears.
                    NIMessageBox.Show(ex.Message);
                }
                // On Yes, the rename uses every mapping the manager holds, not only those from
                // this file, keyed by old name with Item1 of each value as the new name.
                if (ShowRefactoringDialog() == MessageBoxResult.Yes)
                {
                    Dictionary<QualifiedName, QualifiedName> renamingDictionary = new Dictionary<QualifiedName, QualifiedName>();
                    foreach (var entry in versionUpgradeManager.FileNameMappings)
                    {
                        renamingDictionary[entry.Key] = entry.Value.Item1;
                    }
                    return DependencyUpgrader.ApplyNameRefactoringAsync(AssociatedEnvoy.GetOwningTargetScope(), renamingDictionary, true);
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        private MessageBoxResult ShowRefactoringDialog()
        {
            return (MessageBoxResult)NIMessageBox.Show(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.ComponentDocument_RefactoringPromptTitle,
                        NationalInstruments.ComponentEditor.Resources.LocalizedStrings.ComponentDocument_RefactoringPrompt,
                        NIMessageBoxButton.YesNo);
        }
        /// <summary>
        /// Re-reads the file to find the old names to drop; IO errors are only shown, but invalid
        /// content raises UpgradeFileLoaderException and XML errors leave this method unwrapped.
        /// </summary>
        public Task HandleUnload()
        {
            var externalFileType = AssociatedEnvoy.Components.OfType<ExternalFileType>().FirstOrDefault() as ExternalFileType;

            if (externalFileType != null)
            {
                var versionUpgradeManager = AssociatedEnvoy.Project.Host.GetSharedExportedValue<IPackageUpgradeManager>();

                RemoveNameMappingFromUpgradeManager(externalFileType.StoragePath, versionUpgradeManager);
            }
            // A completed task is returned because all the work is synchronous.
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Reads the whole file into memory and walks it with a forward-only XmlReader, passing
        /// every element, including the root, to ParseXmlNodeForAddMapping. IO and XML errors are
        /// wrapped in UpgradeFileLoaderException, and mappings added before a failure are not
        /// rolled back.
        /// </summary>
        public static void AddNameMappingToUpgradeManager(string upgradeFilePath, IPackageUpgradeManager packageUpgradeManager)
        {
            try
            {
                using (StreamReader sr = new StreamReader(upgradeFilePath))
                {
                    using (XmlReader reader = XmlReader.Create(new StringReader(sr.ReadToEnd())))
                    {
                        // Elements read before any upgradefile element are treated as version 1.0.
                        Version upgradeFileVersion = new Version(1, 0);
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "upgradefile")
                                {
                                    // A missing or unparseable version attribute fails the whole
                                    // load; GetAttribute returns null when the attribute is
                                    // absent, which TryParse rejects.
                                    if (!Version.TryParse(reader.GetAttribute("version"), out upgradeFileVersion))
                                    {
                                        throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
                                    }
                                }
                                ParseXmlNodeForAddMapping(packageUpgradeManager, reader, upgradeFileVersion);
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.CannotReadUpgradeFile, ex);
            }
            catch (XmlException ex)
            {
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml, ex);
            }
        }

        /// <summary>
        /// Accepts only the element names file, files and upgradefile; file elements add a mapping,
        /// the other two act as containers, and any other name fails the load.
        /// </summary>
        private static void ParseXmlNodeForAddMapping(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader, Version upgradeFileVersion)
        {
            if (xmlReader.Name == LocalizationHelpers.NotLocalized("file"))
            {
                AddNameMappingFromXmlNode(packageUpgradeManager, xmlReader, upgradeFileVersion);
            }
            else if (xmlReader.Name != LocalizationHelpers.NotLocalized("files") && xmlReader.Name != LocalizationHelpers.NotLocalized("upgradefile"))
            {
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        /// <summary>
        /// Both the old-name and new-name attributes are required. Example: version 1.x re-encodes
        /// only new-name through the escaped-colon parser; version 3.0 with new-name "A:B.gvi"
        /// splits into A and B.gvi, and both names are encoded; version 4.0 or later passes both
        /// strings through unchanged.
        /// </summary>
        private static void AddNameMappingFromXmlNode(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader, Version upgradeFileVersion)
        {
            if (xmlReader.MoveToAttribute(LocalizationHelpers.NotLocalized("old-name")))
            {
                string oldName = xmlReader.Value;
                if (xmlReader.MoveToAttribute(LocalizationHelpers.NotLocalized("new-name")))
                {
                    string newName = xmlReader.Value;
                    if (upgradeFileVersion < FirstVersionWithUnencodedNewNameStrings)
                    {
                        var qualifiedName = ParseSingleColonDelimitedEncodedName(newName);
                        newName = qualifiedName.ToEncodedString();
                    }
                    else if (upgradeFileVersion < FirstVersionThatReenablesUsingEncodedNameStrings)
                    {
                        var qualifiedName = ParseSingleColonDelimitedNonEncodedName(newName);
                        newName = qualifiedName.ToEncodedString();
                        oldName = ParseSingleColonDelimitedNonEncodedName(oldName).ToEncodedString();
                    }
                    // The mapping info depends only on the file version, so all entries in one
                    // file share it.
                    AddNameMapping(packageUpgradeManager, oldName, newName, CreateNameMappingInformationFromUpgradeFileVersion(upgradeFileVersion));
                    return;
                }
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
            }
            throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
        }

        /// <summary>
        /// Splits on every colon with no escape handling, so "a:b" gives parts a and b; an empty
        /// string, or one starting with a colon, gives QualifiedName.Empty.
        /// </summary>
        private static QualifiedName ParseSingleColonDelimitedNonEncodedName(string singleColonDelimitedNonEncodedQualifiedName)
        {
            var splitName = singleColonDelimitedNonEncodedQualifiedName.Split(':');
            if (splitName.Length <= 0 || string.IsNullOrEmpty(splitName[0]))
                return QualifiedName.Empty;
            return new QualifiedName(splitName);
        }

        /// <summary>
        /// Splits only on colons that are not escaped, parses each piece as an already encoded
        /// name, and joins the results in order, starting from QualifiedName.Empty.
        /// </summary>
        private static QualifiedName ParseSingleColonDelimitedEncodedName(string singleColonDelimitedEncodedQualifiedName)
        {
            var splitOnColon = StringUtilities.SplitOnUnescapedCharacter(':', singleColonDelimitedEncodedQualifiedName);
            var resultingQualifiedName = QualifiedName.Empty;
            foreach (var stringName in splitOnColon)
            {
                var parsedPart = QualifiedName.Parse(stringName);
                resultingQualifiedName = QualifiedName.Join(resultingQualifiedName, parsedPart);
            }
            return resultingQualifiedName;
        }

        private static NameMappingInformation CreateNameMappingInformationFromUpgradeFileVersion(Version upgradeFileVersion)
        {
            // Files older than 3.0 limit matches to the global namespace, so 2.5 gives true and
            // 3.0 gives false.
            var limitNameMappingsToGlobalNamespace = upgradeFileVersion < FirstVersionToLimitMatchesToGlobalNamespace;
            return new NameMappingInformation(limitNameMappingsToGlobalNamespace);
        }

        private static void AddNameMapping(IPackageUpgradeManager packageUpgradeManager, string oldName, string newName, NameMappingInformation nameMappingInfo)
        {
            // The extension check runs before parsing, so a mismatch fails even when the manager
            // would otherwise accept the mapping.
            VerifyNameFileExtensionsAreSame(oldName, newName);
            var oldQualifiedName = QualifiedName.Parse(oldName);
            var newQualifiedName = QualifiedName.Parse(newName);
            // A false result, for example for an old name that is already mapped, fails the load.
            if (!packageUpgradeManager.TryAddFileNameMapping(oldQualifiedName, newQualifiedName, nameMappingInfo))
            {
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.DuplicateNameMappingEntry);
            }
        }

        /// <summary>
        /// Extensions are compared without regard to case, so "a.gvi" to "b.GVI" passes. The one
        /// allowed mismatch is an old name with no extension mapped to a ".udr" name, while "a.gvi"
        /// to "b.vi" fails.
        /// </summary>
        private static void VerifyNameFileExtensionsAreSame(string oldName, string newName)
        {
            var oldExtension = LongPath.GetExtension(oldName).ToUpperInvariant();
            var newExtension = LongPath.GetExtension(newName).ToUpperInvariant();
            if (oldExtension == newExtension || (string.IsNullOrEmpty(oldExtension) && newExtension.Equals(".udr", StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
        }

        /// <summary>
        /// Unlike the add path, this reads no version attribute, and only IO errors are caught and
        /// shown.
        /// </summary>
        private void RemoveNameMappingFromUpgradeManager(string upgradeFilePath, IPackageUpgradeManager packageUpgradeManager)
        {
            try
            {
                using (StreamReader sr = new StreamReader(upgradeFilePath))
                {
                    using (XmlReader reader = XmlReader.Create(new StringReader(sr.ReadToEnd())))
                    {
                        while (reader.Read())
                        {
                            ParseXmlNodeForRemoveMapping(packageUpgradeManager, reader);
                        }
                    }
                }
            }
            catch (IOException)
            {
                NIMessageBox.Show(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.CannotReadUpgradeFile);
            }
        }

        private static void ParseXmlNodeForRemoveMapping(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader)
        {
            // Non-element nodes such as text and end tags are skipped here, whereas the add path
            // filters them in its caller.
            if (xmlReader.NodeType != XmlNodeType.Element)
            {
                return;
            }

            if (xmlReader.Name == LocalizationHelpers.NotLocalized("file"))
            {
                RemoveNameMappingFromXmlNode(packageUpgradeManager, xmlReader);
            }
            else if (xmlReader.Name != LocalizationHelpers.NotLocalized("files") && xmlReader.Name != LocalizationHelpers.NotLocalized("upgradefile"))
            {
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
            }
        }

        private static void RemoveNameMappingFromXmlNode(IPackageUpgradeManager packageUpgradeManager, XmlReader xmlReader)
        {
            if (xmlReader.MoveToAttribute(LocalizationHelpers.NotLocalized("old-name")))
            {
                string oldName = xmlReader.Value;

                // Only old-name is needed, because mappings are removed by their old name.
                RemoveNameMapping(packageUpgradeManager, oldName);
                return;
            }
            throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.InvalidUpgradeFileXml);
        }

        private static void RemoveNameMapping(IPackageUpgradeManager manager, string oldName)
        {
            // The old name is always parsed as an unencoded name, whatever version the file
            // declares.
            var qualifiedName = NamespaceValidation.ParseUnencodedName(oldName);
            // An old name the manager cannot remove fails with an UpgradeFileLoaderException.
            if (!manager.TryRemoveFileNameMapping(qualifiedName))
            {
                throw new UpgradeFileLoaderException(NationalInstruments.ComponentEditor.Resources.LocalizedStrings.DuplicateNameMappingEntry);
            }
        }

        /// <inheritdoc />
        public string FileExtensionHandled => UpgradeExtension;

        /// <summary>
        /// Equals the last threshold below, so files written at the current version use their names
        /// as written.
        /// </summary>
        public static Version CurrentUpgradeFileVersion => new Version(4, 0);

        /// <summary>
        /// Thresholds: below 2.0 only new-name is re-encoded, from 2.0 up to but not including 4.0
        /// both names are parsed as plain colon lists, and below 3.0 matches are limited to the
        /// global namespace.
        /// </summary>
        private static Version FirstVersionWithUnencodedNewNameStrings => new Version(2, 0);
        private static Version FirstVersionToLimitMatchesToGlobalNamespace => new Version(3, 0);

        private static Version FirstVersionThatReenablesUsingEncodedNameStrings => new Version(4, 0);
    }
}
