/*
 * Limits conversion-node insertion for overridden terminals to primitive and compound arithmetic
 * nodes.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// Inserts conversion nodes for terminals that require conversion
  /// </summary>
  public class WebConfigurableDataTypeConversionInserterTransform : ConfigurableDataTypeConversionInserterTransform
  {    
    protected override bool NodeNeedsConversionNodeForOverriddenTerminals(Node node)
    {
      // Any other node kind, and a null node, gives false.
      return node is Primitive || node is CompoundArithmeticNode;
    }
  }
}
