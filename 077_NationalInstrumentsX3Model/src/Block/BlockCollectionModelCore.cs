/*
 * Builds the block and hardware definition model from per-directory XML files when composition
 * supplies its imports, then publishes derived data to the client. OnImportsSatisfied triggers
 * LoadEditorDefinitions, which chooses the directories (LEGO first), runs each directory's
 * blocks.xml and then each blocksmutation.xml through BlockCollectionParserCore, and fills Blocks,
 * Hardwares, the PolyGroupManager and the sorted mutation entries. It then sends web-server path
 * mappings and a generated allblocks XML through Client.IssueRequest. All loading happens once,
 * synchronously, during composition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Contains calculated/processed block information for the app.
    /// </summary>
    [Export(typeof(IConfigurableMethodCallMutationInfoProvider))]
    [Export(typeof(BlockCollectionModelCore))]
    [PartMetadata("ForRootCatalog", null)]
    public class BlockCollectionModelCore : IPartImportsSatisfiedNotification, IConfigurableMethodCallMutationInfoProvider
    {
        /// <summary>
        /// The URL prefix for web server content mapped to editor definitions (help, images, etc.).
        /// </summary>
        public const string BlocksMappingPrefix = "blocks";
        
        /// <summary>
        /// The URL prefix for web server content mapped to the editor itself.
        /// </summary>
        public const string EditorMappingPrefix = "editor";

        /// <summary>
        /// Client, ConfigTokens and BlockCollectionParserCore are all used inside
        /// OnImportsSatisfied, so they must be set before it runs.
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        [Import]
        public BlockCollectionParserCore BlockCollectionParserCore { get; set; }

        /// <summary>
        /// This returns the live collection, so observers see each definition as it is appended in
        /// directory order.
        /// </summary>
        public ObservableCollection<BlockDefinition> Blocks
        {
            get
            {
                return _blocks;
            }
        }

        /// <summary>
        /// This is a read-only view over _terminalMutationEntries, so callers see later additions
        /// and re-sorting but cannot change the list.
        /// </summary>
        public IEnumerable<ConfigurableMethodCallTerminalMutationEntry> TerminalMutationEntries
        {
            get
            {
                return _readOnlyTerminalMutationEntries;
            }
        }

        /// <summary>
        /// The parser fills this manager while reading editor definitions. Its contents then feed
        /// the web-server mappings and the allblocks XML.
        /// </summary>
        private PolyGroupManager PolyGroupManager { get; set; }

        public ObservableCollection<HardwareDefinition> Hardwares
        {
            get
            {
                return _hardwares;
            }
        }

        private ObservableCollection<BlockDefinition> _blocks = new ObservableCollection<BlockDefinition>();
        private ObservableCollection<HardwareDefinition> _hardwares = new ObservableCollection<HardwareDefinition>();
        
        private List<ConfigurableMethodCallTerminalMutationEntry> _terminalMutationEntries;
        /// <summary>
        /// This wraps the same list instance, so _terminalMutationEntries must never be reassigned,
        /// or the view would go stale.
        /// </summary>
        private ReadOnlyCollection<ConfigurableMethodCallTerminalMutationEntry> _readOnlyTerminalMutationEntries;

        public BlockCollectionModelCore()
        {
            _terminalMutationEntries = new List<ConfigurableMethodCallTerminalMutationEntry>();
            _readOnlyTerminalMutationEntries = new ReadOnlyCollection<ConfigurableMethodCallTerminalMutationEntry>(_terminalMutationEntries);
            PolyGroupManager = new PolyGroupManager();
        }

        /// <summary>
        /// Composition calls this after the imports are set. All parsing and both client requests
        /// happen here before composition continues.
        /// </summary>
        public void OnImportsSatisfied()
        {
            LoadEditorDefinitions();
        }

        public PolyGroup GetPolyGroup(string name)
        {
            return PolyGroupManager.GetPolyGroup(name);
        }

        public ReadOnlyCollection<PolyGroup> PolyGroups
        {
            get
            {
                return PolyGroupManager.PolyGroups;
            }
        }

        /// <summary>
        /// The steps run in this order: pick the directories, parse the editor definitions, parse
        /// the mutation definitions, then publish. Publishing needs the PolyGroups that parsing
        /// fills.
        /// </summary>
        private void LoadEditorDefinitions()
        {
            string legoDirectory;
            List<string> addOnDirectories = null;

            //If we're in out of browser, we can be a bit more flexible.
            if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                //Find the LEGO directory, and insert it at the front of the list of directories.
                var blocksDirectory = Client.AbsolutizePath(Pseudopaths.BlocksDirectory);
                // This takes only the immediate subdirectories of the blocks directory.
                addOnDirectories = Directory.EnumerateDirectories(blocksDirectory).ToList();
                // The count before and after LEGO is removed and re-added checks that LEGO was
                // present. With [A, LEGO, B], 3 becomes 2 and then 3, so the check passes. With
                // [A, B], 2 becomes 3 and it throws. The name match is exact and case-sensitive.
                var preListCount = addOnDirectories.Count;
                addOnDirectories.DeleteWhere(t => Path.GetFileName(t) == "LEGO");
                // The LEGO path comes from its own pseudopath rather than from the enumerated
                // entry. It is also the value later compared against each file's directory.
                legoDirectory = Client.AbsolutizePath(Pseudopaths.LEGOBlocksDirectory);
                addOnDirectories.Insert(0, legoDirectory);
                if (preListCount != addOnDirectories.Count)
                {
                    throw new InvalidOperationException("Couldn't find LEGO directory for editor definitions!");
                }

                // Outside developer mode, a folder named ThirdPartySample in any letter case is
                // dropped. This happens after the LEGO check, so it does not affect the count.
                if(!ConfigTokens.DeveloperMode)
                {
                    addOnDirectories.DeleteWhere(t => Path.GetFileName(t).Equals("ThirdPartySample", StringComparison.OrdinalIgnoreCase));
                }
            }
            else
            {
                // When hosted in a browser, nothing is enumerated and only the unresolved LEGO
                // pseudopath is used.
                legoDirectory = Pseudopaths.LEGOBlocksDirectory;
                addOnDirectories = new List<string>();
                addOnDirectories.Insert(0, Pseudopaths.LEGOBlocksDirectory);
            }
            
            //Blocks.xml
            var addOnEditorDefinitionFilePaths = addOnDirectories
                .Select(t => Path.Combine(t, "blocks.xml"))
                .ToList();

            //BlocksMutation.xml
            var addOnMutationDefinitionFilePaths = addOnDirectories
                .Select(t => Path.Combine(t, "blocksmutation.xml"))
                .ToList();

            // The last argument is true for every file outside the LEGO directory, compared
            // case-insensitively, and false for LEGO's own file. Errors are reported with the file
            // path.
            foreach (var filePath in addOnEditorDefinitionFilePaths)
            {
                Helpers.ConditionalCatch(
                    () => ReadAndParseEditorDefinitions(filePath),
                    //If we're out of browser, we don't know if these are valid or not, so keep going.
                    (Exception e) => X3Log.DebugLog.ReportError(e, "Exception loading add-on definition at: " + filePath),
                    null,
                    !Path.GetDirectoryName(filePath).Equals(legoDirectory, StringComparison.OrdinalIgnoreCase));
            }

            // Mutation files are read only after every blocks.xml, and with the same
            // LEGO-versus-add-on flag.
            foreach(var filePath in addOnMutationDefinitionFilePaths)
            {
                Helpers.ConditionalCatch(
                    () => ReadAndParseMutationDefinitions(filePath),
                    (Exception e) => X3Log.DebugLog.ReportError(e, "Exception loading add-on mutation definition at: " + filePath),
                    null,
                    !Path.GetDirectoryName(filePath).Equals(legoDirectory, StringComparison.OrdinalIgnoreCase));
            }

            //Send blocks mappings to the web server
            var webServerLocalizedMappings = PolyGroupManager.GenerateModuleNameDirectoryDictionaryCopy().Select(t => new WebServerLocalizedMapping()
            {
                WebServerRoot = "blocks/" + t.Key,
                LocalRoot = Path.Combine(t.Value, "help")
            }).ToList();

            //Also send the editor mapping
            var editorPath = Client.AbsolutizePath(Pseudopaths.EditorHelpDirectory);
            // The editor mapping is added after the per-module block mappings under the fixed
            // "editor" root, pointing at the resolved editor help directory.
            webServerLocalizedMappings.Add(new WebServerLocalizedMapping()
            {
                WebServerRoot = EditorMappingPrefix,
                LocalRoot = editorPath
            });

            // This sends every "blocks/<module>" mapping plus the editor mapping in one request.
            Client.IssueRequest(new DeliverWebServerLocalizedMappingsRequest
            {
                WebServerLocalizedMappings = webServerLocalizedMappings
            }, null);

            //Send allblocks.xml as well
            var content = GenerateAllBlocksXml();

            // The XML is generated only here, after every directory has been parsed, so it
            // reflects all PolyGroups.
            Client.IssueRequest(new UpdateAllBlocksXmlRequest
            {
                AllBlocksXml = content
            }, null);
        }

        /// <summary>
        /// The parser returns new lists and may add to PolyGroupManager. Their items are appended,
        /// so LEGO definitions come before add-on ones.
        /// </summary>
        private void ReadAndParseEditorDefinitions(string filePath)
        {
            List<BlockDefinition> blocks;
            List<HardwareDefinition> hardwares;
            BlockCollectionParserCore.ParseEditorDefinitions(filePath, PolyGroupManager, out blocks, out hardwares);
            foreach (var blockDefinition in blocks)
            {
                _blocks.Add(blockDefinition);
            }
            foreach (var hardwareDefinition in hardwares)
            {
                Hardwares.Add(hardwareDefinition);
            }
        }

        private void ReadAndParseMutationDefinitions(string filePath)
        {
            List<ConfigurableMethodCallTerminalMutationEntry> mutationBlocks;
            // A null or empty result leaves the entry list and its order unchanged.
            BlockCollectionParserCore.ParseMutationDefinitions(filePath, out mutationBlocks);
            if (mutationBlocks != null && mutationBlocks.Any())
            {
                _terminalMutationEntries.AddRange(mutationBlocks);
                // The whole list is re-sorted by VersionMutationOccurred, ascending, after each
                // file's entries are appended, so it stays ordered across files. Entries with
                // equal versions have no guaranteed relative order.
                var comparer = new IComparerAroundComparison<ConfigurableMethodCallTerminalMutationEntry>((a, b) => a.VersionMutationOccurred.CompareTo(b.VersionMutationOccurred));
                _terminalMutationEntries.Sort(comparer);
            }
        }

        /// <summary>
        /// This produces a Blocks root with one Block element per PolyGroup, carrying Name,
        /// DisplayName, Module and BlockFamily as MenuParent, in PolyGroups order.
        /// </summary>
        private string GenerateAllBlocksXml()
        {
            var allBlocksXml = new XDocument();
            allBlocksXml.Add(new XElement("Blocks"));

            PolyGroups.ForEach(t =>
            {
                var name = t.Name;
                var displayName = t.DisplayName;
                var module = t.ModuleName;
                var menuParent = t.BlockFamily.ToString();

                var newBlock = new XElement("Block");
                newBlock.Add(new[]
                {
                    new XAttribute("Name", name),
                    new XAttribute("DisplayName", displayName),
                    new XAttribute("Module", module),
                    new XAttribute("MenuParent", menuParent)
                });
                allBlocksXml.Root.Add(newBlock);
            });

            // The inner using disposes the XmlWriter, flushing it before ToArray reads the stream.
            // Without that order, the buffer could be incomplete.
            using (var memoryStream = new MemoryStream())
            {
                using (var xmlWriter = XmlWriter.Create(memoryStream, new XmlWriterSettings()
                {
                    Indent = true
                }))
                {
                    allBlocksXml.WriteTo(xmlWriter);
                }
                var buffer = memoryStream.ToArray();
                // The stream bytes are decoded back to a string as UTF-8 before being returned.
                return Encoding.UTF8.GetString(buffer, 0, buffer.Length);
            }
        }
    }
}
