using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (this generation declared none; 094 holds the older generation's element of the name): a merge script
    // read back from its text (what MergeScriptBuilder writes, e.g. to the clipboard), with the merge data its root
    // carries as attributes (the tags of ElementSelection), which 334's find reads from the clipboard.

    /// <summary>A merge script read from its text: its merge data and its elements' XML.</summary>
    public partial class MergeScript
    {
        private MergeScript(XElement root)
        {
            Root = root;
            MergeData = root.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration).ToDictionary(attribute => attribute.Name.LocalName, attribute => attribute.Value);
        }

        /// <summary>Gets the merge data of the script: the attributes of its root, by name.</summary>
        public Dictionary<string, string> MergeData { get; }

        /// <summary>Gets the script's root element, which holds the elements to merge.</summary>
        public XElement Root { get; }

        /// <summary>Reads a merge script from its text.</summary>
        /// <param name="xml">The text.</param>
        /// <param name="host">The composition host the script's elements would be made in.</param>
        /// <returns>The script.</returns>
        /// <exception cref="XmlException">The text is not XML.</exception>
        /// <exception cref="InvalidParseException">The text is XML but not a merge script.</exception>
        public static MergeScript FromString(string xml, ICompositionHost host)
        {
            var root = XElement.Parse(xml);
            if (root.Name != XName.Get("MergeScript", Constants.Namespace))
            {
                throw new InvalidParseException("The text is not a merge script.");
            }
            return new MergeScript(root);
        }
    }

    /// <summary>The merge data tags with which a copied selection tells what it is to the find panes.</summary>
    public partial class ElementSelection
    {
        /// <summary>The tag of the label of the copied element.</summary>
        public const string ElementLabelTag = "ElementLabel";

        /// <summary>The tag of the search type of the copied element.</summary>
        public const string ElementSearchTypeTag = "ElementSearchType";
    }

    /// <summary>A decoration of a diagram (a free label, a comment) that is searched by its content.</summary>
    public interface IDiagramDecoration
    {
        /// <summary>Gets the decoration's text.</summary>
        string DecorationContent { get; }
    }
}
