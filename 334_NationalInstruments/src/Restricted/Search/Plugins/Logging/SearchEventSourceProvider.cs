/*
 * Exports a single shared IEventSourceProvider that reports "NI-Search", the name
 * SearchEventSource registers under.
 */
#nullable disable
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Search.Plugins.Logging;

[Export(typeof (IEventSourceProvider))]
[PartMetadata("RootContainer", "")]
[PartCreationPolicy(CreationPolicy.Shared)]
public class SearchEventSourceProvider : IEventSourceProvider
{
  public string EventSourceName => "NI-Search";
}
