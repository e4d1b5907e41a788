/*
 * Reads XML editor-definition files into poly groups, block definitions and hardware definitions,
 * and reads a separate mutation file into terminal mutation entries. ParseEditorDefinitions first
 * loads the localized strings file for the same file name into EditorStringsModel, then opens the
 * definition file and hands the stream to ParseEditorDefinitionsCore, which dispatches each child
 * of EditorDefinitions to TryParsePolyGroups, TryParsePolyGroupsToRemoveVersionRestriction or
 * TryParseHardwares. All of these share one forward-only XmlReader. Each Try method is entered on
 * its element's start tag and returns with the reader on that element's end tag, so the caller's
 * next Read reaches the following sibling. Strings must be loaded before parsing because display
 * names, descriptions and help are looked up while blocks are read, and the imported properties
 * must be set before any method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel.Composition;
using System.Windows;

using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.LauncherShared;
using static NationalInstruments.X3.Shared.X3Log;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Core-specific code for BlockCollectionParser.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class BlockCollectionParserCore
    {
        public const string SchemaUri = "http://www.vendor.example/X3Block.xsd";
        public const string BuiltinPrefix = "builtin://";

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        [Import]
        public IClient Client
        {
            // Supplies every file access in this class: OpenRead for definition and mutation
            // files, FileExists for the mutation file check, and AbsolutizePath for builtin image
            // paths.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the config tokens.
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens
        {
            // Only EducationVersion is read, by GetDefaultValueRespectingEduRetail, to choose
            // between the edition-specific default-value attributes.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X3LanguageProvider instance.
        /// </summary>
        [Import]
        public X3LanguageProvider X3LanguageProvider
        {
            // LanguageString names the subfolder under "strings" from which ParseEditorDefinitions
            // loads the localized text for a definition file.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the editor strings model.
        /// </summary>
        [Import]
        public EditorStringsModel EditorStringsModel
        {
            // Must already hold the strings for a module before its definitions are parsed, since
            // every display name, description, link and help lookup made while parsing goes
            // through it, keyed by module, poly group and mode or parameter name.
            get;
            set;
        }

        /// <summary>
        /// Parsers edit-time definitions.
        /// </summary>
        public void ParseEditorDefinitions(string filePath, PolyGroupManager polyGroupManager, out List<BlockDefinition> blockList, out List<HardwareDefinition> hardwareList)
        {
            #region open string file
            // Get the strings folder.
            string xmlFileDirPath = Path.GetDirectoryName(filePath);
            // The strings file shares the definition file's name and sits in a language folder
            // below it, so one definition file maps to one strings file per language.
            string xmlFileName = Path.GetFileName(filePath);
            // Example: filePath "C:\defs\Blocks.xml" with LanguageString "en-US" gives
            // "C:\defs\strings\en-US\Blocks.xml".
            string stringsFilePath = Path.Combine(xmlFileDirPath, "strings", X3LanguageProvider.LanguageString, xmlFileName);

            // Read the strings xml file.
            try
            {
                // A failed load is only logged, so parsing still goes on and later lookups run
                // against whatever strings the model already holds.
                EditorStringsModel.Add(stringsFilePath);
            }
            catch (Exception ex)
            {
                // In the case of the Core DLL, we don't want to throw, so we just log the issue.
                DebugLog.ReportError(ex, "Error loading string at: " + stringsFilePath);
            }
            #endregion

            // The out lists are assigned before the file is opened, so on a normal return the
            // caller always gets lists, possibly empty.
            blockList = new List<BlockDefinition>();
            hardwareList = new List<HardwareDefinition>();

            // Open the file for reading and pass that to the core method.
            using (Stream editorDefinitionFileStream = Client.OpenRead(filePath))
            {
                // Passing null as implicitModuleName makes the core read each PolyGroups element's
                // ModuleName attribute and register a new module in polyGroupManager.
                ParseEditorDefinitionsCore(editorDefinitionFileStream, filePath, polyGroupManager, null, blockList, hardwareList);
            }
        }

        /// <summary>
        /// The core method for parsing edit-time definitions. The full version calls this with an opened file.
        /// </summary>
        public void ParseEditorDefinitionsCore(Stream stream, string filePath, PolyGroupManager polyGroupManager, 
            string implicitModuleName, List<BlockDefinition> blockList, List<HardwareDefinition> hardwareList)
        {
            // A null or zero-length stream yields nothing and leaves the caller's lists unchanged;
            // reading Length requires a stream that supports seeking.
            if (stream == null || stream.Length == 0)
                return;

            // Whitespace and comments are dropped so every Read lands on elements, text or end
            // tags, which the nested loops rely on when they treat any other node type as a
            // failure.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            // CloseInput keeps its default, so disposing the reader does not close the stream;
            // ParseEditorDefinitions closes it with its own using block.
            using (XmlReader xmlReader = XmlReader.Create(stream, settings))
            {
                // The first Read moves to the document's first node; if that node is a
                // self-closing element there is nothing more to scan.
                xmlReader.Read();
                if (!xmlReader.IsEmptyElement)
                {
                    // Scans every following node for the EditorDefinitions start tag, passing over
                    // anything else.
                    while (xmlReader.Read())
                    {
                        // LocalName ignores any namespace prefix, so a prefixed EditorDefinitions
                        // element also matches; a self-closing one is skipped.
                        if (xmlReader.LocalName == "EditorDefinitions" && !xmlReader.IsEmptyElement)
                        {
                            // Reads the children of EditorDefinitions until the first end tag read
                            // at this level, after which the outer loop resumes scanning. Each
                            // child parser returns on its own end tag, so the next Read here moves
                            // to the following sibling.
                            while (xmlReader.Read() && xmlReader.NodeType != XmlNodeType.EndElement)
                            {
                                if (xmlReader.LocalName == "PolyGroups")
                                {
                                    string moduleName = null;
                                    // With an implicit module name, the element's ModuleName
                                    // attribute is not read and no module is created here.
                                    if (implicitModuleName != null)
                                    {
                                        moduleName = implicitModuleName;
                                    }
                                    else
                                    {
                                        moduleName = xmlReader.GetAttribute("ModuleName");
                                        string directoryPath = Path.GetDirectoryName(filePath); // the directory containing the XML
                                        // The module is registered with the folder holding the
                                        // definition file before TryParsePolyGroups adds any poly
                                        // groups to it.
                                        polyGroupManager.CreateNewModule(moduleName, directoryPath);
                                    }
                                    // xmlFilePath is necessary for resolving relative paths used in the XML
                                    TryParsePolyGroups(xmlReader, Path.GetFileName(filePath), moduleName, polyGroupManager, blockList);
                                }
                                else if (xmlReader.LocalName == "PolyGroupsToRemoveVersionRestriction")
                                {
                                    string moduleName = xmlReader.GetAttribute("ModuleName");
                                    // The named poly groups must already exist in
                                    // polyGroupManager; a name not yet defined only raises an
                                    // assertion.
                                    TryParsePolyGroupsToRemoveVersionRestriction(xmlReader, moduleName, polyGroupManager);
                                }
                                else if (xmlReader.LocalName == "Hardwares")
                                {
                                    // Hardware definitions go only into the caller's list; they
                                    // are not attached to any poly group here.
                                    TryParseHardwares(xmlReader, hardwareList);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to parse the PolyGroups of which version is supported.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="polyGroupManager"></param>
        /// <returns></returns>
        private bool TryParsePolyGroupsToRemoveVersionRestriction(XmlReader xmlReader, string moduleName, PolyGroupManager polyGroupManager)
        {
            // A self-closing element has no children and counts as success.
            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    // The loop stops at the element's own end tag, since each PolyGroup child is
                    // consumed through its own end tag below.
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        DebugLog.Assert(xmlReader.LocalName.Equals("PolyGroupsToRemoveVersionRestriction"), "Warning: xmlReader.LocalName != 'PolyGroupsToRemoveVersionRestriction'");
                        break;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Children other than PolyGroup are not acted on but still pass through
                        // the same end-tag skip.
                        if (xmlReader.LocalName.Equals("PolyGroup"))
                        {
                            string polyGroupName = xmlReader.GetAttribute("Name");

                            // getting a PolyGroup corresponding to the name
                            var polyGroup = polyGroupManager.GetPolyGroup(polyGroupName);
                            // An unknown name only asserts; nothing else changes and the loop
                            // continues.
                            if (polyGroup == null)
                            {
                                DebugLog.Assert(false, " Cannot find PolyGroup " + polyGroupName + " to show in Retail.");
                            }
                            else
                            {
                                // Removes EducationOnly and RetailOnly in any letter case and
                                // keeps all other flags; flags {EducationOnly, Sensor} become
                                // {Sensor}.
                                polyGroup.Flags.RemoveAll(t => t.Equals("EducationOnly", StringComparison.OrdinalIgnoreCase) 
                                    || t.Equals("RetailOnly", StringComparison.OrdinalIgnoreCase));
                            }
                        }

                        // skip the end tag
                        if (!xmlReader.IsEmptyElement)
                        {
                            // For a PolyGroup with content, reads one node and, if that is not the
                            // end tag, one more, which lands on the end tag when the content is a
                            // single text node; the loop's next Read then moves on.
                            xmlReader.Read();
                            if (xmlReader.NodeType != XmlNodeType.EndElement)
                            {
                                xmlReader.Read();
                            }
                        }

                    }
                    else
                    {
                        // Any node other than an element or end tag, such as stray text, ends the
                        // parse with false; ParseEditorDefinitionsCore does not inspect the
                        // result.
                        return false;
                    }
                }
            }
            // True is returned both at the closing end tag and when the reader runs out of nodes.
            return true;
        }

        /// <summary>
        /// Tries to parse the Blocks on the given path.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="blocks"></param>
        /// <returns></returns>
        private bool TryParseBlocks(XmlReader xmlReader, string xmlFileName, PolyGroup polyGroup, List<BlockDefinition> blocks)
        {
            // Starts the category recursion with an empty stack, so blocks placed directly under a
            // PolyGroup have no category.
            return TryParseBlocksCore(xmlReader, xmlFileName, polyGroup, blocks, new Stack<CategoryInfo>());
        }

        /// <summary>
        /// Tries to Parse the Blocks on the given path coresponding to the given category.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="blocks"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        private bool TryParseBlocksCore(XmlReader xmlReader, string xmlFileName, PolyGroup polyGroup, List<BlockDefinition> blocks, Stack<CategoryInfo> categoryStack)
        {
            // Snapshot handed to every block parsed at this level; the Push and Pop below act only
            // on categoryStack, so this copy is unaffected. The Stack copy constructor pushes the
            // source's top-first enumeration, so the copy's order is reversed: pushes A then B
            // give a copy whose top is A.
            Stack<CategoryInfo> newCategoryStack = new Stack<CategoryInfo>(categoryStack);

            if (!xmlReader.IsEmptyElement)
            {
                // Each Read moves to the next child; child handlers leave the reader on their own
                // end tag or, for self-closing children, on the child itself.
                while (xmlReader.Read())
                {
                    // remember that we'll hit end tags at the end of the subelements we may move into
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        // An end tag here closes the PolyGroup or Category this call was entered
                        // for, since every child handler consumes its own end tag.
                        DebugLog.Assert(xmlReader.LocalName.Equals("PolyGroup") || xmlReader.LocalName.Equals("Category"), "Warning xmlReader.LocalName != 'PolyGroup' or 'Category'");
                        break;
                    }

                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // add a parameter
                        if (xmlReader.LocalName.Equals("Parameter"))
                        {
                            // Parameter elements at this level become shared parameters of the
                            // poly group, built with sanity checking; blocks pick them up later by
                            // name through ParameterReference. A parameter that fails to build is
                            // skipped.
                            ParamInfo newParamInfo = ParseParamInfo(xmlReader, polyGroup, true);
                            if (newParamInfo != null)
                            {
                                polyGroup.AddParamInfo(newParamInfo);
                            }
                        }
                        // add a block
                        else if (xmlReader.LocalName.Equals("Block"))
                        {
                            BlockDefinition newBlock;
                            // A block that fails to parse stops this level with false; blocks
                            // already added stay in the list and in the poly group.
                            if (TryParseBlock(xmlReader, xmlFileName, newCategoryStack, polyGroup, out newBlock))
                            {
                                blocks.Add(newBlock);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // parse the category
                        else if (xmlReader.LocalName.Equals("Category"))
                        {
                            string currentCategoryName = xmlReader.GetAttribute("Name");

                            // The names are copied the same way as above, so with A then B on the
                            // stack and current category C the lookup stack enumerates C, A, B.
                            Stack<string> newCategoryStackString = new Stack<string>(categoryStack.Select(t => t.Name));
                            newCategoryStackString.Push(currentCategoryName);

                            // The display name is looked up under the module, the poly group and
                            // the category path that ends in this category.
                            string currentCategoryDisplayName = EditorStringsModel.GetDisplayNameForCategory(polyGroup.ModuleName,
                                polyGroup.Name, newCategoryStackString);

                            // The push makes the category visible to the nested call and the pop
                            // restores the stack for the next sibling; the nested call's result is
                            // not used, and this loop carries on from wherever it left the reader.
                            categoryStack.Push(new CategoryInfo(currentCategoryName, currentCategoryDisplayName));
                            TryParseBlocksCore(xmlReader, xmlFileName, polyGroup, blocks, categoryStack);
                            categoryStack.Pop();
                        }
                        else if (xmlReader.LocalName.Equals("Hardware"))
                        {
                            NEWHardwareDefinition hardware;
                            // Each Hardware child replaces polyGroup.Hardware, so only the last
                            // one parsed is kept.
                            if (NEWTryParseHardware(xmlReader, out hardware))
                            {
                                polyGroup.Hardware = hardware;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (xmlReader.LocalName.Equals("Flags"))
                        {
                            // Reads the single text child and then the end tag; a self-closing or
                            // empty Flags adds nothing.
                            if (!xmlReader.IsEmptyElement)
                            {
                                xmlReader.Read();
                                if (xmlReader.NodeType != XmlNodeType.EndElement)
                                {
                                    string flagString = xmlReader.Value;
                                    xmlReader.Read();
                                    // Text "A, B,C" splits on commas and spaces into A, B and C,
                                    // appended to the poly group's existing flags with empty
                                    // pieces dropped.
                                    polyGroup.Flags.AddRange(flagString.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                                }
                            }
                        }
                        // we don't know about anything else
                        else
                        {
                            // Any other element name stops this level with false, as does a node
                            // that is neither an element nor an end tag.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // True is returned both at the closing end tag and when the reader runs out of nodes.
            return true;
        }

        /// <summary>
        /// Beginning tag with builtin:// as prefix references X3 builtin.
        /// </summary>
        /// <param name="xmlFilePath">The path to the X3 XML model.</param>
        /// <param name="fileName">The literal text of a Path attribute in the X3 XML model.</param>
        /// <returns></returns>
        private string GetImageAbsolutePathAllowingBuiltin(string xmlFilePath, string fileName)
        {
            if (fileName != null && fileName.StartsWith(BuiltinPrefix))
                return Client.AbsolutizePath(Path.Combine(Pseudopaths.BuiltinBlockImagesDirectory, fileName.Substring(BuiltinPrefix.Length)));
            else if (xmlFilePath != null && fileName != null)
                return GetImageAbsolutePathNoBuiltin(xmlFilePath, fileName);

            // A null fileName, or a null xmlFilePath for a non-builtin name, gives null, so an
            // absent icon attribute maps to a null path.
            return null;
        }


        /// <summary>
        /// Beginning tag with builtin:// as prefix references X3 builtin.
        /// </summary>
        /// <param name="xmlFilePath">The path to the X3 XML model.</param>
        /// <param name="fileName">The literal text of a Path attribute in the X3 XML model.</param>
        /// <returns></returns>
        internal static string GetImageAbsolutePathNoBuiltin(string xmlFilePath, string fileName)
        {
            // Example: xmlFilePath "D:\mods\Blocks.xml" and fileName "motor.png" give
            // "D:\mods\images\motor.png"; Path.Combine returns fileName unchanged when it is
            // rooted.
            return Path.Combine(Path.GetDirectoryName(xmlFilePath), "images", fileName);
        }

        /// <summary>
        /// Parses the contents of the block being definition.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="xmlFileName"></param>
        /// <param name="categoryStack"></param>
        /// <param name="polyGroup"></param>
        /// <param name="block"></param>
        /// <returns></returns>
        private bool TryParseBlock(XmlReader xmlReader, string xmlFileName, Stack<CategoryInfo> categoryStack, PolyGroup polyGroup, out BlockDefinition block)
        {
            // The block is created up front so the out value is never null, even when false is
            // returned.
            block = new BlockDefinition(polyGroup);

            // A self-closing Block returns true with an empty block that was never added to the
            // poly group, though the caller still adds it to its list.
            if (!xmlReader.IsEmptyElement)
            {
                // The outer loop only finds the first child element; the inner loop then consumes
                // every child up to the Block end tag, and break leaves the outer loop.
                while (xmlReader.Read())
                {
                    // remember that we'll hit end tags at the end of the subelements we may move into
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        DebugLog.Assert(xmlReader.LocalName.Equals("Block"), "Warning: xmlReader.LocalName != Block");
                        break;
                    }
                    // The first child element starts the inner loop, which handles it and all its
                    // siblings.
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Each branch must move the reader past its element, either with
                        // ReadElementContentAsString, which leaves the reader on the next sibling,
                        // or with explicit Reads; a branch that did not advance would repeat
                        // forever.
                        while (xmlReader.NodeType != XmlNodeType.EndElement)
                        {
                            // get the block name
                            if (xmlReader.LocalName.Equals("Mode"))
                            {
                                // Mode is the key for all string lookups on the block, so the
                                // display name, short name, link override and, outside the My
                                // family, the description are fetched as soon as it is read.
                                block.Mode = xmlReader.ReadElementContentAsString();

                                block.DisplayName = EditorStringsModel.GetDisplayNameForBlock(
                                    block.PolyGroup.ModuleName, 
                                    block.PolyGroup.Name,
                                    block.Mode);

                                block.ShortDisplayName = EditorStringsModel.GetShortDisplayNameForBlock(
                                    block.PolyGroup.ModuleName,
                                    block.PolyGroup.Name,
                                    block.Mode);

                                block.LinkOverride = EditorStringsModel.GetLinkOverrideForBlock(
                                    block.PolyGroup.ModuleName,
                                    block.PolyGroup.Name,
                                    block.Mode);

                                // For My-family blocks the description comes from a Description
                                // element in the XML rather than from the strings file.
                                if (block.BlockFamily != BlockFamily.My)
                                {
                                    block.Description = EditorStringsModel.GetDescriptionForBlock(
                                        block.PolyGroup.ModuleName,
                                        block.PolyGroup.Name,
                                        block.Mode);
                                }
                            }
                            else if (block.BlockFamily == BlockFamily.My && xmlReader.LocalName.Equals("Description"))
                            {
                                // Matched only for My-family blocks; for other families a
                                // Description element is handled by the final branch.
                                block.Description = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("RedundantDisplayName"))
                            {
                                // Self closing tag.
                                if(!xmlReader.IsEmptyElement)
                                    xmlReader.Read();
                                // For a non-empty element the first Read moves onto its end tag
                                // when it has no content, and this Read moves past it; for a
                                // self-closing tag this Read alone moves on.
                                xmlReader.Read();

                                block.RedundantDisplayName = true;
                            }
                            // get the library name
                            else if (xmlReader.LocalName.Equals("Reference"))
                            {
                                // The Type attribute is optional; when it is absent or not a
                                // ReferenceType name, the block keeps its existing ReferenceType.
                                DebugLog.Assert(xmlReader.IsEmptyElement, "Warning: xmlReader.IsEmptyElement not an empty element");
                                ReferenceType referenceType;
                                string referenceTypeString = xmlReader.GetAttribute("Type");
                                // Enum.TryParse is case-sensitive here and also accepts numeric
                                // text.
                                if (referenceTypeString != null && Enum.TryParse<ReferenceType>(referenceTypeString, out referenceType))
                                {
                                    block.ReferenceType = referenceType;
                                }
                                // Only VILib references carry a sub type; a missing or unknown
                                // SubType falls back to ConfigurableMethodCall.
                                if (block.ReferenceType == ReferenceType.VILib)
                                {
                                    ReferenceSubType referenceSubType;
                                    string referenceSubTypeString = xmlReader.GetAttribute("SubType");
                                    if (referenceSubTypeString != null && Enum.TryParse<ReferenceSubType>(referenceSubTypeString, out referenceSubType))
                                    {
                                        block.ReferenceSubType = referenceSubType;
                                    }
                                    else
                                    {
                                        block.ReferenceSubType = ReferenceSubType.ConfigurableMethodCall;
                                    }
                                }
                                if (block.BlockFamily == BlockFamily.My)
                                {
                                    // set the reference name to be the name of the file
                                    block.ReferenceName = Path.GetFileNameWithoutExtension(xmlFileName);
                                }
                                else
                                {
                                    block.ReferenceName = xmlReader.GetAttribute("Name");
                                }
                                // Reference is asserted to be self-closing, so one Read moves to
                                // the next sibling.
                                xmlReader.Read();
                            }
                            // get the paramters flags
                            else if (xmlReader.LocalName.Equals("Flags"))
                            {
                                string flagString = xmlReader.ReadElementContentAsString();
                                // Appends to the block's flags; "A,B C" gives A, B and C, with
                                // empty pieces dropped.
                                block.Flags.AddRange(flagString.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                            }
                            // get the icon for the block
                            else if (xmlReader.LocalName.Equals("BlockIcon"))
                            {
                                // Paths are NBS rooted.
                                string iconPath = xmlReader.GetAttribute("Path");
                                // An absent or empty Path keeps the block's default icon; the path
                                // is resolved against the images folder of the poly group's
                                // defining file, and the builtin prefix is not recognized here.
                                if (!String.IsNullOrEmpty(iconPath))
                                    block.SetNonDefaultBlockIconPath(GetImageAbsolutePathNoBuiltin(polyGroup.DefiningEditorDefinitionPath, iconPath));
                                xmlReader.Read();
                            }
                            // get the palette info for the block
                            else if (xmlReader.LocalName.Equals("PaletteInfo"))
                            {
                                // Replaces any earlier PaletteInfo. IconPath is stored as written,
                                // not resolved to any images folder.
                                block.PaletteInfo = new PaletteInfo();

                                string iconPath = xmlReader.GetAttribute("IconPath");
                                block.PaletteInfo.IconPath = iconPath;

                                string weight = xmlReader.GetAttribute("Weight");
                                double weightAsDouble;
                                // Weight is set only when it parses as a double, so an absent or
                                // malformed Weight keeps PaletteInfo's own default.
                                if (X3Serialization.TryParseDouble(weight, out weightAsDouble))
                                    block.PaletteInfo.Weight = weightAsDouble;

                                string helpId = xmlReader.GetAttribute("HelpId");
                                // HelpId is set only when non-empty, so an empty attribute keeps
                                // PaletteInfo's own default.
                                if (!string.IsNullOrEmpty(helpId))
                                {
                                    block.PaletteInfo.HelpId = helpId;
                                }
                                xmlReader.Read();
                            }
                            else
                            {
                                ParamInfo paramInfo;
                                if (xmlReader.LocalName.Equals("ParameterReference"))
                                {
                                    string name = xmlReader.GetAttribute("Name");
                                    // Looks up the poly group's shared parameter by
                                    // case-insensitive name, first match winning. Shared
                                    // parameters are added in document order, so a Parameter must
                                    // appear before any block that references it.
                                    paramInfo = polyGroup.ParamInfoList.Where(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                    if (paramInfo != null)
                                    {
                                        // Without ModeCanSpecifyProperties the shared ParamInfo
                                        // object itself is added to the block; with it, a
                                        // mode-specific clone is built from this element's
                                        // DefaultValue, DataType, CompilerDirectives, Direction
                                        // and icon attributes, any of which may be null.
                                        if (paramInfo.ModeCanSpecifyProperties)
                                        {
                                            paramInfo = paramInfo.CloneForMode(
                                                GetDefaultValueRespectingEduRetail(xmlReader),
                                                xmlReader.GetAttribute("DataType"),
                                                xmlReader.GetAttribute("CompilerDirectives"),
                                                xmlReader.GetAttribute("Direction"),
                                                GetImageAbsolutePathAllowingBuiltin(polyGroup.DefiningEditorDefinitionPath, xmlReader.GetAttribute("Identification")),
                                                GetImageAbsolutePathAllowingBuiltin(polyGroup.DefiningEditorDefinitionPath, xmlReader.GetAttribute("Configuration")));
                                        }
                                        // A null result from CloneForMode is not added.
                                        if (paramInfo != null)
                                        {
                                            block.ParamInfoList.Add(paramInfo);
                                        }
                                    }
                                    else
                                    {
                                        // An unknown name only asserts; the block is left without
                                        // that parameter.
                                        DebugLog.Assert(false, " Cannot find ParameterReference: " + name);
                                    }
                                    // The reference element is treated as self-closing; one Read
                                    // moves past it.
                                    xmlReader.Read();
                                }
                                else if (xmlReader.LocalName.Equals("ParamInfo"))
                                {

                                    // Block-local parameters are built without sanity checking and
                                    // are added only to this block, not to the poly group.
                                    paramInfo = ParseParamInfo(xmlReader, polyGroup, false);
                                    xmlReader.Read();
                                    if (paramInfo != null)
                                    {
                                        block.ParamInfoList.Add(paramInfo);
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("BlockInterface"))
                                {
                                    BlockInterface blockInterface;
                                    string blockInterfaceString = xmlReader.ReadElementContentAsString();
                                    // Empty or unknown BlockInterface text leaves the block's
                                    // existing value.
                                    if (blockInterfaceString != null && Enum.TryParse<BlockInterface>(blockInterfaceString, out blockInterface))
                                    {
                                        block.BlockInterface = blockInterface;
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("HardwarePageTreatment"))
                                {
                                    HardwarePageTreatment hardwarePageTreatment;
                                    string hardwarePageTreatmentString = xmlReader.ReadElementContentAsString();
                                    // Empty or unknown HardwarePageTreatment text leaves the
                                    // block's existing value.
                                    if (hardwarePageTreatmentString != null && Enum.TryParse<HardwarePageTreatment>(hardwarePageTreatmentString, out hardwarePageTreatment))
                                    {
                                        block.HardwarePageTreatment = hardwarePageTreatment;
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("Hardware"))
                                {
                                    // Stores the hardware name as text; no lookup against any
                                    // hardware list happens here.
                                    block.Hardware = xmlReader.ReadElementContentAsString();
                                }
                                else if (xmlReader.LocalName.Equals("HardwareModeInfo"))
                                {
                                    // Stays null unless the element has a non-empty Name and an
                                    // integer ID, and is assigned either way, so an invalid
                                    // HardwareModeInfo clears any earlier one.
                                    NEWHardwareModeInfo hardwareModeInfo = null;

                                    string modeName = xmlReader.GetAttribute("Name");
                                    string modeAltName = xmlReader.GetAttribute("AlternativeName");
                                    string id = xmlReader.GetAttribute("ID");
                                    string unit = xmlReader.GetAttribute("Unit");
                                    string range = xmlReader.GetAttribute("Range");
                                    int modeId;
                                    bool isAccumulator;

                                    // This call is made before the Name and ID checks; a
                                    // HardwareModeInfo element without a Range attribute gets the
                                    // default range {0, 1}.
                                    double[] range2 = range != null ? ParseRangeScale(range) : new double[2] { 0, 1 };

                                    // The parse result is not checked; isAccumulator keeps
                                    // whatever TryParseBoolean leaves in it.
                                    X3Serialization.TryParseBoolean(xmlReader.GetAttribute("IsAccumulator"), out isAccumulator);

                                    if (!string.IsNullOrEmpty(modeName) && X3Serialization.TryParseInt32(id, out modeId))
                                    {
                                        int dataLoggingModeId;
                                        // DataloggingModeID defaults to the mode's own ID and
                                        // DataloggingDatasetIndex to 0; ID "3" with neither
                                        // attribute gives mode 3, datalogging mode 3 and dataset
                                        // index 0.
                                        if (!X3Serialization.TryParseInt32(xmlReader.GetAttribute("DataloggingModeID"), out dataLoggingModeId))
                                            dataLoggingModeId = modeId;

                                        int dataLoggingDatasetIndex;
                                        if (!X3Serialization.TryParseInt32(xmlReader.GetAttribute("DataloggingDatasetIndex"), out dataLoggingDatasetIndex))
                                            dataLoggingDatasetIndex = 0;

                                        // range2[0] and range2[1] become the minimum and maximum;
                                        // Range "0,100" gives 0 and 100.
                                        hardwareModeInfo = new NEWHardwareModeInfo(modeName, modeAltName, modeId,
                                            unit, range2[0], range2[1], isAccumulator, dataLoggingModeId,
                                            dataLoggingDatasetIndex);
                                    }
                                    block.HardwareModeInfo = hardwareModeInfo;
                                    // HardwareModeInfo is treated as self-closing; one Read moves
                                    // to the next sibling.
                                    xmlReader.Read();
                                }
                                else
                                {
                                    // Unrecognized elements get one Read, which steps past a
                                    // self-closing element or into the first child of one with
                                    // content.
                                    xmlReader.Read();
                                }
                            }

                        }

                        // Runs once all children are read, so the help lookup sees the finished
                        // block, including its Mode.
                        block.FlowContextHelp = EditorStringsModel.GetFlowContextHelp(block);

                        // The block joins the poly group here, and the caller also adds it to its
                        // block list.
                        polyGroup.AddBlock(block);
                        // The stored stack is the caller's snapshot object itself, shared by every
                        // block parsed at the same level.
                        block.CategoryStack = categoryStack;
                        DebugLog.Assert(xmlReader.LocalName.Equals("Block"), "Warning: xmlReader.LocalName != 'Block'");
                        // The inner loop ended on the Block end tag, so break leaves the reader
                        // there for the caller's next Read.
                        break;
                    }
                    else
                    {
                        // didn't find the name by the first end tag. We'll return the block. The path will have gotten through here.
                        return false;
                    }
                }
            }
            // A self-closing Block and a block read through its end tag both return true.
            return true;
        }

        /// <summary>
        /// Parses the contents of a ParamInfo or Parameter tag (they are both exactly the same on read).
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="polyGroup"></param>
        /// <param name="sanityCheckParameter"></param>
        /// <returns></returns>
        private ParamInfo ParseParamInfo(XmlReader xmlReader, PolyGroup polyGroup, bool sanityCheckParameter)
        {
            // The reader must be on a Parameter or ParamInfo start tag; only attributes are read,
            // and the reader is left on the element, so the caller does any further Read.
            string name = xmlReader.GetAttribute("Name");
            // The strings lookups are keyed by module, poly group and parameter name, and they run
            // even when Name is missing.
            string displayName = EditorStringsModel.GetDisplayNameForParameter(polyGroup.ModuleName, polyGroup.Name, name);
            string linkingName = EditorStringsModel.GetLinkingNameForParameter(polyGroup.ModuleName, polyGroup.Name, name);
            string descriptionText = EditorStringsModel.GetDescriptionForParameter(polyGroup.ModuleName, polyGroup.Name, name);
            string visibility = xmlReader.GetAttribute("Visibility");
            // ConfigurationType is passed on as the over-label icon value.
            string overLabelIcon = xmlReader.GetAttribute("ConfigurationType");
            string identificationIconPath = xmlReader.GetAttribute("Identification");
            string configurationIconPath = xmlReader.GetAttribute("Configuration");
            // ValueDisplay is resolved like the other two icon paths, builtin prefix included.
            string valueDisplayPath = xmlReader.GetAttribute("ValueDisplay");
            
            // The icon paths (ex. Identification) from the XML model are not rooted in the NBS.
            string identificationFilePath = GetImageAbsolutePathAllowingBuiltin(polyGroup.DefiningEditorDefinitionPath, identificationIconPath);
            string configurationFilePath = GetImageAbsolutePathAllowingBuiltin(polyGroup.DefiningEditorDefinitionPath, configurationIconPath);
            string valueDisplayFilePath = GetImageAbsolutePathAllowingBuiltin(polyGroup.DefiningEditorDefinitionPath, valueDisplayPath);

            // DataType stays raw text here; ParamInfo receives it unparsed.
            string dataType = xmlReader.GetAttribute("DataType");
            // Init to empty dictionary in case there are no options.
            Dictionary<string, string> options = new Dictionary<string, string>(); 
            string direction = xmlReader.GetAttribute("Direction");
            // Chosen per edition, falling back to DefaultValue; see
            // GetDefaultValueRespectingEduRetail.
            string defaultValue = GetDefaultValueRespectingEduRetail(xmlReader);
            string minValue = xmlReader.GetAttribute("MinValue");
            string maxValue = xmlReader.GetAttribute("MaxValue");

            // Read the mutation compiler directives and parse them.
            string compilerDirectivesString = xmlReader.GetAttribute("CompilerDirectives");
            // A missing attribute gives an empty list, and unrecognized directive names are
            // dropped with an assertion.
            var compilerDirectives = ParseCompilerDirectives(compilerDirectivesString);
            bool modeCanSpecifyProperties = false;
            // ModeCanSpecifyProperties defaults to false both when absent and when it does not
            // parse as a boolean.
            string modeCanSpecifyPropertiesString = xmlReader.GetAttribute("ModeCanSpecifyProperties");
            // Don't crash on a zombie instance that was placed in an old NBS.
            if (modeCanSpecifyPropertiesString != null && !X3Serialization.TryParseBoolean(modeCanSpecifyPropertiesString, out modeCanSpecifyProperties))
            {
                modeCanSpecifyProperties = false;
            }
            
            // MaxInputLength and SpecialTerminalIsBrickFileName are passed on as raw text.
            string maxInputLength = xmlReader.GetAttribute("MaxInputLength");
            string specialTerminalIsBrickFileName = xmlReader.GetAttribute("SpecialTerminalIsBrickFileName");

            // parse the options
            xmlReader.MoveToElement();
            // Every attribute of the element goes into options keyed by its qualified name,
            // including those already read above such as Name and DataType.
            while (xmlReader.MoveToNextAttribute())
            {
                options[xmlReader.Name] = xmlReader.Value;
            }
            // Returns the reader from the attribute nodes to the element so the caller's next Read
            // continues from the element.
            xmlReader.MoveToElement();

            // create the parameter
            ParamInfo newParamInfo = null;
            // A parameter without a Name returns null, and so does one whose constructor throws
            // ArgumentException, which only asserts.
            if (name != null)
            {
                try
                {
                    newParamInfo = new ParamInfo(name, displayName, 
                        linkingName,
                        descriptionText, visibility, 
                        identificationFilePath, configurationFilePath, valueDisplayFilePath,
                        dataType, defaultValue, minValue, maxValue, direction, overLabelIcon, maxInputLength,
                        specialTerminalIsBrickFileName, compilerDirectives, options, modeCanSpecifyProperties, sanityCheckParameter);
                }
                catch(ArgumentException)
                {
                    DebugLog.Assert(false, " Failure constructing ParamInfo");
                }
            }
            // Callers must handle null; both callers skip a null result.
            return newParamInfo;
        }

        /// <summary>
        /// Parse a comma/space delimited compiler directives string into a list of X3TerminalCompilerDirective.
        /// </summary>
        /// <param name="compilerDirectivesString"></param>
        /// <returns></returns>
        internal static List<X3TerminalCompilerDirective> ParseCompilerDirectives(string compilerDirectivesString)
        {
            // Always returns a list; a null string gives an empty one.
            var compilerDirectives = new List<X3TerminalCompilerDirective>();

            if (compilerDirectivesString != null)
            {
                // Splitting on commas and spaces with empty pieces removed turns "A, B" into A and
                // B.
                string[] compilerDirectivesArray = compilerDirectivesString.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // This handles the case where the string might contain spaces and not just commas.
                X3TerminalCompilerDirective tempX3TerminalCompilerDirective;
                foreach (string compilerDirective in compilerDirectivesArray)
                {
                    // Matching is case-sensitive because ignoreCase is false, and Enum.TryParse
                    // also accepts numeric text; a piece that matches nothing is asserted and
                    // dropped.
                    if (Enum.TryParse(compilerDirective, false, out tempX3TerminalCompilerDirective))
                        compilerDirectives.Add(tempX3TerminalCompilerDirective);
                    else
                        DebugLog.Assert(false, " Unrecognized directive string: " + compilerDirective);
                }
            }

            return compilerDirectives;
        }

        /// <summary>
        /// Returns the RetailDefaultValue if it exists and if we're in retail. Alternatively,
        /// returns the EducationDefaultValue if it exists and if we're in education. Else,
        /// returns the current default value.
        /// </summary>
        private string GetDefaultValueRespectingEduRetail(XmlReader xmlReader)
        {
            // The local retailDefaultValue is read from the EducationDefaultValue attribute and
            // educationDefaultValue from RetailDefaultValue.
            string retailDefaultValue = xmlReader.GetAttribute("EducationDefaultValue");
            string educationDefaultValue = xmlReader.GetAttribute("RetailDefaultValue");

            // In the education version an EducationDefaultValue attribute wins; otherwise a
            // RetailDefaultValue attribute wins; when the edition's attribute is absent
            // DefaultValue is used. Example: EducationDefaultValue "5" and DefaultValue "1" give
            // "5" in the education version and "1" in retail; if no attribute is present the
            // result is null.
            return (ConfigTokens.EducationVersion && retailDefaultValue != null) ? retailDefaultValue :
                (!ConfigTokens.EducationVersion && educationDefaultValue != null) ? educationDefaultValue :
                xmlReader.GetAttribute("DefaultValue");
        }

        /// <summary>
        /// Tries to parse the PolyGroups on the given path.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="polyGroupManager"></param>
        /// <returns></returns>
        private bool TryParsePolyGroups(XmlReader xmlReader, string xmlFileName, string moduleName, PolyGroupManager polyGroupManager, List<BlockDefinition> blocks)
        {
            // A self-closing PolyGroups element has no children and counts as success.
            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        // An end tag here closes PolyGroups, since each PolyGroup child is
                        // consumed through its own end tag.
                        DebugLog.Assert(xmlReader.LocalName.Equals("PolyGroups"), "Warning: xmlReader.LocalName != 'PolyGroups'");
                        break;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.LocalName.Equals("PolyGroup"))
                        {
                            // A PolyGroup whose BlockFamily is missing or not a BlockFamily name
                            // is not created; its whole subtree is skipped below.
                            string blockFamilyString = xmlReader.GetAttribute("BlockFamily");
                            BlockFamily blockFamily;
                            if (blockFamilyString != null && Enum.TryParse<BlockFamily>(blockFamilyString, out blockFamily))
                            {
                                string polyGroupName = xmlReader.GetAttribute("Name");

                                if (string.IsNullOrEmpty(polyGroupName) && blockFamily == BlockFamily.My)
                                {
                                    // This is a SEP block. It defines an entire virtual polygroup in a single block file. It does *not*
                                    // have a PolyGroup name attribute. It is assigned this temporary name until it is finalized
                                    // during verification with its Mode attribute.
                                    polyGroupName = "MyBlockPolyGroupTemporaryName_80169500-4BF0-48B5-A440-0E53A1BACD44";
                                }

                                // An empty name outside the My family is rejected, and the
                                // element's subtree is skipped below.
                                if (!string.IsNullOrEmpty(polyGroupName))
                                {
                                    // getting a PolyGroup corresponding to the name
                                    PolyGroup polyGroup = polyGroupManager.GetPolyGroup(polyGroupName);

                                    // in the IDE, we should never try to define the same PolyGroup more than once
                                    DebugLog.Assert(polyGroup == null, "Warning: Cannot define PolyGroup in more than one file.");

                                    // An already-defined name only asserts and its element is
                                    // skipped below, so the first definition stays.
                                    if (polyGroup == null)
                                    {
                                        // This is used for SEP images, which should all be in the same directory but inside
                                        // different subdirectories (with subdirectory name matching the polygroup name) within
                                        // that directory.
                                        string iconBaseName = null;
                                        if (blockFamily == BlockFamily.My)
                                        {
                                            // IconBaseName is read only for My-family poly groups
                                            // and stays null for the rest.
                                            iconBaseName = xmlReader.GetAttribute("IconBaseName");
                                        }

                                        // The display name and prefix are looked up under the
                                        // module name, so the module's strings must already be
                                        // loaded.
                                        string polyGroupDisplayName = EditorStringsModel.GetDisplayNameForPolyGroup(moduleName, polyGroupName);
                                        string polyGroupDisplayNamePrefix = EditorStringsModel.GetDisplayNamePrefixForPolyGroup(moduleName, polyGroupName);

                                        // create the polygroup
                                        PolyGroup newPolyGroup = polyGroupManager.AddPolyGroup(polyGroupName,
                                            polyGroupDisplayName, 
                                            polyGroupDisplayNamePrefix, 
                                            blockFamily, 
                                            moduleName, 
                                            iconBaseName);

                                        // Parse the blocks inside the PolyGroup but do not record that someone uses this reference
                                        TryParseBlocks(xmlReader, xmlFileName, newPolyGroup, blocks);
                                        // The continue skips the end-tag read below, because the
                                        // nested parse has already consumed this PolyGroup up to
                                        // its end tag. Reading on as well would consume the
                                        // following sibling.
                                        continue;
                                    }
                                    DebugLog.Assert(false, " Unknown block family");
                                }
                            }
                        }

                        // skip the end tag
                        if (!xmlReader.IsEmptyElement)
                        {
                            // When the reader is on a start tag, this reads through the element's
                            // entire subtree to its end tag, which drops PolyGroup elements that
                            // were rejected above.
                            int skipDepth = xmlReader.Depth;
                            // Example: a rejected PolyGroup at depth 2 with nested Blocks is read
                            // until the end tag at depth 2, its own, and the outer Read then moves
                            // to the next sibling.
                            while (xmlReader.Read() && !(xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Depth == skipDepth)) { } // to the closing tag
                        }
                    }
                    else
                    {
                        // Any node that is neither an element nor an end tag, such as stray text,
                        // ends the parse with false.
                        return false;
                    }
                }
            }
            // True is returned both at the closing end tag and when the reader runs out of nodes.
            return true;
        }

        /// <summary>
        /// Tries to parse the hardware with the given reader.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="hardwares"></param>
        /// <returns></returns>
        private static bool TryParseHardwares(XmlReader xmlReader, List<HardwareDefinition> hardwares)
        {
            // A self-closing Hardwares element adds nothing and counts as success.
            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        DebugLog.Assert(xmlReader.LocalName.Equals("Hardwares"), "Warning: xmlReader.LocalName != 'Hardwares'");
                        break;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Only Hardware children are accepted; any other element or node type
                        // stops the parse with false, keeping the definitions already added.
                        if (xmlReader.LocalName.Equals("Hardware"))
                        {
                            HardwareDefinition hardwareDefnition;
                            // TryParseHardware returns with the reader on the Hardware end tag, so
                            // the loop's next Read reaches the next sibling.
                            if (TryParseHardware(xmlReader, out hardwareDefnition))
                            {
                                hardwares.Add(hardwareDefnition);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Parses the contents of the hardware being definition.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="hardware"></param>
        /// <returns></returns>
        private static bool TryParseHardware(XmlReader xmlReader, out HardwareDefinition hardware)
        {
            // The definition is created up front so the out value is never null, even when false
            // is returned.
            hardware = new HardwareDefinition();

            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        DebugLog.Assert(xmlReader.LocalName.Equals("Hardware"), "Warning: xmlReader.LocalName != 'Hardware'");
                        break;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Same pattern as TryParseBlock: every branch must advance the reader, and
                        // the loop ends on the Hardware end tag.
                        while (xmlReader.NodeType != XmlNodeType.EndElement)
                        {
                            // get the hardware name
                            if (xmlReader.LocalName.Equals("Name"))
                            {
                                // ReadElementContentAsString returns the text and leaves the
                                // reader on the next sibling, so no extra Read is needed.
                                hardware.Name = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("Label"))
                            {
                                hardware.Label = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("Target"))
                            {
                                hardware.Target = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("Direction"))
                            {
                                hardware.Direction = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("AutoID"))
                            {
                                hardware.AutoID = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("ColorHEX"))
                            {
                                // The ColorHEX text is converted to a brush by the color helper.
                                hardware.Color = NationalInstruments.Core.ColorHelpers.ConvertHexStringToSolidColorBrush(xmlReader.ReadElementContentAsString());
                            }
                            else if (xmlReader.LocalName.Equals("RangeScale"))
                            {
                                // Only the first two values are used; "0,100" sets min 0 and max
                                // 100, and text that does not parse falls back to 0 and 1.
                                double[] rangeValues = ParseRangeScale(xmlReader.ReadElementContentAsString());
                                hardware.RangeScaleMin = rangeValues[0];
                                hardware.RangeScaleMax = rangeValues[1];
                            }
                            // get the icon for the hardware
                            else if (xmlReader.LocalName.Equals("HardwareIcon"))
                            {
                                string iconPath = xmlReader.GetAttribute("Path");
                                if (iconPath != null)
                                {
                                    // HardwareIconPath keeps the attribute text as written; unlike
                                    // block icons it is not resolved to an images folder here.
                                    hardware.HardwareIconPath = iconPath;
                                }
                                xmlReader.Read();
                            }
                            // get the mode info
                            else if (xmlReader.LocalName.Equals("Mode"))
                            {
                                string name = xmlReader.GetAttribute("Name");
                                string modeId = xmlReader.GetAttribute("ID");
                                string unit = xmlReader.GetAttribute("Unit");
                                int modeIdAsInt;
                                // A Mode is added only with an integer ID and a Name; Unit may be
                                // null.
                                if (X3Serialization.TryParseInt32(modeId, out modeIdAsInt) && name != null)
                                {
                                    hardware.ModeInfoList.Add(new HardwareModeInfo(name, modeIdAsInt, unit));
                                }
                                // Mode is treated as self-closing; one Read moves to the next
                                // sibling.
                                xmlReader.Read();
                            }
                            else
                            {
                                // Unrecognized elements get one Read, stepping past a self-closing
                                // element or into the first child of one with content.
                                xmlReader.Read();
                            }
                        }

                        // The inner loop ended on the Hardware end tag, so break leaves the reader
                        // there for the caller's next Read.
                        DebugLog.Assert(xmlReader.LocalName.Equals("Hardware"), "Warning: xmlReader.LocalName != 'Hardware'");
                        break;
                    }
                    else
                    {
                        // didn't find the name by the first end tag. We'll return the block. The path will have gotten through here.
                        return false;
                    }
                }
            }
            // A self-closing Hardware and one read through its end tag both return true.
            return true;
        }

        /// <summary>
        /// Tries to parse the hardware with the given reader.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <param name="hardware"></param>
        /// <returns></returns>
        private static bool NEWTryParseHardware(XmlReader xmlReader, out NEWHardwareDefinition hardware)
        {
            // The definition is created up front so the out value is never null, even when false
            // is returned.
            hardware = new NEWHardwareDefinition();

            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        DebugLog.Assert(xmlReader.LocalName.Equals("Hardware"), "Warning: xmlReader.LocalName != 'Hardware'");
                        break;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Same pattern as TryParseHardware: each branch must move the reader, and
                        // the loop ends on the Hardware end tag.
                        while (xmlReader.NodeType != XmlNodeType.EndElement)
                        {
                            // get the port direction
                            if (xmlReader.LocalName.Equals("Direction"))
                            {
                                PortDirection direction;
                                // Unrecognized Direction text leaves the default; Enum.TryParse is
                                // case-sensitive here and also accepts numeric text.
                                if (Enum.TryParse(xmlReader.ReadElementContentAsString(), out direction))
                                    hardware.Direction = direction;
                            }
                            else if (xmlReader.LocalName.Equals("EV3AutoID"))
                            {
                                hardware.EV3AutoID = xmlReader.ReadElementContentAsString();
                            }
                            else if (xmlReader.LocalName.Equals("OtherAutoID"))
                            {
                                // OtherAutoID, AlternativePolyGroupName and Unit may repeat; each
                                // occurrence is appended in document order.
                                hardware.OtherAutoIDs.Add(xmlReader.ReadElementContentAsString());
                            }
                            else if (xmlReader.LocalName.Equals("EV3PlotColor"))
                            {
                                // Plot colors are upper-cased using the current culture, so
                                // "ff00aa" is stored as "FF00AA".
                                hardware.EV3PlotColor = xmlReader.ReadElementContentAsString().ToUpper();
                            }
                            else if (xmlReader.LocalName.Equals("NXTPlotColor"))
                            {
                                hardware.NXTPlotColor = xmlReader.ReadElementContentAsString().ToUpper();
                            }
                            else if (xmlReader.LocalName.Equals("AlternativePolyGroupName"))
                            {
                                hardware.AlternativePolyGroupNames.Add(xmlReader.ReadElementContentAsString());
                            }
                            else if (xmlReader.LocalName.Equals("Unit"))
                            {
                                hardware.Units.Add(xmlReader.ReadElementContentAsString());
                            }
                            else if (xmlReader.LocalName.Equals("DefaultPort"))
                            {
                                // Only the last DefaultPort read is kept.
                                hardware.DefaultPort = xmlReader.ReadElementContentAsString();
                            }
                            else
                            {
                                // Unrecognized elements get one Read, stepping past a self-closing
                                // element or into the first child of one with content.
                                xmlReader.Read();
                            }
                        }

                        // The inner loop ended on the Hardware end tag, so break leaves the reader
                        // there for the caller's next Read.
                        DebugLog.Assert(xmlReader.LocalName.Equals("Hardware"), "Warning: xmlReader.LocalName != 'Hardware'");
                        break;
                    }
                    else
                    {
                        // didn't find the name by the first end tag. We'll return the block. The path will have gotten through here.
                        return false;
                    }
                }
            }
            // A self-closing Hardware and one read through its end tag both return true.
            return true;
        }

        /// <summary>
        /// Splits on commas only and requires every part to parse, so one bad part discards the
        /// whole result. Example: "-100,100" gives {-100, 100}, "0,abc" gives the default {0, 1},
        /// and "1,2,3" gives three values, of which callers read the first two.
        /// </summary>
        private static double[] ParseRangeScale(string rangeScale)
        {
            string[] rangeValuesAsString = rangeScale.Split(new char[] { ',' });
            double[] rangeValues = new double[rangeValuesAsString.Length];
            double tempDouble;
            bool error = false;
            for (int i = 0; i < rangeValuesAsString.Length; i++)
            {
                if (X3Serialization.TryParseDouble(rangeValuesAsString[i], out tempDouble))
                {
                    rangeValues[i] = tempDouble;
                }
                else
                {
                    error = true;
                    break;
                }
            }

            if (!error)
                return rangeValues;

            return new double[2] { 0, 1 };
        }

        /// <summary>
        /// Try to parse a data type from a string.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static bool TryParseDataType(string text, out IDataType dataType)
        {
            // Any exception from MixedInlineConverter is swallowed, so null text and malformed
            // text both return false with dataType null.
            dataType = null;
            try
            {
                if (text != null)
                    dataType = MixedInlineConverter.ToDataType(text);
            }
            // Swallow all exceptions.
            catch (Exception)
            { }

            return dataType != null;
        }

        /// <summary>
        /// Parses the ConfigurableMethodCallTerminalMutationEntries from the xml file.
        /// </summary>
        internal void ParseMutationDefinitions(string filePath, out List<ConfigurableMethodCallTerminalMutationEntry> terminalMutationEntries)
        {
            // The list exists even when the file is missing, so callers get an empty list rather
            // than null.
            terminalMutationEntries = new List<ConfigurableMethodCallTerminalMutationEntry>();

            // If file doesn't exist, don't barf.
            if (!Client.FileExists(filePath))
            {
                return;
            }

            // Open file as a stream and parse it.
            using (Stream stream = Client.OpenRead(filePath))
            {
                // The whole document is loaded at once; entries are the TerminalMutation children
                // of the BlocksMutation root, in document order.
                var xDocument = XDocument.Load(stream);

                // Get all entries.
                var entries = xDocument.Element("BlocksMutation").Elements("TerminalMutation");

                foreach (var entry in entries)
                {
                    // Parse all entry values.
                    string viFileName = (string)entry.Attribute("VIFileName");
                    // A missing MutateAllVIs counts as false; the bool? cast throws
                    // FormatException on text that is not an XML boolean.
                    bool mutateAllVIs = (bool?)entry.Attribute("MutateAllVIs") ?? false;
                    string oldTerminalName = (string)entry.Attribute("OldTerminalName");
                    string newTerminalName = (string)entry.Attribute("NewTerminalName");
                    string newViFileName = (string)entry.Attribute("NewVIFileName");
                    string versionMutationOccurred = (string)entry.Attribute("VersionMutationOccurred");
                    string newTerminalDataType = (string)entry.Attribute("NewTerminalDataType");

                    IDataType dataType = null;                    
                    // Version.Parse throws when VersionMutationOccurred is missing or malformed,
                    // so such an entry ends the parse before the check below.
                    Version version = Version.Parse(versionMutationOccurred);

                    // Sanity check entry is correct.
                    if ((newTerminalDataType == null || TryParseDataType(newTerminalDataType, out dataType))
                        && (mutateAllVIs || !string.IsNullOrEmpty(viFileName))
                        && !string.IsNullOrEmpty(oldTerminalName) && !string.IsNullOrEmpty(newTerminalName))
                    {
                        // Reached only when any NewTerminalDataType parses, the entry names a VI
                        // or sets MutateAllVIs, and both terminal names are non-empty;
                        // NewVIFileName may still be null.
                        terminalMutationEntries.Add(new ConfigurableMethodCallTerminalMutationEntry(viFileName, mutateAllVIs, oldTerminalName, newTerminalName, newViFileName, version, dataType));
                    }
                    else
                    {
                        // Any inconsistent entry throws InvalidParseException, ending the parse at
                        // that entry.
                        throw new InvalidParseException("something inconsistent parsing terminalMutation");
                    }
                }
            }
        }
    }
}
