using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
  /// <summary>
  /// Batch rule factory for TypeDefinition
  /// </summary>
  [ExportBatchRuleFactory(typeof(FunctionDefinition))]
  public sealed class TypeDefinitionBatchRuleFactory : BatchRuleFactory<TypeDefinitionBatchRule>
  {
  }
}
