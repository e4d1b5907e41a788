// Stand-in for the client of the remote graph layout server (a layout engine, outside code that can't be had here),
// which 405's hybrid layouter calls in its optional remote stage. No request is sent and nothing is contacted; the graph
// comes back as it was sent, so that stage leaves the layout unchanged.
namespace NationalInstruments.AutoLayout.Algorithms.Kiel
{
    /// <summary>Stand-in client of the remote layout service.</summary>
    public static class KielerLayout
    {
        /// <summary>Gives back the JSON graph unchanged (the remote layout service is not reached).</summary>
        /// <param name="graphJson">The graph.</param>
        /// <param name="serverUrl">The service's address (not contacted).</param>
        /// <param name="liveUrl">The service's page (not contacted).</param>
        /// <param name="contentType">The graph's content type.</param>
        /// <returns>The graph as given.</returns>
        public static string LayoutJson(string graphJson, string serverUrl, string liveUrl, string contentType)
        {
            return graphJson;
        }
    }
}
