using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: adding several elements at once, as 318's PanelConvertClipboardDataHelper writes a drop's elements.
    public partial class MergeScriptBuilder
    {
        /// <summary>Adds elements to the script, in order, after those added before.</summary>
        /// <param name="elements">The elements.</param>
        public void AddElements(IEnumerable<Element> elements)
        {
            foreach (var element in elements)
            {
                AddElement(new MergeElementInfo(element));
            }
        }
    }
}
