/*
 * Emits search tracing events through a .NET EventSource named "NI-Search" and counts dirty envoys
 * in a platform performance counter. Internal [NonEvent] overloads take model objects such as
 * envoys, projects and exceptions, check IsEnabled for their event's level and keyword, and only
 * then build a string and call a private [Event] method that hands the payload to WriteEvent under
 * the id its attribute declares. One instance is created lazily through Log. The static counter is
 * registered during type initialization.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.Logging;

[EventSource(Name = EventSourceName)]
public sealed class SearchEventSource : EventSourceBase
{
  /// <summary>
  /// Values are distinct bits (1, 2, 4), so a listener can enable any combination of them as a
  /// keyword mask.
  /// </summary>
  public static class Keywords
  {
    public const EventKeywords FindAllInstances = (EventKeywords) 1;
    public const EventKeywords FindInProject = (EventKeywords) 2;
    public const EventKeywords Search = (EventKeywords) 4;
  }

  /// <summary>
  /// Counter id returned by AddCounter in RegisterCounters during type initialization;
  /// FoundDirtyEnvoysForIndexType passes it to IncrementCounter.
  /// </summary>
  private static int _totalEnvoyDirtyCounter;

  /// <summary>
  /// SearchEventSourceProvider returns the same literal, so a rename has to change both places.
  /// </summary>
  public const string EventSourceName = "NI-Search";

  /// <summary>
  /// Creates the "Search" counter category, adds its one counter and stores the counter's id before
  /// registering the category. It runs only from the initializer of _counter.
  /// </summary>
  private static PlatformPerformanceCounter RegisterCounters()
  {
    PlatformPerformanceCounter platformCounter = new PlatformPerformanceCounter("Search");
    SearchEventSource._totalEnvoyDirtyCounter = platformCounter.AddCounter("Total Searchable Dirty Envoys", "Number of Dirty Envoys Marked by Search");
    platformCounter.Register();
    return platformCounter;
  }

  /// <summary>
  /// Private so that the Lazy in _log is the only place that creates the source.
  /// </summary>
  private SearchEventSource()
  {
  }

  public static SearchEventSource Log => SearchEventSource._log.Value;

  /// <summary>
  /// Static initializers run in textual order, so the counter is registered and
  /// _totalEnvoyDirtyCounter set before _log is built.
  /// </summary>
  private static readonly PlatformPerformanceCounter _counter = SearchEventSource.RegisterCounters();
  /// <summary>
  /// Lazy built from a factory alone uses its thread-safe mode, so concurrent first reads of Log
  /// still create a single instance.
  /// </summary>
  private static readonly Lazy<SearchEventSource> _log = new Lazy<SearchEventSource>((Func<SearchEventSource>) (() => new SearchEventSource()));

  /// <summary>
  /// Each Event id must equal the id passed to WriteEvent and be unique in this source. The ids
  /// also line up with the TraceEvent values at the end of the class.
  /// </summary>
  [Event(1, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindAllInstances)]
  private void FindAllInstancesStart(string envoyName) => this.WriteEvent(1, (object) envoyName);

  [Event(2, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindAllInstances)]
  private void FindAllInstancesStop(string envoyName) => this.WriteEvent(2, (object) envoyName);

  [Event(3, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void SearchProjectStart(string projectName) => this.WriteEvent(3, (object) projectName);

  [Event(4, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void SearchProjectStop(string projectName) => this.WriteEvent(4, (object) projectName);

  [Event(5, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void GenerateProjectIndexStart(string projectName) => this.WriteEvent(5, (object) projectName);

  [Event(6, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void GenerateProjectIndexStop(string projectName) => this.WriteEvent(6, (object) projectName);

  [Event(7, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void GenerateIndexToUpdateCacheStart(string projectName) => this.WriteEvent(7, (object) projectName);

  [Event(8, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void GenerateIndexToUpdateCacheStop(string projectName) => this.WriteEvent(8, (object) projectName);

  [Event(9, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void LoadAllEnvoyManagersStart(string message) => this.WriteEvent(9, (object) message);

  [Event(10, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void LoadAllEnvoyManagersStop(string message) => this.WriteEvent(10, (object) message);

  [Event(11, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void LoadAndTraverseAllEnvoysStart(string message) => this.WriteEvent(11, (object) message);

  [Event(12, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void LoadAndTraverseAllEnvoysStop(string message) => this.WriteEvent(12, (object) message);

  /// <summary>
  /// The Message template fills {0} with envoyName and {1} with reason.
  /// </summary>
  [Event(13, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject, Message = "Mark envoy dirty for {0} because of {1}.")]
  private void MarkEnvoyDirty(string envoyName, string reason) => this.WriteEvent(13, (object) envoyName, (object) reason);

  /// <summary>
  /// The exception flag travels as an int, 1 or 0, set by the public overload. Id 14 has no event
  /// method here.
  /// </summary>
  [Event(17, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void LoadIndexCacheFromDisk(string message, int hasException) => this.WriteEvent(17, (object) message, (object) hasException);

  [Event(18, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void SaveIndexCacheToDisk(string message, int hasException) => this.WriteEvent(18, (object) message, (object) hasException);

  [Event(19, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void GenerateIndexForEnvoy(string envoyName) => this.WriteEvent(19, (object) envoyName);

  /// <summary>
  /// Error level under the Search keyword. Both SearchFailed(SearchException) and
  /// SearchProjectFileFailed write through this event.
  /// </summary>
  [Event(15, Level = EventLevel.Error, Keywords = SearchEventSource.Keywords.Search)]
  private void SearchFailed(string message) => this.WriteEvent(15, (object) message);

  [Event(16, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.FindInProject)]
  private void FoundDirtyEnvoys(string message) => this.WriteEvent(16, (object) message);

  /// <summary>
  /// Internal so callers can use it directly. Unlike the wrappers below, it takes a finished string
  /// and makes no IsEnabled check of its own.
  /// </summary>
  [Event(20, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.Search, Message = "Start Application Search for {0}")]
  internal void SearchApplicationStart(string query) => this.WriteEvent(20, (object) query);

  /// <summary>
  /// Carries no payload, only the event id.
  /// </summary>
  [Event(21, Level = EventLevel.Informational, Keywords = SearchEventSource.Keywords.Search)]
  internal void SearchApplicationStop() => this.WriteEvent(21);

  [NonEvent]
  internal void FindAllInstancesStart(NationalInstruments.SourceModel.Envoys.Envoy envoy)
  {
    // The check must name the same level and keyword as event 1. Returning early skips building
    // the debug name when no listener wants the event.
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindAllInstances))
      return;
    string projectRelativeFileName = NationalInstruments.SourceModel.Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy);
    this.FindAllInstancesStart(projectRelativeFileName);
  }

  [NonEvent]
  internal void FindAllInstancesStop(NationalInstruments.SourceModel.Envoys.Envoy envoy)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindAllInstances))
      return;
    string projectRelativeFileName = NationalInstruments.SourceModel.Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy);
    this.FindAllInstancesStop(projectRelativeFileName);
  }

  [NonEvent]
  internal void SearchProjectStart(NationalInstruments.SourceModel.Envoys.Project project)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // A null project sends a null file name rather than throwing.
    string projectFileName = project?.ProjectFileName;
    this.SearchProjectStart(projectFileName);
  }

  [NonEvent]
  internal void SearchProjectStop(NationalInstruments.SourceModel.Envoys.Project project)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    string projectFileName = project?.ProjectFileName;
    this.SearchProjectStop(projectFileName);
  }

  [NonEvent]
  internal void GenerateProjectIndexStart(NationalInstruments.SourceModel.Envoys.Project project)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    string projectFileName = project?.ProjectFileName;
    this.GenerateProjectIndexStart(projectFileName);
  }

  [NonEvent]
  internal void GenerateProjectIndexStop(NationalInstruments.SourceModel.Envoys.Project project)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    string projectFileName = project?.ProjectFileName;
    this.GenerateProjectIndexStop(projectFileName);
  }

  [NonEvent]
  internal void GenerateProjectIndexToUpdateCacheStart(NationalInstruments.SourceModel.Envoys.Project project)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    string projectFileName = project?.ProjectFileName;
    this.GenerateIndexToUpdateCacheStart(projectFileName);
  }

  [NonEvent]
  internal void GenerateProjectIndexToUpdateCacheStop(NationalInstruments.SourceModel.Envoys.Project project)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    string projectFileName = project?.ProjectFileName;
    this.GenerateIndexToUpdateCacheStop(projectFileName);
  }

  [NonEvent]
  internal void LoadAllEnvoyManagersStart()
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // There are no holes, so formatting with the invariant culture yields the fixed text.
    FormattableString formattableString1 = $"Start to load all envoy managers for search";
    this.LoadAllEnvoyManagersStart(((IFormattable) formattableString1).ToString((string) null, (IFormatProvider) CultureInfo.InvariantCulture));
  }

  [NonEvent]
  internal void LoadAllEnvoyManagersStop(
    List<NationalInstruments.SourceModel.Envoys.Envoy> envoys)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // Select is lazy and runs inside string.Join. For envoys A and B the message is "Finish
    // loading all envoy managers A,B"; an empty list leaves only the prefix and its trailing
    // space. The list is touched only after the IsEnabled check passes.
    IEnumerable<string> values = envoys.Select<NationalInstruments.SourceModel.Envoys.Envoy, string>((Func<NationalInstruments.SourceModel.Envoys.Envoy, string>) (envoy => NationalInstruments.SourceModel.Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy)));
    FormattableString formattableString2 = $"Finish loading all envoy managers {string.Join(",", values)}";
    this.LoadAllEnvoyManagersStop(((IFormattable) formattableString2).ToString((string) null, (IFormatProvider) CultureInfo.InvariantCulture));
  }

  [NonEvent]
  internal void LoadAndTraverseAllEnvoysStart(IEnumerable<NationalInstruments.SourceModel.Envoys.Envoy> envoys)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // Same joining as LoadAllEnvoyManagersStop, but it accepts any sequence and enumerates it
    // once.
    IEnumerable<string> values = envoys.Select<NationalInstruments.SourceModel.Envoys.Envoy, string>((Func<NationalInstruments.SourceModel.Envoys.Envoy, string>) (envoy => NationalInstruments.SourceModel.Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy)));
    FormattableString formattableString3 = $"Start to load and traverse all envoys {string.Join(",", values)}";
    this.LoadAndTraverseAllEnvoysStart(((IFormattable) formattableString3).ToString((string) null, (IFormatProvider) CultureInfo.InvariantCulture));
  }

  [NonEvent]
  internal void LoadAndTraverseAllEnvoysStop()
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    this.LoadAndTraverseAllEnvoysStop("Finish loading and traversing all envoys");
  }

  [NonEvent]
  internal void MarkEnvoyDirty(QualifiedName envoyName, string reason)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // The name is turned into its user-visible string only when the event is enabled.
    this.MarkEnvoyDirty(envoyName.ToUserVisibleString(), reason);
  }

  [NonEvent]
  internal void SaveIndexCacheToDisk(
    NationalInstruments.SourceModel.Envoys.Project project,
    Exception exception)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // With no exception the message is "Save index cache to disk for P." and the flag is 0. With
    // one, " Exception: " plus its ToString is appended and the flag is 1. There is no ?. here, so
    // project must not be null.
    string message = "Save index cache to disk for " + project.ProjectFileName + "." + (exception == null ? string.Empty : " Exception: " + exception.ToString());
    this.SaveIndexCacheToDisk(message, exception != null ? 1 : 0);
  }

  [NonEvent]
  internal void LoadIndexCacheFromDisk(
    NationalInstruments.SourceModel.Envoys.Project project,
    Exception exception)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // Builds the same message and flag as SaveIndexCacheToDisk, with the "Load index cache from
    // disk for" prefix.
    string message = "Load index cache from disk for " + project.ProjectFileName + "." + (exception == null ? string.Empty : " Exception: " + exception.ToString());
    this.LoadIndexCacheFromDisk(message, exception != null ? 1 : 0);
  }

  [NonEvent]
  internal void GenerateIndexForEnvoy(QualifiedName envoyName)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    this.GenerateIndexForEnvoy(envoyName.ToUserVisibleString());
  }

  [NonEvent]
  internal void SearchFailed(SearchException searchException)
  {
    // Tested at Error level, the level of event 15, so the event is still written when only errors
    // are enabled.
    if (!this.IsEnabled(EventLevel.Error, SearchEventSource.Keywords.Search))
      return;
    this.SearchFailed(searchException.ToString());
  }

  [NonEvent]
  internal void FoundDirtyEnvoysForIndexType(
    string indexType,
    IEnumerable<NameAndDirtyFileStatus> dirtyFiles)
  {
    if (!this.IsEnabled(EventLevel.Informational, SearchEventSource.Keywords.FindInProject))
      return;
    // Count walks dirtyFiles once and the foreach walks it again, so the sequence must give the
    // same items on a second pass. For two files the text becomes "Found 2 dirty envoys for T. [a
    // -> s1], [b -> s2], ".
    StringBuilder text = new StringBuilder($"Found {dirtyFiles.Count<NameAndDirtyFileStatus>()} dirty envoys for {indexType}. ");
    foreach (NameAndDirtyFileStatus dirtyFile in dirtyFiles)
    {
      // Adds one per dirty file. Because this sits past the IsEnabled check, the counter grows
      // only while a listener has FindInProject enabled at Informational level.
      SearchEventSource._counter.IncrementCounter(SearchEventSource._totalEnvoyDirtyCounter);
      StringBuilder stringBuilder = text;
      FormattableString formattableString = $"[{dirtyFile.Name.ToUserVisibleString()} -> {dirtyFile.Status}], ";
      stringBuilder.Append(((IFormattable) formattableString).ToString((string) null, (IFormatProvider) CultureInfo.InvariantCulture));
    }
    this.FoundDirtyEnvoys(text.ToString());
  }

  [NonEvent]
  internal void SearchProjectFileFailed(
    NationalInstruments.SourceModel.Envoys.Envoy envoy,
    Exception exception)
  {
    if (!this.IsEnabled(EventLevel.Error, SearchEventSource.Keywords.Search))
      return;
    // Writes through event 15 with its own text: the envoy's debug name, then " when searching - "
    // and the exception text.
    this.SearchFailed("Fail to load " + NationalInstruments.SourceModel.Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy) + " when searching - " + exception.ToString());
  }

  /// <summary>
  /// Member values mirror the event ids by position: None is 0 and SearchApplicationStop is 21.
  /// Inserting or removing a member shifts every later value off its id.
  /// </summary>
  public enum TraceEvent
  {
    None,
    FindAllInstancesStart,
    FindAllInstancesStop,
    SearchProjectStart,
    SearchProjectStop,
    GenerateProjectIndexStart,
    GenerateProjectIndexStop,
    GenerateIndexToUpdateCacheStart,
    GenerateIndexToUpdateCacheStop,
    LoadAllEnvoyManagersStart,
    LoadAllEnvoyManagersStop,
    LoadAndTraverseAllEnvoysStart,
    LoadAndTraverseAllEnvoysStop,
    MarkEnvoyDirty,
    /// <summary>
    /// Holds value 14, which no event method here uses, so SearchFailed stays at 15 and the later
    /// members keep their ids.
    /// </summary>
    ObsoleteIndexCachePersistence,
    SearchFailed,
    FoundDirtyEnvoys,
    LoadIndexCacheFromDisk,
    SaveIndexCacheToDisk,
    GenerateIndexForEnvoy,
    SearchApplicationStart,
    SearchApplicationStop,
  }
}
