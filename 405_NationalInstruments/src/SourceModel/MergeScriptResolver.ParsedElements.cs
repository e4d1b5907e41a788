using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: the elements a merge parsed from its script, which the control design commands of part 318 read
    // back (a control style file is merged to read the properties of the control it holds). 094 holds the older
    // generation's ParsedMergeItem (with the merge item it came from); only its element is read here.
    public partial class MergeScriptResolver
    {
        /// <summary>Gets the elements parsed from the script by the last <see cref="Merge(Element)"/>, in the script's
        /// order; empty before a merge.</summary>
        public IList<ParsedMergeItem> ParsedElements { get; private set; } = new List<ParsedMergeItem>();
    }

    /// <summary>
    /// An element parsed from a merge script.
    /// </summary>
    public class ParsedMergeItem
    {
        /// <summary>Initializes a new instance of the <see cref="ParsedMergeItem"/> class.</summary>
        /// <param name="element">The element parsed.</param>
        public ParsedMergeItem(Element element)
        {
            Element = element;
        }

        /// <summary>Gets the element parsed.</summary>
        public Element Element { get; }
    }
}
