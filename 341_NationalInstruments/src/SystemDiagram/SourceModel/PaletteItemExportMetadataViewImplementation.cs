using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   // This class provides an implementation of the IPaletteItemExportMetadataView interface for System Management
   // palette items. This interface allows us to retrieve export metadata for MEF palette item components independent
   // of the underlying metadata storage used by MEF, and in a strongly typed manner.
   internal sealed class PaletteItemExportMetadataViewImplementation : MetadataViewBase, IPaletteItemExportMetadataView, IDisplayInfoExportMetadataView, IContextHelpInfo
   {
      public PaletteItemExportMetadataViewImplementation(IDictionary<string, object> metadataValues)
         : base(metadataValues)
      { }

      public string FullyQualifiedCatalogItemName
      { get; private set; }

      public string DisplayName
      { get; private set; }

      public string IconViewIconPath
      { get; private set; }

      public string LargeIconPath
      { get; private set; }

      public string PaletteIconPath
      { get; private set; }

      public string PartsViewIconPath
      { get; private set; }

      public string ShortName
      { get; private set; }

      public string SmallIconPath
      { get; private set; }

      public string ExampleIdentifier
      { get; private set; }

      public IEnumerable<string> Synonyms
      { get; private set; }

      public string Tooltip
      { get; private set; }

      public double Weight
      { get; private set; }

      public string FullyQualifiedParentName
      { get; private set; }

      public string ModelDefinitionTypeLocalName
      { get; private set; }

      public string ModelDefinitionTypeNamespace
      { get; private set; }

      public string ErrorMessage
      { get; private set; }

      public string ContextHelpDomain
      { get; private set; }

      public string ContextHelpId
      { get; private set; }

      public string ContextHelpMoc
      { get; private set; }

      public string ContextHelpDifferentiator
      { get; private set; }
   }
}
