using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   // This class provides an implementation of the IPaletteCategoryExportMetadataView interface for System
   // Management palette categories. This interface allows us to retrieve export metadata for MEF palette category
   // components independent of the underlying metadata storage used by MEF, and in a strongly typed manner.
   internal sealed class PaletteCategoryExportMetadataViewImplementation : MetadataViewBase, IPaletteCategoryExportMetadataView, IDisplayInfoExportMetadataView
   {
      public PaletteCategoryExportMetadataViewImplementation(IDictionary<string, object> metadataValues)
         : base(metadataValues)
      { }

      public string FullyQualifiedName
      { get; private set; }

      public string FullyQualifiedParentName
      { get; private set; }

      public string DisplayName
      { get; private set; }

      public string Tooltip
      { get; private set; }

      public string PaletteIconPath
      { get; private set; }

      public double Weight
      { get; private set; }

      public string ErrorMessage
      { get; private set; }
   }
}
