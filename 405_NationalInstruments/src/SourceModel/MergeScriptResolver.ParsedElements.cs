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
            : this(element, new MergeItemInfo(null))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ParsedMergeItem"/> class.</summary>
        /// <param name="element">The element parsed.</param>
        /// <param name="item">The item of the script it was parsed from.</param>
        public ParsedMergeItem(Element element, MergeItemInfo item)
        {
            Element = element;
            Item = item;
        }

        /// <summary>Gets the element parsed.</summary>
        public Element Element { get; }

        /// <summary>Gets the item of the script the element was parsed from (whether it was added as primary).</summary>
        public MergeItemInfo Item { get; }
    }
}
