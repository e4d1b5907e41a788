using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: items given as XML text (MergeItemInfo) are written into the script after its elements, where the
    // parser's factory for their element name makes them into model elements when the script is merged.
    public partial class MergeScriptBuilder
    {
        private readonly List<MergeItemInfo> _items = new List<MergeItemInfo>();

        /// <summary>Adds an item given as XML text to the script, after the elements and the items added before.</summary>
        /// <param name="info">The item.</param>
        public void AddItem(MergeItemInfo info)
        {
            _items.Add(info);
        }

        /// <summary>Writes the script to an XML writer.</summary>
        /// <param name="writer">The writer.</param>
        public void WriteToStream(System.Xml.XmlWriter writer)
        {
            writer.WriteRaw(ToString());
        }

        private IEnumerable<XElement> ItemElements => _items.Where(info => !string.IsNullOrEmpty(info.MOCCode)).Select(info => XElement.Parse(info.MOCCode));
    }
}
