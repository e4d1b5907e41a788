using System;
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Describes a <see cref="CommandAction"/> to be used for launching a web browser.
    /// </summary>
    public class BrowseAction : CommandAction
    {
        /// <summary>
        /// Each segment supplies one piece of the URL, and the pieces are joined in list order.
        /// </summary>
        private List<ArgSegmentDefinition> _urlSegments;

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseAction"/> class
        /// </summary>
        /// <param name="urlSegments">The URL segments.</param>
        public BrowseAction(List<ArgSegmentDefinition> urlSegments)
        {
            _urlSegments = urlSegments;
        }

        /// <summary>
        /// Gets the URL to be passed into the web browser process.
        /// </summary>
        /// <param name="bag">The property bag to use when values for segments need to be dynamically populated.</param>
        /// <returns>The URL</returns>
        public string GetUrl(PropertyBag bag)
        {
            var url = string.Empty;
            foreach (var segment in _urlSegments)
            {
                // Browse segments get an empty application ID, unlike launch arguments, which pass
                // the action's own ID.
                url += segment.GetValue(string.Empty, bag);
            }
            // A URL that is empty after all segments are resolved is rejected, so an empty or
            // missing segment list throws here instead of starting a browser with nothing.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException("The url of a browse command cannot be empty.");
            }

            return url;
        }
    }
}
