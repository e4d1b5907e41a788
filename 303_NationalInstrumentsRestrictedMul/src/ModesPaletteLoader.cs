using NationalInstruments.Restricted.MultirateDiagram.Editor.Palette;
using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
   /// <summary>
   /// Loads the Modes palette so we can add domain-specific nodes to the palette.
   /// </summary>
   [PartCreationPolicy(CreationPolicy.Shared)]
   [ExportPaletteLoader("DspDiagram")]
   [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
   [BindsToKeyword("Modes")]
   public class ModesPaletteLoader : GenericPaletteLoader
   {
      /// <summary>
      /// Constructor
      /// </summary>
      public ModesPaletteLoader()
         : base("NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.ModesPalette.xml")
      { }
   }
}
