/*
 * Encodes requests for block help and block-parameter help as string ids, and resolves those ids
 * back into a title, description and link for the active project's blocks. An id is a fixed marker
 * constant followed by the XML form of a BlockHelpInfo or BlockParameterHelpInfo. One
 * XmlSerializer, built in the constructor, writes and reads that XML. The two Create methods fill
 * the shared BlockHelpInfoCore fields and serialize them. GetHelpFromBlockHelpInfoId deserializes
 * the id, finds the matching block (and parameter) in the BlockCollectionModel exported by the
 * active project's host, and applies link and description overrides in a fixed order.
 * TopLevelProjectProvider must be imported before any lookup runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Class to support context-specific help lookup for X3 Blocks.
    /// In general blocks can share a help topic, but there are some situations where a specific instance
    /// is needed.
    /// </summary>
    [PartMetadata("ForRootCatalog", null)]    
    [Export]
    public class BlockHelpSupport
    {
        /// <summary>
        /// Marks a string as a serialized help id. It is prepended when an id is created and
        /// stripped again before deserializing, so creation and parsing must use the same value.
        /// </summary>
        private const string IdPrefixGuid = "{DAB8D678-8E47-4480-8C02-C438004241F5}"; // serialized format identifier

        [Import]
        public ITopLevelProjectProvider TopLevelProjectProvider { get; set; }

        [Import]
        public ConfigItems ConfigItems { get; set; }

        /// <summary>
        /// Returns the BlockCollectionModel exported from the active project's host, or null when
        /// there is no active project or the project has no host. In that case help lookups return
        /// null.
        /// </summary>
        public BlockCollectionModel GetActiveBlockCollectionModel()
        {
            var project = TopLevelProjectProvider.ActiveProject;
            if (project != null && project.Host != null)
            {
                return project.Host.GetExportedValue<BlockCollectionModel>();
            }
            return null;
        }

        /// <summary>
        /// Shared by id creation and parsing, so both sides use the same type setup and ids
        /// round-trip.
        /// </summary>
        private XmlSerializer _xmlSerializer;
        /// <summary>
        /// Builds the serializer once per instance, with the abstract base as the root type and
        /// both derived types as extra types. This records a derived instance's runtime type in the
        /// XML and reads it back as that derived type. The build time is written to the debug log.
        /// </summary>
        public BlockHelpSupport()
        {           
            var beforeXmlSerializerGenerationTime = DateTime.Now;
            _xmlSerializer = new XmlSerializer(typeof (BlockHelpInfoCore),
                new[] { typeof (BlockHelpInfo), typeof (BlockParameterHelpInfo) });

            var afterXmlSerializerGenerationTime = DateTime.Now;
            X3Log.DebugLog.WriteLine(
                "Generating XmlSerializer for BlockHelpSupport took (seconds): " +
                (afterXmlSerializerGenerationTime - beforeXmlSerializerGenerationTime).TotalSeconds
                );
        }

        /// <summary>
        /// Create a BlockHelpInfoCore object with the input data (this is needed since serializing a derived class limits to only the specific fields of the derived class)
        /// </summary>
        /// <param name="blockHelpInfoCore"></param>
        /// <param name="blockDefinition"></param>
        /// <param name="linkingPolyGroupName"></param>
        private static void InitializeBlockHelpInfoCore(
            BlockHelpInfoCore blockHelpInfoCore, 
            BlockDefinition blockDefinition, 
            string linkingPolyGroupName)
        {
            // A null definition leaves the guid and mode at their defaults, while the linking name
            // is set either way. A non-null definition must have a non-null PolyGroup.
            if (blockDefinition != null)
            {
                blockHelpInfoCore.PolyGroupInMemoryGuid = blockDefinition.PolyGroup.InMemoryGuid;
                blockHelpInfoCore.ModeName = blockDefinition.Mode;
            }
            blockHelpInfoCore.LinkingPolyGroupName = linkingPolyGroupName;
        }
        /// <summary>
        /// Builds an id for help on a block as a whole. The BlockHelpInfo type recorded in the XML
        /// is what later sends GetHelpFromBlockHelpInfoId down its block branch.
        /// </summary>
        public string CreateBlockHelpInfoId(
            BlockDefinition blockDefinition, 
            string linkingPolyGroupName)            
        {
            var blockHelpInfo = new BlockHelpInfo();
            InitializeBlockHelpInfoCore(blockHelpInfo, blockDefinition, linkingPolyGroupName);

            return CreateBlockHelpInfoIdFromBlockHelpInfoCore(blockHelpInfo);

        }
        /// <summary>
        /// Works like CreateBlockHelpInfoId but also records the parameter name, so the id resolves
        /// to that parameter's help instead.
        /// </summary>
        public string CreateBlockParameterHelpInfoId(
            BlockDefinition blockDefinition,
            string linkingPolyGroupName,
            string parameterName)
        {
            var blockParameterHelpInfo = new BlockParameterHelpInfo
                {
                    ParameterName = parameterName
                };

            InitializeBlockHelpInfoCore(blockParameterHelpInfo, blockDefinition, linkingPolyGroupName);

            return CreateBlockHelpInfoIdFromBlockHelpInfoCore(blockParameterHelpInfo);
        }

        private string CreateBlockHelpInfoIdFromBlockHelpInfoCore(BlockHelpInfoCore blockHelpInfoCore)
        {
            using (var stringWriter = new StringWriter())
            {
                _xmlSerializer.Serialize(stringWriter, blockHelpInfoCore);
                // The StringWriter's text is appended after the marker, so the id is the marker
                // plus the complete XML document.
                return IdPrefixGuid + stringWriter;
            }
        }

        /// <summary>
        /// Performs an ordinal prefix test, and null is never an id. Only the marker is checked,
        /// not whether the rest is valid XML.
        /// </summary>
        public bool IsBlockHelpInfoId(string helpId)
        {
            return helpId != null && helpId.StartsWith(IdPrefixGuid, StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns null for non-ids. For ids, the text after the marker is deserialized; malformed
        /// XML there makes Deserialize throw, and nothing here catches it. The as cast yields null
        /// for any result that is not a BlockHelpInfoCore.
        /// </summary>
        private BlockHelpInfoCore ParseBlockHelpInfoId(string blockHelpInfoId)
        {
            object objectFromSerializedHelpInfo;
            if (IsBlockHelpInfoId(blockHelpInfoId))
            {
                using (var stringReader = new StringReader(
                    blockHelpInfoId.Substring(IdPrefixGuid.Length)))
                {
                    objectFromSerializedHelpInfo = _xmlSerializer.Deserialize(stringReader);
                }
            }
            else
            {
                return null;
            }
            return objectFromSerializedHelpInfo as BlockHelpInfoCore;
        }


        /// <summary>
        /// Returns (title, description, link), or null when the id is null, there is no active
        /// model, the id does not parse to one of the two help types, or a parameter id names a
        /// parameter the matched block lacks. When no block matches, the result is the localized
        /// missing-help title and text with a null link.
        /// </summary>
        public Tuple<string, string, string> GetHelpFromBlockHelpInfoId(string blockHelpInfoId)
        {
            var blockHelpInfoCore = ParseBlockHelpInfoId(blockHelpInfoId);

            var model = GetActiveBlockCollectionModel();

            if (blockHelpInfoId == null || model == null)
            {
                return null;
            }

            if (blockHelpInfoCore is BlockHelpInfo)
            {
                var blockHelpInfo = (BlockHelpInfo)blockHelpInfoCore;
                // Takes the first block whose poly group has the recorded in-memory guid and whose
                // mode equals the recorded mode. Blocks without a poly group are skipped.
                var blockMatch = model.Blocks.Where(t => t.PolyGroup != null &&
                    t.PolyGroup.InMemoryGuid == blockHelpInfo.PolyGroupInMemoryGuid &&
                    t.Mode == blockHelpInfo.ModeName)
                    .FirstOrDefault();

                if (blockMatch != null)
                {
                    var description = blockMatch.Description != null ? blockMatch.Description : null;
                    string polyGroupNameForLink = GetPolyGroupNameForLink(blockHelpInfoCore, blockMatch);
                    // The default link is the module name, the poly group page and the mode
                    // anchor. For example, module M, page P and mode A give M/P.html#Mode_A.
                    var link = "ev3Help://blocks/" + blockMatch.PolyGroup.ModuleName + "/" + polyGroupNameForLink + ".html" + "#Mode_" + blockMatch.Mode;
                    // A non-empty block-level link override replaces the whole link.
                    link = ApplyLinkOverride(link, blockMatch.LinkOverride);

                    // apply tooltip context-help overrides
                    var linkingPolyGroup = string.IsNullOrEmpty(blockHelpInfo.LinkingPolyGroupName) ? null : model.GetPolyGroup(blockHelpInfo.LinkingPolyGroupName);
                    // The flow override applies only when the linking name resolves to a poly
                    // group in the model and the block has a FlowContextHelp entry keyed by that
                    // name. Its description replaces the block's, even when null, and its
                    // non-empty link override replaces the link built so far.
                    if (linkingPolyGroup != null && blockMatch.FlowContextHelp != null && blockMatch.FlowContextHelp.ContainsKey(blockHelpInfoCore.LinkingPolyGroupName))
                    {
                        var contextHelpOverride = blockMatch.FlowContextHelp[blockHelpInfoCore.LinkingPolyGroupName];
                        description = contextHelpOverride.Item1;
                        link = ApplyLinkOverride(link, contextHelpOverride.Item2);
                    }

                    // brick extend specific context-help
                    if (blockMatch.PolyGroup.BlockFamily == BlockFamily.My)
                    {
                        // For My-family blocks, a description found so far is kept and only an
                        // empty one falls back to the generic text. The link, however, is always
                        // replaced, discarding both overrides above.
                        if (string.IsNullOrEmpty(description))
                        {
                            description = ContextHelp.MyBlock_Content;
                        }
                        link = "ev3Help://editor/" + ContextHelp.MyBlock_Link;
                    }

                    var names = new List<string> ();
                    // The linking poly group's display name is prepended only when that group
                    // differs from the block's own. For example, a linking group shown as Loop and
                    // a block long name X join as Loop, the separator, then X.
                    if (linkingPolyGroup != null && model.GetPolyGroup(blockHelpInfo.LinkingPolyGroupName) != blockMatch.PolyGroup)
                    {
                        names.Add(linkingPolyGroup.DisplayName);
                    }
                    names.Add(blockMatch.LongDisplayName);
                    var name = string.Join(Blocks.BlockLongDisplayNameSeparator, names );

                    return new Tuple<string, string, string>(name, description, link);
                }
                else
                {
                    // No block in the active model matches the recorded guid and mode.
                    return new Tuple<string, string, string>(
                        MessagesWarningsErrors.Blocks_BlockMissingTooltipAndContextHelpTitle,
                        MessagesWarningsErrors.Blocks_BlockMissingContextHelp,
                        null);
                }
            }

            if (blockHelpInfoCore is BlockParameterHelpInfo)
            {
                var blockHelpInfo = (BlockParameterHelpInfo)blockHelpInfoCore;
                var blockMatch = model.Blocks.Where(t => t.PolyGroup != null &&
                    t.PolyGroup.InMemoryGuid == blockHelpInfo.PolyGroupInMemoryGuid &&
                    t.Mode == blockHelpInfo.ModeName)
                    .FirstOrDefault();

                if (blockMatch != null)
                {
                    // The parameter is found by an exact, case-sensitive match on Name. If none
                    // matches, neither return below runs and the method ends with null.
                    // ParamInfoList must be non-null.
                    var parameterMatch = blockMatch.ParamInfoList.Where(t => t.Name == blockHelpInfo.ParameterName)
                        .FirstOrDefault();
                    if (parameterMatch != null)
                    {
                        var title = parameterMatch.DisplayName;
                        var description = parameterMatch.Description;
                        string polyGroupNameForLink = GetPolyGroupNameForLink(blockHelpInfoCore, blockMatch);
                        // Parameter links point at the page's Parameters anchor rather than a mode
                        // anchor. A non-empty parameter link override then replaces the whole
                        // link.
                        var link = "ev3Help://blocks/" + blockMatch.PolyGroup.ModuleName + "/" + polyGroupNameForLink + ".html" + "#Parameters";
                        link = ApplyLinkOverride(link, parameterMatch.LinkOverride);

                        // brick extend specific context-help
                        if (blockMatch.PolyGroup.BlockFamily == BlockFamily.My)
                        {
                            // For My-family blocks, the raw parameter name becomes the title, and
                            // the generic parameter text and editor link replace whatever was
                            // found.
                            title = parameterMatch.Name;
                            description = ContextHelp.MyBlockParameter_Content;
                            link = "ev3Help://editor/" + ContextHelp.MyBlockParameter_Link;
                        }

                        return new Tuple<string, string, string>(title, description, link);
                    }
                }
                else
                {
                    return new Tuple<string, string, string>(
                        MessagesWarningsErrors.Blocks_BlockMissingTooltipAndContextHelpTitle,
                        MessagesWarningsErrors.Blocks_BlockMissingContextHelp,
                        null);
                }
            }
            return null;
        }

        /// <summary>
        /// Any non-empty override discards the given link entirely and returns a direct editor link
        /// built from the override. A null or empty override keeps the link unchanged.
        /// </summary>
        private static string ApplyLinkOverride(string link, string linkOverride)
        {
            if (!string.IsNullOrEmpty(linkOverride))
            {
                link = "ev3HelpDirect://editor/" + linkOverride;
            }
            return link;
        }

        /// <summary>
        /// Uses the block's own poly group name unless a linking name is recorded and the block's
        /// module is the one named below. In that case the linking name chooses the page.
        /// </summary>
        private static string GetPolyGroupNameForLink(BlockHelpInfoCore blockHelpInfoCore, BlockDefinition blockMatch)
        {
            var polyGroupNameForLink = blockMatch.PolyGroupName;
            // only for LEGO block, orientation is historically a PolyGroupName property, not ModeName.
            if (!string.IsNullOrEmpty(blockHelpInfoCore.LinkingPolyGroupName) && blockMatch.PolyGroup.ModuleName == "LEGO")
            {
                polyGroupNameForLink = blockHelpInfoCore.LinkingPolyGroupName; // the specific block that should be linked to (only if this is a LEGO core block property)
            }
            return polyGroupNameForLink;
        }
    }

    /// <summary>
    /// Holds the fields common to both help ids; as public read/write properties they are what the
    /// serializer writes and reads. Because the class is abstract, an id always holds one of the
    /// two derived types, and that type decides how the id is resolved.
    /// </summary>
    public abstract class BlockHelpInfoCore
    {
        public string LinkingPolyGroupName { get; set; }
        public Guid PolyGroupInMemoryGuid { get; set; }
        public string ModeName { get; set; }
    }

    /// <summary>
    /// Custom help information for any block
    /// </summary>
    public class BlockHelpInfo : BlockHelpInfoCore
    {
    }

    /// <summary>
    /// Custom help information for a parameter of any block
    /// </summary>
    public class BlockParameterHelpInfo : BlockHelpInfoCore
    {
        /// <summary>
        /// Matched against the Name of the block's parameter entries, not their display name.
        /// </summary>
        public string ParameterName { get; set; }
    }
}
