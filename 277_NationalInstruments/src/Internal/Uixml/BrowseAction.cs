/*
 * Builds a browse URL by joining argument segments resolved against a property bag. The action
 * always reports itself valid.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    public class BrowseAction : CommandAction
    {
        public BrowseAction(List<ArgSegmentDefinition> urlSegments)
        {
            this.ArgumentSegments = urlSegments;
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public string GetUrl(PropertyBag bag)
        {
            string url = string.Empty;
            foreach (ArgSegmentDefinition segment in this.ArgumentSegments)
            {
                // Each segment gets an empty application ID, so it can draw only on the bag.
                // Segment order becomes URL order.
                url = url + segment.GetValue(string.Empty, bag);
            }
            // An empty result, including the case with no segments at all, raises
            // ArgumentException.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException("The url of a browse command cannot be empty.");
            }
            return url;
        }
    }
}
