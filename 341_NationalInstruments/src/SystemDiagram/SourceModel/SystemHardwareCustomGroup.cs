/*
 * Holds a hardware group's header and unique id together with a growing list of named leaf entries
 * that carry icon URIs.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
  public class SystemHardwareCustomGroup
  {
    public SystemHardwareCustomGroup(string header, string uniqueId)
    {
      Header = header;
      UniqueId = uniqueId;
      _contents = new List<SystemHardwareCustomLeafContent>();
    }

    public string UniqueId { get; }
    public string Header { get; }
    /// <summary>
    /// A read-only view of the live list, so entries added later through AddContent show up here.
    /// </summary>
    public IReadOnlyCollection<SystemHardwareCustomLeafContent> Contents => _contents;

    public void AddContent(string name, Uri iconPath)
    {
      _contents.Add(new SystemHardwareCustomLeafContent(name, iconPath));
    }

    private readonly List<SystemHardwareCustomLeafContent> _contents;
  }
}
