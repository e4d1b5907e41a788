// Stand-in for the page-view analytics library's client (not served), written from its one caller (088's
// AdobeAnalyticsLogger): a measurement takes its account, data centre, page name and the element it reports through;
// an analytics service is not rebuilt, so track sends nothing.
using System.Collections.Generic;

namespace com.omniture
{
    public class AppMeasurement
    {
        public string account { get; set; }

        public string dc { get; set; }

        public bool debugTracking { get; set; }

        public string pageName { get; set; }

        public void setInterface(object rootLayoutObject)
        {
        }

        public void track()
        {
        }

        public void track(Dictionary<string, object> trackData)
        {
        }
    }
}
