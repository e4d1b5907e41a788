using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// Provides icons for system model content.
  /// </summary>
  public interface ISystemDocumentIconService
  {
    /// <summary>
    /// Gets the uri of the icon for the content.
    /// </summary>
    /// <param name="content">The content.</param>
    /// <returns>The icon uri.</returns>
    Uri GetIconUri(ISystemModelContent content);
  }
}
