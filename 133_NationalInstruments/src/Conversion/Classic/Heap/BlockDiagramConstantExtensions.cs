/*
 * Helpers for finding a block diagram constant by its label text and reading its typed value.
 * FindConstant walks the diagram heap through BasicObjectHeapTraverser, and the OHExtension
 * overload starts that walk from its root cast to Diagram. GetConstantValue unwraps the
 * ClassicValue and falls back to default(T).
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.CodeDom;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Conversion.Classic.Heap
{
  public static class BlockDiagramConstantExtensions
  {
    public static BlockDiagramConstant? FindConstant(this Diagram diagram, string constantName)
    {
      BlockDiagramConstant? foundConstant = null;
      // Each match overwrites foundConstant, so if several constants share the label, the last one
      // visited is returned.
      BasicObjectHeapTraverser.Traverse(diagram, (obj) =>
      {
        BlockDiagramConstant? constant = obj as BlockDiagramConstant;

        if (constant != null && constant.DataDisplay.Label.Text.Value == constantName)
        {
          foundConstant = constant;
        }
      });
      return foundConstant;
    }

    public static BlockDiagramConstant? FindConstant(this OHExtension blockDiagram, string constantName)
    {
      return FindConstant((Diagram)blockDiagram.Root, constantName);
    }

    public static T GetConstantValue<T>(this BlockDiagramConstant blockDiagramConstant)
    {
      if(blockDiagramConstant != null)
      {
        object? value;
        if (blockDiagramConstant.ConstantValue.TryGetValue(out value))
        {
          return (T)value;
        }
      }

      // Returned when the constant is null or its value cannot be read; the cast above throws if
      // the stored value is not a T.
      return default;      
    }
  }
}
