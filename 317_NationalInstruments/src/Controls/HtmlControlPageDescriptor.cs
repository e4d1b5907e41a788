using System.Collections.Generic;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class to convey information regarding how to build an HTML page to host a JS control
    /// </summary>
    public class HtmlControlPageDescriptor
    {
        /// <summary>
        /// Create an instance with the default page references and no elements.
        /// </summary>
        public HtmlControlPageDescriptor()
            : this(true)
        {
        }

        /// <summary>
        /// A collection of page references to include in the page.
        /// </summary>
        public IList<string> PageReferences { get; } = new List<string>();

        /// <summary>
        /// A collection of HTML elements to include in the page.
        /// </summary>
        public IList<HtmlElementDescriptor> Elements { get; } = new List<HtmlElementDescriptor>();

        /// <summary>
        /// Create an instance with no elements, optionally adding the default page references.
        /// </summary>
        /// <param name="addNativeHostedControlReferences">Whether the default page references are added.</param>
        public HtmlControlPageDescriptor(bool addNativeHostedControlReferences)
        {
            if (addNativeHostedControlReferences)
            {
                // These two references are added only by the default constructor or when true is
                // passed; false gives an empty list.
                PageReferences.Add("browsersupport://engine/v1.js");
                PageReferences.Add("browsersupport://bridge/htmlBridgeSupport.js");
            }
        }

        /// <summary>
        /// The script that will be added into the page.
        /// </summary>
        public string Script { get; set; }
    }
}
