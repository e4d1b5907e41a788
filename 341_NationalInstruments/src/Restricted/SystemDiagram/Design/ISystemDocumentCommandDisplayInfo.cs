using System;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Display information for a system document command.
  /// </summary>
  internal interface ISystemDocumentCommandDisplayInfo
  {
    /// <summary>
    /// Gets a command's display name.
    /// </summary>
    string DisplayName { get; }

    /// <summary>
    /// Gets the uri for a command's icon.
    /// </summary>
    Uri IconUri { get; }
  }
}
