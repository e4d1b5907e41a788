/*
 * Merges XML editor-string files into one in-memory document and answers lookups of display names,
 * descriptions and link overrides for poly groups, categories, blocks and parameters. Add appends
 * each loaded file's top-level elements under a single EditorStrings root, so later files add to
 * earlier ones rather than replacing them. Every lookup takes the first match in load order.
 * Lookups start from PolyGroups elements matched by module name, pick a PolyGroup by name, and
 * then descend to Block, Parameter or Category elements. Most getters return a visible MISSING
 * placeholder when nothing is found, while the link and linking-name getters return null.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.X3.ClientInterfaces;
using System.IO;
using System;
using System.Collections.Generic;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
    [PartMetadata("ForRootCatalog", null)]
    [Export]
    public class EditorStringsModel
    {
        /// <summary>
        /// Element and attribute names used in the editor-string XML. Three of the attribute
        /// constants share the name Name but apply to different elements.
        /// </summary>
        private const string EditorStringsElement = "EditorStrings";
        private const string PolyGroupsElement = "PolyGroups";
        private const string PolyGroupElement = "PolyGroup";
        private const string CategoryElement = "Category";
        private const string BlockElement = "Block";
        private const string ParameterElement = "Parameter";
        private const string ModuleNameAttribute = "ModuleName";
        private const string PolyGroupNameAttribute = "Name";
        private const string ModeAttribute = "Mode";
        private const string DisplayNameAttribute = "DisplayName";
        private const string DisplayNamePrefixAttribute = "DisplayNamePrefix";
        private const string ShortDisplayNameAttribute = "ShortDisplayName";
        private const string CategoryNameAttribute = "Name";
        private const string LinkAttribute = "Link";
        private const string LinkingNameAttribute = "LinkingName";
        private const string DescriptionElement = "Description";
        private const string ParameterNameAttribute = "Name";

        /// <summary>
        /// Used only by Add to open files for reading.
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Starts with an empty root, so lookups made before any Add simply find nothing.
        /// </summary>
        public EditorStringsModel()
        {
            XDocument = new XDocument(new XElement(EditorStringsElement));
        }

        XDocument XDocument { get; set; }

        /// <summary>
        /// Files that do not exist are skipped silently. The existence check uses the local file
        /// system, while the read goes through Client.OpenRead. Only the loaded root's child
        /// elements are copied, so a file's own root element name is never checked.
        /// </summary>
        public void Add(string filePath)
        {
            if (File.Exists(filePath))
            {
                using (var stream = Client.OpenRead(filePath))
                {
                    var xDocToAdd = XDocument.Load(stream);
                    this.XDocument.Root.Add(xDocToAdd.Root.Elements());
                }
            }
        }

        /// <summary>
        /// Builds a lazy query: the root's PolyGroups children with the given ModuleName, then
        /// their PolyGroup children with the given Name. Every PolyGroups and PolyGroup element
        /// visited must carry that attribute, because its Value is read directly.
        /// </summary>
        private IEnumerable<XElement> GetPolyGroup(string moduleName, string polyGroupName)
        {
            return this.XDocument.Element(EditorStringsElement).Elements(PolyGroupsElement)
                .Where(t => t.Attribute(ModuleNameAttribute).Value == moduleName)
                .Elements(
                    PolyGroupElement)
                .Where(t => t.Attribute(PolyGroupNameAttribute).Value == polyGroupName);
        }

        /// <summary>
        /// Finds Block elements at any depth under the poly group, including inside Category
        /// elements, matched on their Mode attribute. Every Block element must have a Mode
        /// attribute.
        /// </summary>
        private IEnumerable<XElement> GetBlock(string moduleName, string polyGroupName, string blockMode)
        {
            return GetPolyGroup(moduleName, polyGroupName).Descendants(BlockElement)
                .Where(t => t.Attribute(ModeAttribute).Value == blockMode);
        }

        /// <summary>
        /// Unlike GetBlock, this searches only Parameter elements that are direct children of the
        /// poly group.
        /// </summary>
        private IEnumerable<XElement> GetParameter(string moduleName, string polyGroupName, string parameterName)
        {
            return GetPolyGroup(moduleName, polyGroupName).Elements(ParameterElement)
                .Where(t => t.Attribute(ParameterNameAttribute).Value == parameterName);
        }

        /// <summary>
        /// A missing poly group, a missing attribute and an empty value all give the same
        /// placeholder, so callers cannot tell them apart.
        /// </summary>
        public string GetDisplayNameForPolyGroup(string moduleName, string polyGroupName)
        {
            string displayName = null;

            var element = GetPolyGroup(moduleName, polyGroupName).FirstOrDefault();

            if (element != null)
            {
                var nameAttribute = element.Attribute(DisplayNameAttribute);

                if (nameAttribute != null)
                {
                    displayName = nameAttribute.Value;
                }
            }

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = "MISSING DISPLAYNAME";
            }

            return displayName;
        }


        /// <summary>
        /// Follows the same lookup pattern for the DisplayNamePrefix attribute, with its own
        /// placeholder.
        /// </summary>
        public string GetDisplayNamePrefixForPolyGroup(string moduleName, string polyGroupName)
        {
            string displayNamePrefix = null;

            var element = GetPolyGroup(moduleName, polyGroupName).FirstOrDefault();

            if (element != null)
            {
                var prefixAttribute = element.Attribute(DisplayNamePrefixAttribute);

                if (prefixAttribute != null)
                {
                    displayNamePrefix = prefixAttribute.Value;
                }
            }

            if (string.IsNullOrEmpty(displayNamePrefix))
            {
                displayNamePrefix = "MISSING DISPLAYNAMEPREFIX";
            }

            return displayNamePrefix;
        }

        public string GetDisplayNameForParameter(string moduleName, string polyGroupName, string parameterName)
        {
            string displayName = null;

            var element = GetParameter(moduleName, polyGroupName, parameterName).FirstOrDefault();

            if (element != null)
            {
                var nameAttribute = element.Attribute(DisplayNameAttribute);

                if (nameAttribute != null)
                {
                    displayName = nameAttribute.Value;
                }
            }

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = "MISSING DISPLAYNAME";
            }

            return displayName;
        }

        /// <summary>
        /// Unlike the other parameter getters, this has no placeholder. Null means there is no such
        /// parameter or no LinkingName attribute, and an empty attribute is returned as an empty
        /// string.
        /// </summary>
        public string GetLinkingNameForParameter(string moduleName, string polyGroupName, string parameterName)
        {
            string displayName = null;

            var element = GetParameter(moduleName,polyGroupName, parameterName).FirstOrDefault();

            if (element != null)
            {
                var nameAttribute = element.Attribute(LinkingNameAttribute);

                if (nameAttribute != null)
                {
                    displayName = nameAttribute.Value;
                }
            }

            return displayName;
        }

        /// <summary>
        /// Reads the text of the parameter's Description child; XElement.Value includes the text of
        /// any nested elements.
        /// </summary>
        public string GetDescriptionForParameter(string moduleName, string polyGroupName, string parameterName)
        {
            string description = null;

            var element = GetParameter(moduleName, polyGroupName, parameterName).FirstOrDefault();

            if (element != null)
            {
                var descriptionElement = element.Element(DescriptionElement);

                if (descriptionElement != null)
                {
                    description = descriptionElement.Value;
                }
            }

            if (string.IsNullOrEmpty(description))
            {
                description = "MISSING DESCRIPTION";
            }

            return description;
        }

        /// <summary>
        /// Matches the first Block with the given Mode anywhere under the poly group and reads its
        /// DisplayName.
        /// </summary>
        public string GetDisplayNameForBlock(string moduleName, string polyGroupName, string blockMode)
        {
            string displayName = null;

            var element = GetBlock(moduleName, polyGroupName, blockMode).FirstOrDefault();

            if (element != null)
            {
                var displayNameAttribute = element.Attribute(DisplayNameAttribute);

                if (displayNameAttribute != null)
                {
                    displayName = displayNameAttribute.Value;
                }
            }

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = "MISSING DISPLAYNAME";
            }

            return displayName;
        }
        /// <summary>
        /// Reads ShortDisplayName with its own placeholder. A block that has only a DisplayName
        /// does not fall back to it.
        /// </summary>
        public string GetShortDisplayNameForBlock(string moduleName, string polyGroupName, string blockMode)
        {
            string displayName = null;

            var element = GetBlock(moduleName, polyGroupName, blockMode).FirstOrDefault();

            if (element != null)
            {
                var displayNameAttribute = element.Attribute(ShortDisplayNameAttribute);

                if (displayNameAttribute != null)
                {
                    displayName = displayNameAttribute.Value;
                }
            }

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = "MISSING SHORTDISPLAYNAME";
            }

            return displayName;
        }

        /// <summary>
        /// Returns the Link attribute exactly as stored, or null. Empty strings are not filtered
        /// here.
        /// </summary>
        public string GetLinkOverrideForBlock(string moduleName, string polyGroupName, string blockMode)
        {
            string linkOverride = null;

            var element = GetBlock(moduleName, polyGroupName, blockMode).FirstOrDefault();

            if (element != null)
            {
                var linkAttribute = element.Attribute(LinkAttribute);

                if (linkAttribute != null)
                {
                    linkOverride = linkAttribute.Value;
                }
            }

            return linkOverride;
        }

        /// <summary>
        /// Reads the block's Description child text, using the same placeholder as parameter
        /// descriptions.
        /// </summary>
        public string GetDescriptionForBlock(string moduleName, string polyGroupName, string blockMode)
        {
            string description = null;

            var element = GetBlock(moduleName, polyGroupName, blockMode).FirstOrDefault();

            if (element != null)
            {
                var descriptionElement = element.Element(DescriptionElement);

                if (descriptionElement != null)
                {
                    description = descriptionElement.Value;
                }
            }

            if (string.IsNullOrEmpty(description))
            {
                description = "MISSING DESCRIPTION";
            }

            return description;
        }

        /// <summary>
        /// For each of the three variants the block appears in, stores an entry under the variant's
        /// id. The entry holds the description and link override of the Block whose Mode joins the
        /// variant prefix, the poly group name and the block mode. For example, poly group P with
        /// mode A shown in loop conditions looks up Mode LoopPA and stores the result under
        /// LoopCondition. A missing element still yields an entry, with the placeholder description
        /// and a null link.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> GetFlowContextHelp(BlockDefinition block)
        {
            var moduleName = block.PolyGroup.ModuleName;
            var polyGroupName = block.PolyGroup.Name;
            var blockMode = block.Mode;
            var flowContextHelp = new Dictionary<string, Tuple<string, string>>();
            // The three arrays are paired by position, so they must keep the same length and
            // order.
            var blockVariants = new BlockVariant[] { BlockVariant.Wait, BlockVariant.LoopCondition, BlockVariant.CaseSelector };
            var idsToBlocks = new string[] { "Wait", "LoopCondition", "CaseSelector" };
            var modesToBlocks = new string[] { "Wait", "Loop", "Switch" };
            // The nested zip yields key/value pairs, with the variant as the key and the id with
            // its mode prefix as the value.
            foreach (var item in EnumerableHelper.Zip(blockVariants, EnumerableHelper.Zip(idsToBlocks, modesToBlocks)))
            {
                var blockVariant = item.Key;
                var blockId = item.Value.Key;
                var blockShortName = item.Value.Value;
                if (block.GetShowInBlockVariant(blockVariant))
                {
                    var contextHelp = GetDescriptionForBlock(moduleName, polyGroupName, blockShortName + polyGroupName + blockMode);
                    var link = GetLinkOverrideForBlock(moduleName, polyGroupName, blockShortName + polyGroupName + blockMode);
                    flowContextHelp[blockId] = new Tuple<string, string>(contextHelp, link);
                }
            }
            return flowContextHelp;
        }

        /// <summary>
        /// Walks nested Category elements from the poly group downward, following categoryStack.
        /// Reversing the stack visits the first-pushed name first, so pushing A then B finds
        /// Category A and then Category B inside it.
        /// </summary>
        public string GetDisplayNameForCategory(string moduleName, string polyGroupName, Stack<string> categoryStack)
        {
            string displayName = null;

            var element = GetPolyGroup(moduleName, polyGroupName).FirstOrDefault();
            if (element != null)
            {
                var foundCategoryElement = element; // root polygroup is not a category
                foreach (var category in categoryStack.Reverse())
                {
                    foundCategoryElement =
                        foundCategoryElement.Elements(CategoryElement)
                            .Where(t =>
                            {
                                var nameAttribute = t.Attribute(CategoryNameAttribute);
                                return nameAttribute != null && nameAttribute.Value == category;
                            })
                            .FirstOrDefault();

                    // A missing level ends the walk with null, which leads to the placeholder.
                    if (foundCategoryElement == null)
                    {
                        break;
                    }
                }

                // An empty stack leaves the poly group itself, which is not treated as a category,
                // so it also gives the placeholder.
                if (foundCategoryElement != null && foundCategoryElement != element)
                {
                    var displayNameAttribute = foundCategoryElement.Attribute(DisplayNameAttribute);

                    if (displayNameAttribute != null)
                    {
                        displayName = displayNameAttribute.Value;
                    }
                }
            }

            if (string.IsNullOrEmpty(displayName))
            {
                displayName = "MISSING DISPLAYNAME";
            }

            return displayName;
        }
    }
}
