using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Defines a provider that can provide the software elements that can be 
  /// shown in a the software category of a system diagram palette.
  /// </summary>
  /// <remarks>
  /// This service is not for components, the software palette for a component 
  /// is controlled through the ITargetedDesignerContext and registered ISystemDocumentDescriptor.
  /// </remarks>
  public interface ISystemDocumentSoftwarePaletteProvider
  {
    /// <summary>
    /// Gets an enumeration of software <see cref="PaletteElement"/> objects for 
    /// a software element on a particular target.
    /// </summary>
    /// <param name="target">The <see cref="ITargetScope"/> the software applies to.</param>
    /// <param name="paletteManager">The <see cref="IFacadeBackedPaletteManager"/> providing the palette.</param>
    /// <returns>An enumeration of software PaletteElements.</returns>
    IEnumerable<PaletteElement> GetPaletteElementsForSoftware(ITargetScope target, IFacadeBackedPaletteManager paletteManager);
  }
}
