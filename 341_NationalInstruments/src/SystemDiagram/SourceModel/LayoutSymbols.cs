/*
 * Exports the layout property symbols under the system diagram parsable namespace. The single
 * Bounds symbol holds an SMRect named "Process.Bounds". It is written with the SMRect serializer
 * and marked both non-semantic and non-persistent. Code that reads it after loading must therefore
 * expect layout to supply the value rather than the saved file.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

using SystemDiagramNamespaceSchema = NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramNamespaceSchema;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   [ExportSymbols(SystemDiagramNamespaceSchema.ParsableNamespaceName)]
   public sealed class LayoutSymbols : SymbolsExport
   {
      private static readonly XNamespace _xmlNamespace = SystemDiagramNamespaceSchema.XmlNamespace;

      public static readonly DynamicPropertySymbol<SMRect> Bounds = DynamicPropertySymbol.CreateBuilder<SMRect>("Process.Bounds", _xmlNamespace)
                                                                                         .WithSerializer(PropertySerializers.SMRectSerializer)
                                                                                         .AsNonSemantic()
                                                                                         .AsNonPersistent()
                                                                                         .ToSymbol();
   }
}
