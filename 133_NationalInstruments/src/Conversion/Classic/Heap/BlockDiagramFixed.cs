/*
 * Converts a block diagram constant whose value is one of a fixed set of choices into a Literal
 * for the target diagram. The choices include infinities, pi variants, machine epsilon, physical
 * constants, special strings, not-a-refnum and not-a-path. CreateConstantAsync passes the
 * converted type to GetFixedLiteralFromClassicResourceAsync, which maps the stored choice to a
 * literal context and builds the literal through a merge script. For any choice the switch does
 * not map, it reads the owning BlockDiagramConstant's data instead and creates an ordinary literal
 * of the converted type.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Represents that this constant is fixed at one of the following choices.
  /// </summary>
  [ClassID(ClassID.BlockDiagramFixed)]
  public class BlockDiagramFixed : DataDisplay
  {
    /// <summary>
    /// Stored as an Int32 heap tag and read as the fixed-choice enum; it alone selects which
    /// literal is built below.
    /// </summary>
    [HeapTagName(HeapTagName.Constant)]
    [TagDataType(TagDataType.Int32)]
    public BlockDiagramFixedConstantType Constant { get; set; }

    /// <summary>
    /// Only the converted type from result is used here; constantContext is not consulted.
    /// </summary>
    internal async override Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
    {
      ValriTor constantType = result.ConvertedType;

      return await GetFixedLiteralFromClassicResourceAsync(this.Type, constantType, context);
    }

    private async Task<Literal> GetFixedLiteralFromClassicResourceAsync(BaseType baseType, ValriTor valriTor,
      BasicObjectConversionContext context)
    {
      // The owner must be a BlockDiagramConstant or this cast throws; the constant is used only by
      // the fallback path that reads its own data.
      BlockDiagramConstant blockDiagramConstant = (BlockDiagramConstant)this.Owner;

      CreateLiteralContext? createLiteralContext = null;
      // Each listed choice produces a CreateLiteralContext. Any other value leaves it null and
      // falls through to the generic literal path below.
      switch (this.Constant)
      {
        case BlockDiagramFixedConstantType.PositiveInfinity:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.PositiveInfinity);
          break;
        case BlockDiagramFixedConstantType.NegativeInfinity:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.NegativeInfinity);
          break;
        case BlockDiagramFixedConstantType.Pi:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.Pi);
          break;
        case BlockDiagramFixedConstantType.PiDividedByTwo:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.PiDividedByTwo);
          break;
        case BlockDiagramFixedConstantType.TwoTimesPi:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.TwoTimesPi);
          break;
        case BlockDiagramFixedConstantType.ReciprocalOfPi:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.ReciprocalOfPi);
          break;
        case BlockDiagramFixedConstantType.EulersNumber:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.e);
          break;
        case BlockDiagramFixedConstantType.DoubleMachineEpsilon:
        // All three epsilon precisions map to the same MachineEpsilon literal type, so the
        // precision is not carried by the literal constant type.
        case BlockDiagramFixedConstantType.ExtendedMachineEpsilon:
        case BlockDiagramFixedConstantType.SingleMachineEpsilon:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.MachineEpsilon);
          break;
        case BlockDiagramFixedConstantType.MolarGasConstant:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.MolarGas);
          break;
        case BlockDiagramFixedConstantType.ElementaryCharge:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.ElementaryCharge);
          break;
        // Strings
        case BlockDiagramFixedConstantType.EmptyString:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.EmptyString);
          break;
        case BlockDiagramFixedConstantType.CarriageReturn:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.CarriageReturn);
          break;
        case BlockDiagramFixedConstantType.LineFeed:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.LineFeed);
          break;
        case BlockDiagramFixedConstantType.EndOfLine:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.EndOfLine);
          break;
        case BlockDiagramFixedConstantType.AvogadroConstant:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.Avogadro);
          break;
        case BlockDiagramFixedConstantType.RydbergConstant:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.Rydberg);
          break;
        case BlockDiagramFixedConstantType.GravitationalConstant:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.Gravitational);
          break;
        case BlockDiagramFixedConstantType.PlancksConstant:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.Planck);
          break;
        case BlockDiagramFixedConstantType.Tab:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.Tab);
          break;
        case BlockDiagramFixedConstantType.SpeedOfLightInAVacuum:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.SpeedOfLight);
          break;
        case BlockDiagramFixedConstantType.NotARefnumConstant:
          createLiteralContext = new CreateLiteralContext(LiteralConstantType.NotARefnum);
          break;
        case BlockDiagramFixedConstantType.NotAPath:
          // Not-a-path uses the built-in literal overload with the Path type instead of a literal
          // constant type.
          createLiteralContext = new CreateLiteralContext(BuiltInLiteral.NotAPath, SolvaNia.Path, null);
          break;
      }

      Literal createdConstant;
      if (createLiteralContext != null)
      {
        // Set for every mapped choice before the merge script is built.
        createLiteralContext.ApplyFixedConstantFacade = true;

        // The merge script is built by the VirtualInstrument and then merged into its current
        // diagram to produce the Literal object.
        MergeScriptBuildResult buildResult = await context.VirtualInstrument.CreateLiteralMergeScriptAsync(createLiteralContext);
        createdConstant = buildResult.MergeInto<Literal>(context.VirtualInstrument.CurrentDiagram);

        // After merging, Delete is called on the literal that MergeInto placed in the current
        // diagram, and that same object is returned.
        createdConstant.Delete();
      }
      else
        createdConstant = await context.VirtualInstrument.CreateLiteralAsync(valriTor,
          await ClassicConversionHelpers.GetConstantDataAsync(blockDiagramConstant, baseType, valriTor, context));

      // Both paths return one Literal. The fallback creates it directly from valriTor and the data
      // that GetConstantDataAsync reads for the owning constant.
      return createdConstant;
    }
  }
}
