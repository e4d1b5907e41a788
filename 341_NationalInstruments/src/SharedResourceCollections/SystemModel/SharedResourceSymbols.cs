/*
 * Exports dynamic property symbols in the shared resource collection namespace: an unsigned last
 * configured array size and a boolean use-initial-value-default flag.
 */
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
  [ExportSymbols(SharedResourceCollectionSystemModelNamespaceSchema.ParsableNamespaceName)]
  public sealed class SharedResourceSymbols : SymbolsExport
  {
    /// <summary>
    /// This must stay above the symbol fields, because static initializers run in text order and
    /// both symbols read it.
    /// </summary>
    private static readonly XNamespace XmlNamespace = SharedResourceCollectionSystemModelNamespaceSchema.XmlNamespace;
    public static readonly DynamicPropertySymbol<uint> LastConfiguredArraySize = DynamicPropertySymbol.CreateBuilder<uint>("Process.LastConfiguredArraySize", SharedResourceSymbols.XmlNamespace).ToSymbol();
    /// <summary>
    /// This symbol is given the boolean serializer explicitly, unlike the uint symbol above.
    /// </summary>
    public static readonly DynamicPropertySymbol<bool> UseInitialValueDefault = DynamicPropertySymbol.CreateBuilder<bool>("Process.UseInitialValueDefault", SharedResourceSymbols.XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

    public SharedResourceSymbols()
    {
    }
  }
}
