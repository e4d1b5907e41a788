using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics.CodeAnalysis;
using System;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This mutation updates all Tab Items by adding TabIndex on all the children of 
    /// Tab Item.
    /// Tab Index was moved to Tab Controls in version [4.5].
    /// Hence when opening a pre-ante script the TabIndex property is added to its children 
    /// when the vi is loaded, which happens after the TabIndex is updated during the loading of a VI 
    /// and when mutations are applied).
    /// </summary>
    public class AddTabIndexForChildrenOfTabItemMutation : AddTabIndexPropertyMutation
    {
        public AddTabIndexForChildrenOfTabItemMutation(XName elementName, Version version, DateTime dateAdded, MutationAttributes attributes = MutationAttributes.Forward)
        : base(elementName, version, dateAdded, attributes)
        { }

        /// <summary>
        /// Assumes the first child element of a Tab Item is its grid; a Tab Item with no child
        /// elements makes First throw.
        /// </summary>
        protected override IEnumerable<XElement> GetChildrenElements(XElement element)
        {
            // For Tab Item the Tab Index is applied to the children of the grid of the Tab Item.
            return element.Elements().First().Elements();
        }
    }
}
