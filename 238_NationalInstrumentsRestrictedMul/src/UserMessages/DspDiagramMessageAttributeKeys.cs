using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.UserMessages
{
  /// <summary>Holds attribute keys used with DspDiagram messages.</summary>
  public static class DspDiagramMessageAttributeKeys
  {
    /// <summary>Detailed description of a warning or error.</summary>
    public static readonly string Details = LocalizedStrings.DspDiagramMessageAttributeKeys_Details;
  }
}
