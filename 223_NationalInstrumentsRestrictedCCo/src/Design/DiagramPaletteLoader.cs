namespace NationalInstruments.Restricted.CCode.Design
{
   using NationalInstruments.Core;
   using NationalInstruments.SourceModel;
   using System.ComponentModel.Composition;

   /// <summary>
   /// Palette loader for Diagram.
   /// </summary>
   [BindsToKeyword("NativeTarget")]
   [ExportPaletteLoader("Diagram")]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
   public class DiagramPaletteLoader : ResourcePaletteLoader
   {
      /// <summary>
      /// The resource location for this loader.
      /// </summary>
      protected override string ResourcePath
      {
         // This is the manifest resource name of the embedded palette XML, so renaming or moving
         // that file requires updating this string.
         get { return "NationalInstruments.Restricted.CCode.Resources.DiagramPalette.xml"; }
      }
   }
}
