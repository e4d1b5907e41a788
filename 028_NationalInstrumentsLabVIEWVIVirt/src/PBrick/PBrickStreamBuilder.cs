/*
 * Turns a module's VI builders, with their clumps of instructions, globals, locals and mailbox
 * names, into one byte image. GenerateBytes first rewrites the builders: it merges duplicate
 * clumps, prepends global and mailbox setup to the first clump of the first VI, and adds array
 * local setup and cleanup to each VI's root clump. CalculateLocalOffests then assigns local
 * offsets and fills _viLocalByteCount, which WriteObjectHeaders reads, so it must run first. The
 * image is then written again and again: header, one object header per clump slot, then code. Each
 * pass stops only when no instruction's TargetAddress moved, since
 * _uncertainOfSomeInstructionSizes is raised by WriteCodeSection and WritelabelArgument.
 * NamedOpToOpCode chooses each opcode from static tables keyed by op name and by the operand's
 * TypeCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using NationalInstruments.SourceModel.DataTypes;
using Condition = NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick
{
   /// <summary>
   /// An instance holds one module and its mailbox list. GenerateBytes changes that module's
   /// builders in place: clump maps, instruction lists, label indices, local order and offsets. A
   /// second GenerateBytes call on the same instance throws in CalculateLocalOffests, because
   /// _viLocalByteCount.Add rejects a VI that is already present.
   /// </summary>
   [SuppressMessage( "Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", Justification = "this multidimensional array doesn't waste space" )]
   public class PBrickStreamBuilder
   {
      /// <summary>
      /// The virtualMachine object to build a PBrick stream for
      /// </summary>
      private ModuleBuilder _module;

      /// <summary>
      /// True while the size of some instructions is not yet known and another layout pass is required
      /// </summary>
      private bool _uncertainOfSomeInstructionSizes;

      /// <summary>
      /// The list of any mailbox names and their types used for the messaging system
      /// </summary>
      private List<System.Tuple<string, IDataType>> _mailboxNames;

      /// <summary>
      /// A mapping of ViBuilders to the number of bytes of data required
      /// </summary>
      private Dictionary<ViBuilder, int> _viLocalByteCount;

      #region Opcode Values Maps

      /// <summary>
      /// Opcodes that do not depend on operand width, keyed by op name alone. NamedOpToOpCode
      /// checks this table before any type dispatch, so a name found here wins for every
      /// instruction kind except direct-code instructions.
      /// </summary>
      private static Dictionary<string, PBrickOpCode> _opCodeMisc = new Dictionary<string, PBrickOpCode>();

      /// <summary>
      /// The 8-bit integer family, keyed by op name. Through _mapMap it is also used for Boolean,
      /// Byte and SByte operands.
      /// </summary>
      private static Dictionary<string, PBrickOpCode> _opCodeMap8 = new Dictionary<string, PBrickOpCode>();

      /// <summary>
      /// The 16-bit integer family, keyed by op name. Through _mapMap it is used for Int16 and
      /// UInt16 operands.
      /// </summary>
      private static Dictionary<string, PBrickOpCode> _opCodeMap16 = new Dictionary<string, PBrickOpCode>();

      /// <summary>
      /// The 32-bit integer family, keyed by op name. Through _mapMap it is used for Int32 and
      /// UInt32 operands.
      /// </summary>
      private static Dictionary<string, PBrickOpCode> _opCodeMap32 = new Dictionary<string, PBrickOpCode>();

      /// <summary>
      /// The floating-point family, keyed by op name. Through _mapMap it is used for both Single
      /// and Double operands.
      /// </summary>
      private static Dictionary<string, PBrickOpCode> _opCodeMapF = new Dictionary<string, PBrickOpCode>();

      /// <summary>
      /// Chooses one of the typed maps from an operand's TypeCode. A TypeCode that is not
      /// registered, such as String, makes the lookup in NamedOpToOpCode throw
      /// KeyNotFoundException.
      /// </summary>
      private static Dictionary<TypeCode, Dictionary<string, PBrickOpCode>> _mapMap = new Dictionary<TypeCode, Dictionary<string, PBrickOpCode>>();

      /// <summary>
      /// Gives the text that is appended to or used as an op-name key. For example,
      /// "CompareAndJump" plus the name for LessThan gives the key "CompareAndJumpLessThan".
      /// </summary>
      private static Dictionary<Condition, string> _conditionCodeNameMap = new Dictionary<Condition, string>();

      /// <summary>
      /// The opcode map when moving data.  Indexed by source type and destination type
      /// (8, 16, 32 bit integer and float).
      /// </summary>
      [SuppressMessage( "Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", Justification = "this multidimensional array doesn't waste space" )]
      private static PBrickOpCode[,] _opCodeMapMoves = new PBrickOpCode[4, 4];

      /// <summary>
      /// Instructions that remain a known size no matter what the opcode encoding is
      /// </summary>
      private static List<PBrickOpCode> _specialSizedInstructions = new List<PBrickOpCode>();

      #endregion

      /// <summary>
      /// Maps a type code to a move instruction type because TypeCodes are easier data to work with than DataTypes
      /// </summary>
      private static readonly Dictionary<TypeCode, MoveInstructionTypes> _clsTypeToMoveInstructionType =
         new Dictionary<TypeCode, MoveInstructionTypes>()
          {
            { TypeCode.Single, MoveInstructionTypes.Float},
            { TypeCode.Double, MoveInstructionTypes.Float},
            { TypeCode.SByte, MoveInstructionTypes.Eight},
            { TypeCode.Byte, MoveInstructionTypes.Eight},
            { TypeCode.Boolean, MoveInstructionTypes.Eight},
            { TypeCode.Int16, MoveInstructionTypes.Sixteen},
            { TypeCode.UInt16, MoveInstructionTypes.Sixteen},
            { TypeCode.Int32, MoveInstructionTypes.ThirtyTwo},
            { TypeCode.UInt32, MoveInstructionTypes.ThirtyTwo},
            { TypeCode.String, MoveInstructionTypes.Sixteen},
          };

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="model">The ModuleBuilder to build a PBrick stream for</param>
      /// <param name="mailboxNames">The mailbox names and their types used for the messaging system</param>
      public PBrickStreamBuilder( NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ModuleBuilder model, List<Tuple<string, IDataType>> mailboxNames )
      {
         // Keeps the references it is given. Only GenerateBytes reads the mailbox list. It emits
         // one mailbox-open instruction per entry, so the list order decides each mailbox's index.
         _module = model;
         _mailboxNames = mailboxNames;
         // Starts empty. CalculateLocalOffests adds one entry per VI, and WriteObjectHeaders reads
         // those entries.
         _viLocalByteCount = new Dictionary<ViBuilder, int>();
      }

      /// <summary>
      /// Maps opcodes as defined by the PBrick and stores them in code for easy access
      /// </summary>
      [SuppressMessage( "Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", Justification = "thismultidimensionalarraydoesn'twastespace" )]
      [SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO" )]
      static PBrickStreamBuilder()
      {
         #region Opcode Map

         // Each typed map gets the same key. NamedOpToOpCode picks the map from the operand's
         // width and then looks up the op name in it. If an op is missing from the chosen map, the
         // lookup throws KeyNotFoundException.
         _opCodeMap8.Add( "Add", PBrickOpCode.opADD8 );
         _opCodeMap16.Add( "Add", PBrickOpCode.opADD16 );
         _opCodeMap32.Add( "Add", PBrickOpCode.opADD32 );
         _opCodeMapF.Add( "Add", PBrickOpCode.opADDF );

         _opCodeMap8.Add( "Multiply", PBrickOpCode.opMUL8 );
         _opCodeMap16.Add( "Multiply", PBrickOpCode.opMUL16 );
         _opCodeMap32.Add( "Multiply", PBrickOpCode.opMUL32 );
         _opCodeMapF.Add( "Multiply", PBrickOpCode.opMULF );

         _opCodeMap8.Add( "Subtract", PBrickOpCode.opSUB8 );
         _opCodeMap16.Add( "Subtract", PBrickOpCode.opSUB16 );
         _opCodeMap32.Add( "Subtract", PBrickOpCode.opSUB32 );
         _opCodeMapF.Add( "Subtract", PBrickOpCode.opSUBF );

         _opCodeMap8.Add( "Divide", PBrickOpCode.opDIV8 );
         _opCodeMap16.Add( "Divide", PBrickOpCode.opDIV16 );
         _opCodeMap32.Add( "Divide", PBrickOpCode.opDIV32 );
         _opCodeMapF.Add( "Divide", PBrickOpCode.opDIVF );

         _opCodeMap8.Add( "Modulo", PBrickOpCode.opMathMod8 );
         _opCodeMap16.Add( "Modulo", PBrickOpCode.opMathMod16 );
         _opCodeMap32.Add( "Modulo", PBrickOpCode.opMathMod32 );
         _opCodeMapF.Add( "Modulo", PBrickOpCode.opMathModulo );
         // These keys exist only in the float map, so they resolve only when the operand is Single
         // or Double.
         _opCodeMapF.Add( "AbsoluteValue", PBrickOpCode.opMathAbsoluteValue );
         _opCodeMapF.Add( "Sqrt", PBrickOpCode.opMathSquareRoot );
         _opCodeMapF.Add( "Exponent", PBrickOpCode.opMathPower );
         _opCodeMapF.Add( "Round", PBrickOpCode.opMathRound );
         _opCodeMapF.Add( "RoundDown", PBrickOpCode.opMathFloor );
         _opCodeMapF.Add( "RoundUp", PBrickOpCode.opMathCeiling );

         // The bitwise ops have no float entry. For example, "Or" on a Single operand throws at
         // the final lookup in NamedOpToOpCode.
         _opCodeMap8.Add( "Or", PBrickOpCode.opOR8 );
         _opCodeMap16.Add( "Or", PBrickOpCode.opOR16 );
         _opCodeMap32.Add( "Or", PBrickOpCode.opOR32 );
         
         _opCodeMap8.Add( "Xor", PBrickOpCode.opXOR8 );
         _opCodeMap16.Add( "Xor", PBrickOpCode.opXOR16 );
         _opCodeMap32.Add( "Xor", PBrickOpCode.opXOR32 );
         
         _opCodeMap8.Add( "And", PBrickOpCode.opAND8 );
         _opCodeMap16.Add( "And", PBrickOpCode.opAND16 );
         _opCodeMap32.Add( "And", PBrickOpCode.opAND32 );

         // For a ConditionalBranchInstruction named TestAndJump, NamedOpToOpCode chooses between
         // opJRTRUE and opJRFALSE without reading these entries.
         _opCodeMap8.Add( "TestAndJump", PBrickOpCode.opJRTRUE );
         _opCodeMap32.Add( "TestAndJump", PBrickOpCode.opJRTRUE );

         // The brick has one jump op code per condition: the key is the op name and the condition's name.
         _opCodeMap8.Add( "CompareAndJumpEqualTo", PBrickOpCode.opJREQ8 );
         _opCodeMap16.Add( "CompareAndJumpEqualTo", PBrickOpCode.opJREQ16 );
         _opCodeMap32.Add( "CompareAndJumpEqualTo", PBrickOpCode.opJREQ32 );
         _opCodeMapF.Add( "CompareAndJumpEqualTo", PBrickOpCode.opJREQF );
         _opCodeMap8.Add( "CompareAndJumpNotEqualTo", PBrickOpCode.opJRNEQ8 );
         _opCodeMap16.Add( "CompareAndJumpNotEqualTo", PBrickOpCode.opJRNEQ16 );
         _opCodeMap32.Add( "CompareAndJumpNotEqualTo", PBrickOpCode.opJRNEQ32 );
         _opCodeMapF.Add( "CompareAndJumpNotEqualTo", PBrickOpCode.opJRNEQF );
         _opCodeMap8.Add( "CompareAndJumpGreaterThan", PBrickOpCode.opJRGT8 );
         _opCodeMap16.Add( "CompareAndJumpGreaterThan", PBrickOpCode.opJRGT16 );
         _opCodeMap32.Add( "CompareAndJumpGreaterThan", PBrickOpCode.opJRGT32 );
         _opCodeMapF.Add( "CompareAndJumpGreaterThan", PBrickOpCode.opJRGTF );
         _opCodeMap8.Add( "CompareAndJumpGreaterThanOrEqualTo", PBrickOpCode.opJRGTEQ8 );
         _opCodeMap16.Add( "CompareAndJumpGreaterThanOrEqualTo", PBrickOpCode.opJRGTEQ16 );
         _opCodeMap32.Add( "CompareAndJumpGreaterThanOrEqualTo", PBrickOpCode.opJRGTEQ32 );
         _opCodeMapF.Add( "CompareAndJumpGreaterThanOrEqualTo", PBrickOpCode.opJRGTEQF );
         _opCodeMap8.Add( "CompareAndJumpLessThan", PBrickOpCode.opJRLT8 );
         _opCodeMap16.Add( "CompareAndJumpLessThan", PBrickOpCode.opJRLT16 );
         _opCodeMap32.Add( "CompareAndJumpLessThan", PBrickOpCode.opJRLT32 );
         _opCodeMapF.Add( "CompareAndJumpLessThan", PBrickOpCode.opJRLTF );
         _opCodeMap8.Add( "CompareAndJumpLessThanOrEqualTo", PBrickOpCode.opJRLTEQ8 );
         _opCodeMap16.Add( "CompareAndJumpLessThanOrEqualTo", PBrickOpCode.opJRLTEQ16 );
         _opCodeMap32.Add( "CompareAndJumpLessThanOrEqualTo", PBrickOpCode.opJRLTEQ32 );
         _opCodeMapF.Add( "CompareAndJumpLessThanOrEqualTo", PBrickOpCode.opJRLTEQF );

         // These keys are exactly the strings in _conditionCodeNameMap. A CompareInstruction is
         // therefore looked up by its condition's name alone, with no op-name prefix.
         _opCodeMap8.Add( "EqualTo", PBrickOpCode.opCPEQ8 );
         _opCodeMap16.Add( "EqualTo", PBrickOpCode.opCPEQ16 );
         _opCodeMap32.Add( "EqualTo", PBrickOpCode.opCPEQ32 );
         _opCodeMapF.Add( "EqualTo", PBrickOpCode.opCPEQF );

         _opCodeMap8.Add( "GreaterThan", PBrickOpCode.opCPGT8 );
         _opCodeMap16.Add( "GreaterThan", PBrickOpCode.opCPGT16 );
         _opCodeMap32.Add( "GreaterThan", PBrickOpCode.opCPGT32 );
         _opCodeMapF.Add( "GreaterThan", PBrickOpCode.opCPGTF );

         _opCodeMap8.Add( "GreaterThanOrEqualTo", PBrickOpCode.opCPGTEQ8 );
         _opCodeMap16.Add( "GreaterThanOrEqualTo", PBrickOpCode.opCPGTEQ16 );
         _opCodeMap32.Add( "GreaterThanOrEqualTo", PBrickOpCode.opCPGTEQ32 );
         _opCodeMapF.Add( "GreaterThanOrEqualTo", PBrickOpCode.opCPGTEQF );

         _opCodeMap8.Add( "LessThan", PBrickOpCode.opCPLT8 );
         _opCodeMap16.Add( "LessThan", PBrickOpCode.opCPLT16 );
         _opCodeMap32.Add( "LessThan", PBrickOpCode.opCPLT32 );
         _opCodeMapF.Add( "LessThan", PBrickOpCode.opCPLTF );

         _opCodeMap8.Add( "LessThanOrEqualTo", PBrickOpCode.opCPLTEQ8 );
         _opCodeMap16.Add( "LessThanOrEqualTo", PBrickOpCode.opCPLTEQ16 );
         _opCodeMap32.Add( "LessThanOrEqualTo", PBrickOpCode.opCPLTEQ32 );
         _opCodeMapF.Add( "LessThanOrEqualTo", PBrickOpCode.opCPLTEQF );

         _opCodeMap8.Add( "NotEqualTo", PBrickOpCode.opCPNEQ8 );
         _opCodeMap16.Add( "NotEqualTo", PBrickOpCode.opCPNEQ16 );
         _opCodeMap32.Add( "NotEqualTo", PBrickOpCode.opCPNEQ32 );
         _opCodeMapF.Add( "NotEqualTo", PBrickOpCode.opCPNEQF );

         // Every misc entry is resolved before any type dispatch, whatever the operand types are.
         _opCodeMisc.Add( "CodeEnd", PBrickOpCode.opOBJECTEND );
         _opCodeMisc.Add( "Return", PBrickOpCode.opRETURN );
         _opCodeMisc.Add( "Call", PBrickOpCode.opCALL );
         _opCodeMisc.Add( "Jump", PBrickOpCode.opJR );
         _opCodeMisc.Add( "PbrInputRead", PBrickOpCode.opINPUTREAD );
         _opCodeMisc.Add( "PbrUIWrite", PBrickOpCode.opUIWRITE );
         _opCodeMisc.Add( "PbrUIFlush", PBrickOpCode.opUIFLUSH );
         _opCodeMisc.Add( "PbrOutput_Power", PBrickOpCode.opOUTPUTPOWER );
         _opCodeMisc.Add( "PbrTimerWait", PBrickOpCode.opTIMERWAIT );
         _opCodeMisc.Add( "PbrTimerReady", PBrickOpCode.opTIMERREADY );
         _opCodeMisc.Add( "Sine", PBrickOpCode.opMathSin );
         _opCodeMisc.Add( "Cosine", PBrickOpCode.opMathCos );
         _opCodeMisc.Add( "Tangent", PBrickOpCode.opMathTan );
         _opCodeMisc.Add( "InverseSine", PBrickOpCode.opMathASin );
         _opCodeMisc.Add( "InverseCosine", PBrickOpCode.opMathACos );
         _opCodeMisc.Add( "InverseTangent", PBrickOpCode.opMathATan );
         _opCodeMisc.Add( "Ln", PBrickOpCode.opMathLn );
         _opCodeMisc.Add( "Log", PBrickOpCode.opMathLog );
         _opCodeMisc.Add( "StringConcatenate", PBrickOpCode.opStringConcat );
         _opCodeMisc.Add( "ToString", PBrickOpCode.opStringValueToString );

         // The array operations are also width-independent. The element type matters only to the
         // create and init sub-commands that GenerateBytes picks.
         _opCodeMisc.Add( "ArrayInsertElement", PBrickOpCode.opARRAYWRITE );
         _opCodeMisc.Add( "ArrayBuild", PBrickOpCode.opArrayAppend );
         _opCodeMisc.Add( "ArrayIndex", PBrickOpCode.opARRAYREAD );
         _opCodeMisc.Add( "ArraySize", PBrickOpCode.opArraySize );

         _opCodeMisc.Add( "ObjectTrigger", PBrickOpCode.opOBJECTTRIG );
         _opCodeMisc.Add( "ObjectWait", PBrickOpCode.opOBJECTWAIT );
         #endregion

         #region type code maps

         // Boolean, Byte and SByte share the 8-bit map. Double shares the float map, although
         // GenerateBytes rejects Double globals and CalculateLocalOffests asserts there are no
         // Double locals.
         _mapMap.Add( TypeCode.Boolean, _opCodeMap8 );
         _mapMap.Add( TypeCode.Byte, _opCodeMap8 );
         _mapMap.Add( TypeCode.SByte, _opCodeMap8 );
         _mapMap.Add( TypeCode.UInt16, _opCodeMap16 );
         _mapMap.Add( TypeCode.Int16, _opCodeMap16 );
         _mapMap.Add( TypeCode.UInt32, _opCodeMap32 );
         _mapMap.Add( TypeCode.Int32, _opCodeMap32 );
         _mapMap.Add( TypeCode.Single, _opCodeMapF );
         _mapMap.Add( TypeCode.Double, _opCodeMapF );

         #endregion

         #region Condition Code Name Map
         // These strings match the suffixes of the CompareAndJump keys and the plain compare keys.
         // A condition code that is not listed here makes NamedOpToOpCode throw
         // KeyNotFoundException.
         _conditionCodeNameMap.Add( Condition.EqualTo, "EqualTo" );
         _conditionCodeNameMap.Add( Condition.GreaterThan, "GreaterThan" );
         _conditionCodeNameMap.Add( Condition.GreaterThanOrEqualTo, "GreaterThanOrEqualTo" );
         _conditionCodeNameMap.Add( Condition.LessThan, "LessThan" );
         _conditionCodeNameMap.Add( Condition.LessThanOrEqualTo, "LessThanOrEqualTo" );
         _conditionCodeNameMap.Add( Condition.NotEqualTo, "NotEqualTo" );
         #endregion

         #region MoveOpCodeMap

         // The row is the source width and the column is the destination width, both in
         // MoveInstructionTypes order (Eight=0, Sixteen=1, ThirtyTwo=2, Float=3). For example, an
         // Int16 source moved into a Single destination reads [1,3], which is opMOVE16F.
         _opCodeMapMoves[0, 0] = PBrickOpCode.opMOVE88;
         _opCodeMapMoves[0, 1] = PBrickOpCode.opMOVE816;
         _opCodeMapMoves[0, 2] = PBrickOpCode.opMOVE832;
         _opCodeMapMoves[0, 3] = PBrickOpCode.opMOVE8F;

         _opCodeMapMoves[1, 0] = PBrickOpCode.opMOVE168;
         _opCodeMapMoves[1, 1] = PBrickOpCode.opMOVE1616;
         _opCodeMapMoves[1, 2] = PBrickOpCode.opMOVE1632;
         _opCodeMapMoves[1, 3] = PBrickOpCode.opMOVE16F;

         _opCodeMapMoves[2, 0] = PBrickOpCode.opMOVE328;
         _opCodeMapMoves[2, 1] = PBrickOpCode.opMOVE3216;
         _opCodeMapMoves[2, 2] = PBrickOpCode.opMOVE3232;
         _opCodeMapMoves[2, 3] = PBrickOpCode.opMOVE32F;

         _opCodeMapMoves[3, 0] = PBrickOpCode.opMOVEF8;
         _opCodeMapMoves[3, 1] = PBrickOpCode.opMOVEF16;
         _opCodeMapMoves[3, 2] = PBrickOpCode.opMOVEF32;
         _opCodeMapMoves[3, 3] = PBrickOpCode.opMOVEFF;

         #endregion

         #region Special sized instructions (they remain a known size no matter what the opcode encoding is)
         _specialSizedInstructions.Add( PBrickOpCode.opOBJECTEND );
         _specialSizedInstructions.Add( PBrickOpCode.opRETURN );
         #endregion
      }

      /// <summary>
      /// Maps an instruction to a PBrick opcode
      /// </summary>
      /// <param name="instruction">The instruction to map</param>
      /// <returns>The PBrick OpCode</returns>
      [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO" )]
      public PBrickOpCode NamedOpToOpCode( Instruction instruction )
      {
         // A direct-code instruction already carries its opcode, so no table is consulted.
         if( instruction is PBRDirectCodeInstruction )
         {
            return ( instruction as PBRDirectCodeInstruction ).OpCode;
         }

         PBrickOpCode opCode;

         #region Misc opcodes
         // A name found in the misc table returns here, even for branch, compare or move
         // instructions that carry that name.
         if( _opCodeMisc.TryGetValue( instruction.OpName, out opCode ) )
         {
            return opCode;
         }
         #endregion // Misc opcodes

         DataBuilder operand;
         string opName;

         #region Conditional Branches
         // For a conditional branch, the width comes from the first compare operand.
         if( instruction is ConditionalBranchInstruction )
         {
            var branch = instruction as ConditionalBranchInstruction;
            opName = instruction.OpName;
            operand = branch.CompareOperand1;
            // TestAndJump tests a single operand. NotEqualTo becomes jump-if-true and every other
            // condition becomes jump-if-false. For example, TestAndJump with EqualTo gives
            // opJRFALSE.
            if( opName == "TestAndJump" )
            {
               if( branch.ConditionCode == Condition.NotEqualTo )
               {
                  return PBrickOpCode.opJRTRUE;
               }
               else
               {
                  return PBrickOpCode.opJRFALSE;
               }
            }

            // The op name and the condition name are joined into the key. For example,
            // "CompareAndJump" with LessThan and an Int16 operand gives
            // _opCodeMap16["CompareAndJumpLessThan"], which is opJRLT16.
            opName += _conditionCodeNameMap[ branch.ConditionCode ];
         }
         #endregion
         #region Compare instructions
         else if( instruction is CompareInstruction )
         {
            var compareInstruction = instruction as CompareInstruction;
            // The key is the condition name alone. Unlike branches, the width comes from Operand2.
            opName = _conditionCodeNameMap[ compareInstruction.ConditionCode ];
            operand = compareInstruction.Operand2;
         }
         #endregion
         #region Move Instructions
         else if( instruction.OpName == "Move" )
         {
            // For a move, args[0] is the destination and args[1] is the source. This order matches
            // the row and column layout of _opCodeMapMoves.
            object[] args = instruction.GetArgs();
            // An array destination always becomes opArrayCopy, whatever its element type.
            if( ( args[ 0 ] as DataBuilder ).IsArray )
            {
               return PBrickOpCode.opArrayCopy;
            }
            var firstArgCls = ( args [ 1 ] as DataBuilder ).BuilderType.TypeCode;

            // Both TypeCodes must appear in _clsTypeToMoveInstructionType, or the lookup throws
            // KeyNotFoundException. String counts as a 16-bit move.
            MoveInstructionTypes firstArgType = _clsTypeToMoveInstructionType [ firstArgCls ];
            var secondArgCls = ( args[ 0 ] as DataBuilder ).BuilderType.TypeCode;
            MoveInstructionTypes secondArgType = _clsTypeToMoveInstructionType[ secondArgCls ];
            return _opCodeMapMoves[ ( int )firstArgType, ( int )secondArgType ];
         }
         #endregion
         else
         {
            opName = instruction.OpName;
            // A generic op takes its width from the first argument. The assert then requires the
            // second argument to have the same builder type, so mixed-type operations are
            // rejected, and at least two arguments are needed.
            operand = instruction.GetArgs()[ 0 ] as DataBuilder;
            LogicException.Assert( operand.BuilderType == ( instruction.GetArgs()[ 1 ] as DataBuilder ).BuilderType,
               "No Polymorphism for you!" );
         }

         IDataType dataType = operand.BuilderType;
      
         // This throws KeyNotFoundException for TypeCodes that are not in _mapMap, such as String.
         var opNameMap = _mapMap[dataType.TypeCode];

         // This also throws if the op name has no entry for that width, for example "Sqrt" on an
         // Int32 operand.
         opCode = opNameMap[opName];

         return opCode;
      }

      /// <summary>
      /// Generates the complete PBrick byte stream for the module
      /// </summary>
      /// <returns>The bytes of the PBrick image</returns>
      [SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO" )]
      public byte[] GenerateBytes()
      {  
         #region Adjust the ViBuilders (add/remove prolog and epilog and whatever else needs to be done)
         // Counts object-header slots: one per clump after merging, plus each reentrant VI's extra
         // headers. The count goes into the image header and must match the number of headers
         // WriteObjectHeaders writes.
         int totalClumps = 0;

         // set all instructions to not know their size
         _uncertainOfSomeInstructionSizes = true;
         
         // start gathers global setup instructions and end gathers mailbox opens. The mailbox
         // opens are appended after start, so they run after every global has been created.
         var start = new List<Instruction>();
         var end = new List<Instruction>();
         foreach( ViBuilder vi in _module.ViBuilders.Values )
         {
            // Merges map entries whose clump values compare equal and keeps the first key of each
            // group in enumeration order. Each clump then gets one header and its code is written
            // only once.
            var clumps = vi.Clumps.GroupBy( pair => pair.Value ).Select( group => group.First() ).ToDictionary( pair => pair.Key, pair => pair.Value );
            // Replaces the VI's map, so every later step sees the merged clumps.
            vi.Clumps = clumps;
            if( vi.IsReentrant )
            {
               // A reentrant VI reserves extra header slots for its root clump. WriteObjectHeaders
               // writes that many additional copies of the root header.
               totalClumps += vi.ReentrantCallerAdditionalHeaderCount;
            }

            totalClumps += vi.Clumps.Count;
         }
         #endregion

         #region Prolog and epilog writing
         #region Create the start of the complete file

         List<object> argList;

         PBRDirectCodeInstruction stringInstruction;
         #endregion
         #region Create the end of the complete file
         // Mailbox indices start at 0 and follow list order. Each index is passed as a byte
         // constant, so an index above 255 cannot be represented.
         int mailboxIndex = 0;
         foreach( var mailbox in _mailboxNames )
         {
            argList = new List<object>();

            var mailboxIndexArg = _module.DefineConstant( BuiltinDataType.Byte, mailboxIndex );
            argList.Add( mailboxIndexArg );

            var mailboxStringArg = _module.DefineGlobal( BuiltinDataType.String, mailbox.Item1 );
            argList.Add( mailboxStringArg );

            // The type byte defaults to 0, is 3 for Single and is 4 for String. For example, the
            // list [("a", String), ("b", Single)] gives index 0 with type 4, then index 1 with
            // type 3.
            int typeCode = 0;
            if( mailbox.Item2 == BuiltinDataType.Single )
            {
               typeCode = 3;
            }
            else if( mailbox.Item2 == BuiltinDataType.String )
            {
               typeCode = 4;
            }

            var mailboxTypeArg = _module.DefineConstant( BuiltinDataType.Byte, typeCode );
            argList.Add( mailboxTypeArg );

            var userDefinedArg = _module.DefineConstant( BuiltinDataType.Byte, 1 );
            argList.Add( userDefinedArg );

            var displayAccessArg = _module.DefineConstant( BuiltinDataType.Byte, 1 );
            argList.Add( displayAccessArg );

            var mboxCreateInstruction = new PBRDirectCodeInstruction( PBrickOpCode.opMailboxOpen, argList );

            // The mailbox opens go into end, which is appended after all global setup in start.
            end.Add( mboxCreateInstruction );

            mailboxIndex++;
         }
         #endregion

         PBRDirectCodeInstruction arrArg;
         ArrayCommand cmd;
         // define all globals
         int bytesUsed = 0;       
         // Globals are sorted before offsets are assigned, so the comparer's order decides every
         // global offset.
         _module.Globals.Sort( DataBuilderExtensions.PBRDataBuilderComparer() );
         foreach( DataBuilder globalArg in _module.Globals )
         {
            // Mutex globals get no offset and use no RAM.
            if( globalArg.BuilderType.CompiledType == typeof( RXEMutex ) )
            {
               continue;
            }

            // A single Double global stops the whole generation.
            if( globalArg.BuilderType.TypeCode == TypeCode.Double )
            {
               throw new NotSupportedException( "PBrick does not support 64 bit floating point numbers." );
            }

            // A global with no value is placed at the running offset. Its size is asked for at
            // that offset, and the offset then advances by that size.
            if( globalArg.Value == null )
            {
               globalArg.SetTargetOffset( bytesUsed );
               bytesUsed = bytesUsed + globalArg.GetPBRStaticSizeInRam( bytesUsed );
            }

            // A String global takes a 2-byte slot at the running offset. It is then created at run
            // time by the prologue instructions added below.
            if( globalArg.BuilderType.Equals( BuiltinDataType.String ) )
            {
               globalArg.SetTargetOffset( bytesUsed );
               bytesUsed = bytesUsed + 2;

               // create the string
               argList = new List<object>();

               // The creation length is 1 when there is no value, otherwise the string's length.
               // For example, "abc" is created with length 3.
               var stringLength = 1;
               if( globalArg.Value != null )
               {
                  stringLength = ( globalArg.Value as string ).Length;
               }

               // The leading byte 1 is the same create sub-command that string locals use further
               // down.
               argList.Add( ( byte )1 );
               argList.Add( stringLength );
               argList.Add( globalArg );

               stringInstruction = new PBRDirectCodeInstruction( PBrickOpCode.opARRAY, argList );

               start.Add( stringInstruction );


               // The opSTRING that stores the text is added after the opARRAY that creates the
               // string, so the string exists before it is written.
               if( globalArg.Value != null )
               {
                  // set it to a value
                  argList = new List<object>();

                  argList.Add( ( byte )5 );
                  argList.Add( globalArg.Value );
                  argList.Add( globalArg );

                  stringInstruction = new PBRDirectCodeInstruction( PBrickOpCode.opSTRING, argList );

                  start.Add( stringInstruction );
               }
            }
            else if( globalArg.IsArray )
            {
               // An array global also takes a 2-byte slot at the running offset.
               globalArg.SetTargetOffset( bytesUsed );
               bytesUsed = bytesUsed + 2;

               argList = new List<object>();

               // The create sub-command depends on the element type. Array types that are not
               // supported throw NotImplementedException.
               cmd = ArrayCreateCommandFromType( globalArg.BuilderType );

               argList.Add( ( byte )cmd );

               var arg = globalArg.Value as Array;
               // An array with no value is created with length 0 and gets no init instruction.
               if( arg == null )
               {
                  argList.Add( 0 );

                  argList.Add( globalArg );

                  arrArg = new PBRDirectCodeInstruction( PBrickOpCode.opARRAY, argList );

                  start.Add( arrArg );
               }
               else
               {
                  // Creates the array with its length and then fills it. The init instruction
                  // carries the global, start index 0, the count, and the raw data, which
                  // WriteArgument writes element by element. For example, an int array {4,5,6}
                  // gives Create32 with length 3, then Init32 with 0, 3 and three integers.
                  argList.Add( ( globalArg.Value as Array ).Length );

                  argList.Add( globalArg );

                  arrArg = new PBRDirectCodeInstruction( PBrickOpCode.opARRAY, argList );

                  start.Add( arrArg );

                  argList = new List<object>();

                  cmd = ArrayInitCommandFromType( globalArg.BuilderType );

                  argList.Add( ( byte )cmd );

                  argList.Add( globalArg );
                  argList.Add( 0 );

                  argList.Add( ( globalArg.Value as Array ).Length );
                  // the actual data array
                  argList.Add( globalArg.Value );

                  arrArg = new PBRDirectCodeInstruction( PBrickOpCode.opARRAY, argList );

                  start.Add( arrArg );
               }
            }
            else
            {
               // A scalar with a value must be a constant; any other kind throws. Its offset
               // becomes -1 because WriteDataBuilderArgument writes constants inline as their
               // value.
               if( globalArg.Value != null )
               {
                  if( globalArg.StorageClass != StorageClass.Constant && globalArg.BuilderType.CompiledType != typeof( RXEMutex ) )
                  {
                     throw new InvalidStateException( "Invalid PBR global" );
                  }

                  globalArg.SetTargetOffset( -1 );
               }
            }
         }
         
         // The mailbox opens go after the global setup.
         start = start.Concat( end ).ToList();
         
         // The module prologue is attached to the first clump of the first VI, in dictionary
         // enumeration order.
         var main = _module.ViBuilders.Values.First().Clumps.Values.First().CodeGenerator;
         
         // Labels store instruction indices, so each one is shifted by the prologue length to keep
         // it aimed at the same instruction. For example, index 4 with a 3-instruction prologue
         // becomes 7.
         foreach( Label label in main.Labels )
         {
            label.TargetInstructionIndex += start.Count;
         }

         main.Instructions = start.Concat( main.Instructions ).ToList();

         #region Add Locals for each vi space
         foreach( ViBuilder vi in this._module.ViBuilders.Values )
         {
            // Each VI gets its own prologue (start) and epilogue (end).
            start = new List<Instruction>();
            end = new List<Instruction>();

            // Only locals that are not parameters are set up here; parameter storage comes from
            // the caller.
            foreach( var localArg in vi.GetNonParameterLocals() )
            {
               #region Declare array locals
               if( localArg.IsArray )
               {                  
                  argList = new List<object>();
                  // String locals use create sub-command 1, like string globals. Other arrays use
                  // their element type's sub-command. Every array local is created with length 1.
                  if( localArg.BuilderType.Equals( BuiltinDataType.String ) )
                  {
                     argList.Add( ( byte )1 );
                  }
                  else
                  {
                     cmd = this.ArrayCreateCommandFromType(localArg.BuilderType);
                     
                     argList.Add((byte)cmd); 
                  }
                  argList.Add( 1 );
                  argList.Add( localArg );

                  arrArg = new PBRDirectCodeInstruction( PBrickOpCode.opARRAY, argList );

                  start.Add( arrArg );

                  // A matching opArrayDelete is queued for the epilogue, so each array created
                  // here is freed.
                  argList = new List<object>();
                  argList.Add( localArg );

                  arrArg = new PBRDirectCodeInstruction( PBrickOpCode.opArrayDelete, argList );
                  // add to the cleanup
                  end.Add( arrArg );
               }
               #endregion
            }

            // Shifts the root clump's labels by this VI's prologue length, as was done for the
            // module prologue.
            foreach( Label clumpLabel in vi.RootClump.CodeGenerator.Labels )
            {
               clumpLabel.TargetInstructionIndex += start.Count;
            }

               vi.RootClump.CodeGenerator.Instructions = start.Concat( vi.RootClump.CodeGenerator.Instructions ).ToList();
               // 'start' contains the prologue for the local list setup and setting up strings when needed.
               // 'end' contains the EPILOGUE for the vi, cleaning up local pointers/references etc.
               var sequence = vi.RootClump.CodeGenerator.Instructions;
               // The epilogue is inserted before the root clump's last instruction, so that
               // instruction stays last. If the sequence were empty, the index would be -1 and
               // InsertRange would throw ArgumentOutOfRangeException.
               int index = sequence.Count - 1;
               sequence.InsertRange( index, end );
         }
         
         // Must run after the prologues are in place and before the write loop, because
         // WriteObjectHeaders reads the byte counts this fills.
         this.CalculateLocalOffests();
         #endregion
         #endregion
         // The first pass sees position 0 in this empty stream, which forces a second pass.
         MemoryStream memStream = new MemoryStream();
         BinaryWriter stream = new BinaryWriter( memStream );
         int totalCodeSize = 0;
         // Each pass rewrites the whole image using the addresses from the previous pass. The flag
         // is raised when an instruction's address moved or a label target was not yet placed. The
         // loop ends after a pass that changes nothing.
         while( _uncertainOfSomeInstructionSizes )
         {
            _uncertainOfSomeInstructionSizes = false;

            // The file size written in the header is the previous pass's total length. It is 0 on
            // the first pass, which forces another pass. The size field has a fixed width, so a
            // stable pass keeps the same length and the size matches.
            totalCodeSize = ( int )stream.BaseStream.Position;
            if( totalCodeSize <= 0 )
            {
               _uncertainOfSomeInstructionSizes = true;
            }

            memStream = new MemoryStream();
            stream = new BinaryWriter( memStream );
            WriteImageHeader( stream, totalClumps, bytesUsed, totalCodeSize );
            WriteObjectHeaders( stream );
            WriteCodeSection( stream );
         }

         // ToArray returns the whole buffer of the last pass, whatever the position is.
         stream.Seek( 0, SeekOrigin.Begin );
         return memStream.ToArray();
      }

      /// <summary>
      /// Gets the array init command from the data type
      /// </summary>
      /// <param name="dataType">The array data type</param>
      /// <returns>The array init command</returns>
      [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
      private ArrayCommand ArrayInitCommandFromType( IDataType dataType )
      {
         // Only the listed one-dimensional builtin array types map to an init command; anything
         // else throws. This method has to keep the same element-width grouping as
         // ArrayCreateCommandFromType.
         if( dataType == BuiltinDataType.ByteArray1D ||
             dataType == BuiltinDataType.SByteArray1D ||
             dataType == BuiltinDataType.BooleanArray1D )
         {
            return ArrayCommand.Init8;
         }
         else if( dataType == BuiltinDataType.Int16Array1D ||
             dataType == BuiltinDataType.UInt16Array1D )
         {
            return ArrayCommand.Init16;
         }
         else if( dataType == BuiltinDataType.Int32Array1D ||
             dataType == BuiltinDataType.UInt32Array1D )
         {
            return ArrayCommand.Init32;
         }
         else if( dataType == BuiltinDataType.SingleArray1D )
         {
            return ArrayCommand.InitF;
         }

         throw new NotImplementedException( "Unsupported array type: " + dataType );
      }

      /// <summary>
      /// Gets the array create command from the data type
      /// </summary>
      /// <param name="dataType">The array data type</param>
      /// <returns>The array create command</returns>
      [SuppressMessage( "Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
      private ArrayCommand ArrayCreateCommandFromType( IDataType dataType )
      {
         // Uses the same grouping as ArrayInitCommandFromType: byte-sized elements (including
         // Boolean), 16-bit, 32-bit and Single. Any other type throws NotImplementedException.
         if( dataType == BuiltinDataType.ByteArray1D || 
             dataType == BuiltinDataType.SByteArray1D ||
             dataType == BuiltinDataType.BooleanArray1D )
         {
            return ArrayCommand.Create8;
         }
         else if( dataType == BuiltinDataType.Int16Array1D ||
             dataType == BuiltinDataType.UInt16Array1D )
         {
            return ArrayCommand.Create16;
         }
         else if( dataType == BuiltinDataType.Int32Array1D ||
             dataType == BuiltinDataType.UInt32Array1D )
         {
            return ArrayCommand.Create32;
         }
         else if( dataType == BuiltinDataType.SingleArray1D )
         {
            return ArrayCommand.CreateF;
         }

         throw new NotImplementedException( "Unsupported array type: " + dataType );
      }
      
      /// <summary>
      /// Writes the image header.  Contains how many clumps and how many bytes of data required by the program
      /// </summary>
      /// <param name="stream"></param>
      /// <param name="totalClumps"></param>
      [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
      private void WriteImageHeader( BinaryWriter stream, int totalClumps, int totalBytes, int fileSize )
      {
         // The header layout is a 4-byte ASCII tag, an int32 file size, an int16 version, an int16
         // header-slot count and an int32 global byte count. That is 16 bytes in BinaryWriter's
         // little-endian order.
         var encoding = new UTF8Encoding();
         byte[] bytes = encoding.GetBytes( "LEGO" );
         stream.Write( bytes, 0, 4 );
         stream.Write(fileSize); // file size
         stream.Write( ( short )0x0039 ); // only version this stream writer writes
         stream.Write( ( short )totalClumps );

         stream.Write( totalBytes );
      }

      /// <summary>
      /// Calculates the offsets of locals so globals can be determined after we know the total clumps, total local variables etc.
      /// </summary>
      private void CalculateLocalOffests()
      {
         // VI numbers start at 1 and follow dictionary order. Each local's offset is tagged with
         // the number of its owning VI.
         int viId = 1;

         foreach( ViBuilder vi in _module.ViBuilders.Values )
         {
            // Sorts the locals, then moves the parameters to the front in ParameterComparer order.
            // rest is the old list object, so the Remove calls take parameters out of it, and the
            // remaining locals follow in sorted order.
            vi.Locals.Sort( DataBuilderExtensions.PBRDataBuilderComparer() );
            var rest = vi.Locals;
            vi.Locals = new List<DataBuilder>();
            vi.Parameters.Sort( Parameter.ParameterComparer( true ) );
            {
               foreach( var param in vi.Parameters )
               {
                  vi.Locals.Add( param.DataBuilder );
                  rest.Remove( param.DataBuilder );
               }
            }

            vi.Locals.AddRange( rest );

            int bytesUsed = 0;
            foreach( DataBuilder localArg in vi.Locals )
            {
               LogicException.Assert( localArg.BuilderType.TypeCode != TypeCode.Double, "Doubles should have been removed at the DefineLocal level.  Something went wrong to arrive here" );
               var staticSize = localArg.GetPBRStaticSizeInRam( bytesUsed );

               // Aligns each local to its own size. For example, with 3 bytes used and a size of
               // 4, 3 % 4 is 3, so the offset becomes 3 + (4 - 3) = 4. A size of 1 never pads, and
               // a size of 0 would throw DivideByZeroException.
               bytesUsed = bytesUsed % staticSize == 0 ? bytesUsed : bytesUsed + ( staticSize - ( bytesUsed % staticSize ) );

               localArg.SetTargetOffset( bytesUsed, viId );

               // The size is asked for again at the aligned offset before the running total
               // advances.
               bytesUsed += localArg.GetPBRStaticSizeInRam( bytesUsed );
            }
            viId++;

            // Records this VI's total local bytes for WriteObjectHeaders. Add throws if the VI is
            // already present.
            _viLocalByteCount.Add( vi, bytesUsed );
         }
      }

      /// <summary>
      /// Writes the object headers
      /// </summary>
      /// <param name="stream"></param>
      private void WriteObjectHeaders( BinaryWriter stream )
      {
         // Clump indices start at 1 and are assigned in the same VI and clump order that
         // WriteCodeSection uses.
         int curClumpIndex = 1;
         foreach( ViBuilder vi in _module.ViBuilders.Values )

         {
            int localBytes = _viLocalByteCount[ vi ];
            foreach( ClumpBuilder clump in vi.Clumps.Values )
            {
               // The header is written before this clump's Index is set. WriteObjectHeader reads
               // the root clump's Index as it stands, so it depends on the root having been
               // numbered earlier in this pass or in a previous one.
               WriteObjectHeader( stream, vi, localBytes, clump );
               
               clump.Index = curClumpIndex;
               if( clump == vi.RootClump && vi.IsReentrant )
               {
                  // A reentrant root clump gets extra copies of its header, and each copy uses up
                  // an index. For example, a root at index 2 with 2 extra headers occupies 2, 3
                  // and 4, and the next clump gets 5.
                  for( int i = 0; i < vi.ReentrantCallerAdditionalHeaderCount; i++ )
                  {
                     WriteObjectHeader( stream, vi, localBytes, clump);
                     curClumpIndex++;
                  }
                  
               }

               curClumpIndex++;               
            }
         }
      }

      /// <summary>
      /// Determines if an instruction's arguments use handle based encoding instead of pointer based encoding
      /// </summary>
      /// <param name="instruction">The instruction to inspect</param>
      /// <returns>True if this instruction uses handle based encoding/false if pointer based</returns>
      [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
      private bool DoesInstructionUseHandleEncoding( Instruction instruction )
      {
         // Direct-code instructions are classified by opcode. The result only matters for array
         // DataBuilder arguments in WriteDataBuilderArgument.
         if( instruction is PBRDirectCodeInstruction )
         {
            var direct = instruction as PBRDirectCodeInstruction;

            switch( direct.OpCode )
            {
               #region handle based
               case PBrickOpCode.opNoteToFrequency:
               case PBrickOpCode.opSTRING:
               case PBrickOpCode.opUIDRAW:
               case PBrickOpCode.opInputSample:
               case PBrickOpCode.opINPUTWRITE:
               case PBrickOpCode.opComTest:
               case PBrickOpCode.opMailboxOpen:
               case PBrickOpCode.opMailboxWrite:
               case PBrickOpCode.opMailboxRead:
               case PBrickOpCode.opStringGetSize:
               case PBrickOpCode.opStringConcat:
               case PBrickOpCode.opStringValueToString:
               case PBrickOpCode.opUIDrawBmpFile:
               case PBrickOpCode.opSoundPlayFile:
               case PBrickOpCode.opSoundRepeat:
               case PBrickOpCode.opInputDeviceSetup:
               case PBrickOpCode.opInputDeviceGetName:
               case PBrickOpCode.opInputDeviceGetModeName:
               case PBrickOpCode.opFileOpenAppend:
               case PBrickOpCode.opFileOpenRead:
               case PBrickOpCode.opFileOpenWrite:
               case PBrickOpCode.opFileReadText:
               case PBrickOpCode.opFileWriteText:
               case PBrickOpCode.opFileGetHandle:
               case PBrickOpCode.opFileCloseLog:
               case PBrickOpCode.opFileOpenLog:
               case PBrickOpCode.opFileRemove:
               case PBrickOpCode.opFileNameExist:
               case PBrickOpCode.opComSetConnection:
                  return true;
               #endregion
               // opFILE is refused outright; one of the specific file opcodes must be used
               // instead.
               case PBrickOpCode.opFILE:
               {
                  throw new NotSupportedException( "Do not use opFILE.  Use the specific command" );
               }
               #region pointer based
               default:
               {
                  return false;
               }
               #endregion
            }
         }

         // Among named instructions, only PbrUIWrite and ToString use handle encoding.
         switch( instruction.OpName )
         {
            case "PbrUIWrite":
            case "ToString":
               return true;
         }
         return false;
      }

      /// <summary>
      /// Writes an object header describing a clump's significant data
      /// </summary>
      /// <param name="stream">The binary stream to write to</param>
      /// <param name="viBuilder">The ViBuilder which the clump belongs to</param>
      /// <param name="localBytes">The total bytes in local variables</param>
      /// <param name="clump">The Clump to write the object header for</param>
      private static void WriteObjectHeader( BinaryWriter stream, ViBuilder viBuilder, int localBytes, ClumpBuilder clump )
      {
         // The first instruction's TargetAddress is where the clump's code starts in the image.
         // For a sub-VI's root clump, the parameter block (a count byte plus one flag byte per
         // parameter) sits in front of it, so subtracting Parameters.Count + 1 moves the offset
         // back to that block. For example, 2 parameters with code at 100 give 97.
         var load_names_opcode = clump.CodeGenerator.Instructions[ 0 ];
         int size = viBuilder.IsSubVI && clump == viBuilder.RootClump ?
            load_names_opcode.TargetAddress - ( viBuilder.Parameters.Count + 1 ) : load_names_opcode.TargetAddress;
         stream.Write( size );
         // A root clump writes 0 here. Every other clump writes its root clump's Index.
         stream.Write( ( ushort )( clump == viBuilder.RootClump ? 0 : viBuilder.RootClump.Index ) );
         stream.Write( clump.FireCount );
         stream.Write( localBytes );
      }

      /// <summary>
      /// Writes out the code section by writing all ViBuilder's code's stream of ByteCodes.Bytes to <paramref name="stream"/>
      /// </summary>
      /// <param name="stream">The binary stream to write to</param>
      [SuppressMessage( "Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "totalCodeSize", Justification = "TODO" )]
      private void WriteCodeSection( BinaryWriter stream )
      {
         // VIs and clumps are walked in the same dictionary order as WriteObjectHeaders, so the
         // code layout follows the header numbering.
         foreach( ViBuilder vi in _module.ViBuilders.Values )
         {
            #region SubVI case
            if( vi.IsSubVI )
            {
               
               // The sub-VI parameter block is written before the VI's clumps, which is the block
               // WriteObjectHeader backs over.
               this.WriteSubCallParamHeaderInfo( stream, vi );
            }
            #endregion // SubVI case
            
            foreach( var viInfoHandle in vi.Clumps )
            {
               foreach( Instruction instruction in viInfoHandle.Value.CodeGenerator.Instructions )
               {
                  // A negative address means the instruction has not been placed yet. It is
                  // recorded without forcing another pass.
                  if( instruction.TargetAddress < 0)
                  {
                     instruction.TargetAddress = ( int )stream.BaseStream.Position;
                  }
                  else if( instruction.TargetAddress != ( int )stream.BaseStream.Position )
                  {
                     // The address moved, so any label already encoded against the old address may
                     // now be wrong; another pass is forced.
                     _uncertainOfSomeInstructionSizes = true;
                     instruction.TargetAddress = ( int )stream.BaseStream.Position;
                  }
                  // These checks run in order and the first match wins, so a type that matches
                  // several of them is handled by the earliest writer.
                  if( instruction is ConditionalBranchInstruction )
                  {
                     this.WriteConditionalBranchInstruction( stream, instruction as ConditionalBranchInstruction );
                  }
                  else if( instruction is BranchInstruction )
                  {
                     this.WriteBranchInstruction( stream, instruction as BranchInstruction );
                  }
                  else if( instruction is CompareInstruction )
                  {
                     this.WriteCompareInstruction( stream, instruction as CompareInstruction );
                  }
                  else if( instruction is CodeEndInstruction )
                  {
                     this.WriteCodeEndInstruction( stream, instruction as CodeEndInstruction );
                  }         
                  else if( instruction is CallInstruction )
                  {
                     this.WriteCallInstruction( stream, instruction as CallInstruction );
                  }
                  else if( instruction is ClumpInstruction )
                  {
                     this.WriteClumpInstruction( stream, instruction as ClumpInstruction );
                  }
                  else if( instruction is PBRDirectCodeInstruction )
                  {
                     this.WritePBRDirectCodeInstruction( stream, instruction as PBRDirectCodeInstruction );
                  }
                  else
                  {
                     this.WriteInstruction( stream, instruction );
                  }
               }
            }
         }
      }

      /// <summary>
      /// Writes a direct code instruction
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="instruction">The PBRDirectCodeInstruction to write</param>
      private void WritePBRDirectCodeInstruction( BinaryWriter stream, PBRDirectCodeInstruction instruction )
      {
         object[] args = instruction.GetArgs();
         stream.WriteOpCode( instruction.OpCode );

         // For opFileWriteLog, only the first four arguments are written, and only the fourth is
         // flagged for handle encoding.
         if( instruction.OpCode == PBrickOpCode.opFileWriteLog )
         {
            for( int i = 0; i < 4; i++ )
            {
               this.WriteArgument( stream, args[ i ], i == 3 );
            }
         }
         else
         {
            foreach( var arg in args )
            {
               this.WriteArgument( stream, arg, DoesInstructionUseHandleEncoding( instruction ) );
            }
         }
      }

      /// <summary>
      /// Writes a count byte and then one flag byte per parameter, in the order
      /// CalculateLocalOffests sorted them. A count above 255 wraps in the byte cast.
      /// </summary>
      [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
      private void WriteSubCallParamHeaderInfo( BinaryWriter stream, ViBuilder viBuilder )
      {
         // write the number of parameters
         stream.Write( ( byte )viBuilder.Parameters.Count );

         // input, indicator, both

         // write each flags byte
         byte argFlag;
         foreach( var param in viBuilder.Parameters )
         {
            argFlag = 0;

            // Bit 128 marks inputs and every array parameter, and bit 64 marks outputs. The low
            // bits are 1 for a static size of 2 and 2 for a size of 4, and Single ORs in 1 as
            // well. For example, a 4-byte Single input gives 128|2|1 = 131.
            if( param.IsInput || param.DataBuilder.IsArray )
            {
               argFlag = 128;
            }

            if( param.IsOutput )
            {
               argFlag |= 64;
            }

            switch( param.DataBuilder.GetPBRStaticSizeInRam( 0 ) )
            {
               case 2:
                  argFlag |= 1;
                  break;
               case 4:
                  argFlag |= 2;
                  break;
            }

            if( param.DataBuilder.BuilderType.TypeCode == TypeCode.Single )
            {
               argFlag |= 1;
            }

            // write it
            stream.Write( argFlag );
         }         
      }

      /// <summary>
      /// Writes out a ClumpInstruction as a PBrick format byte instruction
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="clumpInstruction">The ClumpInstruction to write</param>
      private void WriteClumpInstruction( BinaryWriter stream, ClumpInstruction clumpInstruction )
      {
         // Writes the opcode followed by the target clump's Index, which WriteObjectHeaders set.
         var opCode = NamedOpToOpCode( clumpInstruction );
         stream.WriteOpCode( opCode );
         WriteArgument( stream, clumpInstruction.Clump.Index, DoesInstructionUseHandleEncoding( clumpInstruction ) );
      }

      /// <summary>
      /// Writes out a CodeEndInstruction to the given stream
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="codeEndInstruction">The CodeEndInstruction to write</param>
      private void WriteCodeEndInstruction( BinaryWriter stream, CodeEndInstruction codeEndInstruction )
      {
         var opCode = NamedOpToOpCode( codeEndInstruction );
         stream.WriteOpCode( opCode );
         // opRETURN is followed by the literal byte 10. Any other end opcode is written alone.
         if( opCode == PBrickOpCode.opRETURN )
         {
            stream.Write( ( byte )10 );
         }
      }

      /// <summary>
      /// Writes out an Instruction
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="instruction">The Instruction to write</param>
      private void WriteInstruction( BinaryWriter stream, Instruction instruction )
      {
         var opCode = NamedOpToOpCode( instruction );
         // The first argument is moved to the end, so the destination is written last. For
         // example, builder arguments (dest, a, b) are written as a, b, dest.
         List<object> args = instruction.GetArgs().ToList();
         // put out is last
         var tmp = args.ElementAt(0);
         args.RemoveAt( 0 );
         args.Add( tmp );

         stream.WriteOpCode( opCode );
         // opRETURN is written with no arguments.
         if( opCode != PBrickOpCode.opRETURN )
         {
            foreach( var arg in args )
            {
               this.WriteArgument( stream, arg, DoesInstructionUseHandleEncoding( instruction ) );
            }
         }
      }

      /// <summary>
      /// Writes out a CompareInstruction to the given stream
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="instruction">The CompareInstruction to write</param>
      private void WriteCompareInstruction( BinaryWriter stream, CompareInstruction instruction )
      {
         PBrickOpCode opCode;
         List<object> args = new List<object>();

         opCode = NamedOpToOpCode( instruction );

         // Only DataBuilder arguments are kept; any other argument kind is dropped.
         foreach( var arg in instruction.GetArgs() )
         {
            if( arg is DataBuilder )
            {
               args.Add( arg );
            }
         }

         stream.WriteOpCode( opCode );

         // With three arguments, the swap followed by the reverse turns [r, x, y] into [r, y, x]
         // and then [x, y, r]. The operands keep their order and the result goes last. With two
         // arguments, only the reversal applies.
         if( args.Count == 3 )
         {
            var temp = args[ 1 ];
            args[ 1 ] = args[ 2 ];
            args[ 2 ] = temp;
         }

         args.Reverse();

         foreach( var arg in args )
         {
            this.WriteArgument( stream, arg, DoesInstructionUseHandleEncoding( instruction ) );
         }
      }

      /// <summary>
      /// Writes out a BranchInstruction to the given stream
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="instruction">The BranchInstruction to write</param>
      private void WriteBranchInstruction( BinaryWriter stream, BranchInstruction instruction )
      {
         var opCode = NamedOpToOpCode( instruction );
         stream.WriteOpCode( opCode );
         // A Label argument becomes a relative offset in WritelabelArgument, whatever the handle
         // flag is.
         this.WriteArgument( stream, instruction.Label, DoesInstructionUseHandleEncoding( instruction ) );
      }

      /// <summary>
      /// Writes out a ConditionalBranchInstruction to the given stream
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="instruction">The ConditionalBranchInstruction to write</param>
      private void WriteConditionalBranchInstruction( BinaryWriter stream, ConditionalBranchInstruction instruction )
      {
         var opCode = NamedOpToOpCode( instruction );
         stream.WriteOpCode( opCode );
         this.WriteArgument( stream, instruction.CompareOperand1, DoesInstructionUseHandleEncoding( instruction ) );
         // A TestAndJump branch has no second operand, so only operand 1 and the label are
         // written.
         if( instruction.CompareOperand2 != null )
         {
            this.WriteArgument( stream, instruction.CompareOperand2, DoesInstructionUseHandleEncoding( instruction ) );
         }
         this.WriteArgument( stream, instruction.Label, DoesInstructionUseHandleEncoding( instruction ) );
      }

      /// <summary>
      /// Writes out a CallInstruction to the given stream
      /// </summary>
      /// <param name="stream">The stream to write to</param>
      /// <param name="instruction">The CallInstruction to write</param>
      private void WriteCallInstruction( BinaryWriter stream, CallInstruction instruction )
      {
         PBrickOpCode opcode;
         List<Parameter> destination;

         opcode = NamedOpToOpCode( instruction );
         stream.WriteOpCode( opcode );
         // Chooses the header slot by adding ReentrantIndex to the root clump's Index. For
         // example, root 2 with reentrant index 1 calls slot 3.
         this.WriteArgument( stream, ( short )instruction.VI.RootClump.Index + instruction.ReentrantIndex, DoesInstructionUseHandleEncoding( instruction ) );

         stream.Write( ( byte )instruction.Arguments.Count );
         destination = instruction.VI.Parameters;
         IEnumerator<Parameter> DestParamIter = destination.GetEnumerator();
         // Walks the callee's parameters in their sorted order and finds each matching argument by
         // connector index and direction. Single throws InvalidOperationException if there are
         // zero matches or more than one.
         while( DestParamIter.MoveNext() )
         {
            var destList = instruction.Arguments;
            Parameter arg = destList.Single( p => p.ConnectorIndex == DestParamIter.Current.ConnectorIndex && p.IsInput == DestParamIter.Current.IsInput );
            if( arg.DataBuilder != null )
            {
               this.WriteArgument( stream, arg.DataBuilder, DoesInstructionUseHandleEncoding( instruction ) );
            }
            else
            {
               // An unwired input with no default writes integer 0. The write of the null Value
               // that follows then emits nothing, because WriteArgument returns on null. An
               // unwired input that has a default writes that default value.
               if( DestParamIter.Current.DataBuilder.Value == null )
               {
                  if( DestParamIter.Current.DBType.TypeCode == TypeCode.String )
                  {
                     throw new NotImplementedException( "Unwired string inputs with no default value are not currently supported." );
                  }
                  else
                  {
                     this.WriteArgument( stream, 0, false );
                  }
               }

               this.WriteArgument( stream, DestParamIter.Current.DataBuilder.Value, DoesInstructionUseHandleEncoding( instruction ) );
            }
         }
      }

      private void WriteDataBuilderArgument( BinaryWriter stream, DataBuilder db, bool instructionUsesHandleEncoding )
      {
         // A constant is written inline as its value: floats use the float encoding and everything
         // else uses IntValue.
         if( db.StorageClass == Compiler.Emit.StorageClass.Constant )
         {
            if( db.Value is float || db.Value is float )
            {
               stream.WriteFloatArgument( Convert.ToSingle( db.Value, CultureInfo.InvariantCulture ) );
            }
            else
            {
               stream.WriteIntArgument( db.IntValue, ArgType.Integer, isHandle: false );
            }
         }
         else
         {
            // A non-constant value is written as its offset. It is tagged as global if the
            // module's globals contain it, otherwise as local. The handle form is used only for
            // arrays in instructions that use handle encoding.
            stream.WriteIntArgument( db.TargetOffset,
                  _module.Globals.Contains( db ) ? ArgType.GlobalOffset : ArgType.LocalOffset,
                  isHandle: db.IsArray && instructionUsesHandleEncoding );

         }
      }

      /// <summary>
      /// Writes out an argument of the given type to the BinaryWriter stream
      /// </summary>
      /// <param name="stream">The BinaryWriter to write to</param>
      /// <param name="argument">The argument to write out</param>
      [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO" )]
      [SuppressMessage( "Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO" )]
      private void WriteArgument( BinaryWriter stream, object argument, bool instructionUsesHandleEncoding )
      {
         // The argument is dispatched on its run-time type, and the first matching branch writes
         // it.
         if( argument is DataBuilder )
         {
            WriteDataBuilderArgument( stream, argument as DataBuilder, instructionUsesHandleEncoding );
         }
         else if( argument is Label )
         {
            this.WritelabelArgument( stream, argument as Label );
         }
         else if( argument is ushort || argument is int || argument is short || argument is int || argument is byte || argument is sbyte )
         {
            // Integer kinds up to 32 bits are widened with Convert.ToInt32 and written as plain
            // integers. uint and long are not in this list.
            var intArg = Convert.ToInt32( argument, CultureInfo.InvariantCulture );
            stream.WriteIntArgument( intArg, ArgType.Integer, isHandle: false );
         }
         else
         if( argument == null )
         {
            // A null argument writes nothing, and WriteCallInstruction relies on that for
            // parameters without a default.
            return;
         }
         else if( argument is float )
         {
            stream.WriteFloatArgument( ( float )Convert.ToSingle( argument, CultureInfo.InvariantCulture ) );
         }
         else if( argument is string )
         {
            stream.WriteStringArgument( argument as string );
         }
         else if( argument is Array )
         {
            #region Handle Arrays
            // Array elements are written one by one with no count. The count comes from an earlier
            // argument of the same opARRAY init instruction. Boolean elements are written as 1 or
            // 0.
            if( argument is bool [] )
            {
               var boxedBools = argument as bool [];
               foreach( bool boxedBool in boxedBools )
               {
                  stream.WriteIntArgument( boxedBool ? 1 : 0, ArgType.Integer );
               }
            }
            if( argument is byte [] || argument is sbyte [] )
            {
               var boxedbytes = argument as byte [];
               foreach( var boxedbyte in boxedbytes )
               {
                  stream.WriteIntArgument( boxedbyte, ArgType.Integer );
               }
            }
            else if( argument is short [] || argument is ushort [] )
            {
               var boxedShorts = argument as short [];
               foreach( short boxedShort in boxedShorts )
               {
                  stream.WriteIntArgument( boxedShort, ArgType.Integer );
               }
            }
            else if( argument is int [] || argument is uint [] )
            {
               var boxedints = argument as int [];
               foreach( var boxedint in boxedints )
               {
                  stream.WriteIntArgument( boxedint, ArgType.Integer );
               }
            }
            else if( argument is float [] )
            {
               var boxedFloats = argument as float [];
               foreach( var boxedFloat in boxedFloats )
               {
                  stream.WriteFloatArgument( boxedFloat );
               }
            }
            #endregion
         }
         else
         {
            // Any type not handled above, such as double or long, raises a logic exception.
            LogicException.ThrowLogicException( "Unsupported argument type: " + argument.GetType().ToString() );
         }
      }

      /// <summary>
      /// Writes out a ByteCode argument of the proper size based on the Label
      /// Assumes that the TargetInstruction is already written
      /// </summary>
      /// <param name="stream">The BinaryWriter whose backing stream will get the ByteCode appended</param>
      /// <param name="label">The label whose relative offset is written</param>
      private void WritelabelArgument( BinaryWriter stream, Label label )
      {
         // The target's address comes from this pass or the previous one. If the target has not
         // been placed yet (a forward jump on the first pass), the current position stands in and
         // another pass is forced.
         var labelTargetAddress = label.TargetInstruction.TargetAddress;
         if( labelTargetAddress < 0 )
         {
            _uncertainOfSomeInstructionSizes = true;
            labelTargetAddress = ( int )stream.BaseStream.Position;
         }

         // The offset is measured from the end of this argument, so the argument's own length is
         // subtracted. The writer tries lengths 1, 2 and 3 in turn and falls back to 5. For
         // example, with diff 10, if ArgSize(9) is 1, the value 9 is written in one byte.
         int diff = labelTargetAddress - ( int )stream.BaseStream.Position;
         if( BinaryWriterExtensions.ArgSize( diff - 1 ) == 1 )
         {
            stream.WriteIntArgument( diff - 1, ArgType.Integer, isHandle: false, parameterLength: 1 );
         }
         else if( BinaryWriterExtensions.ArgSize( diff - 2 ) <= 2 )
         {
            stream.WriteIntArgument( diff - 2, ArgType.Integer, isHandle: false, parameterLength: 2 );
         }            
         else if( BinaryWriterExtensions.ArgSize( diff - 3 ) <= 3 )
         {
            stream.WriteIntArgument( diff - 3, ArgType.Integer, isHandle: false, parameterLength: 3 );
         }
         else
         {
            stream.WriteIntArgument( diff - 5, ArgType.Integer, isHandle: false, parameterLength: 5 );
         }
      }

      /// <summary>
      /// The member order is the index into _opCodeMapMoves, so reordering the members would pick
      /// the wrong move opcodes.
      /// </summary>
      private enum MoveInstructionTypes
      {
         /// <summary>
         /// Covers Byte, SByte and Boolean in _clsTypeToMoveInstructionType.
         /// </summary>
         Eight,
         /// <summary>
         /// Covers Int16, UInt16 and String in _clsTypeToMoveInstructionType.
         /// </summary>
         Sixteen,
         ThirtyTwo,
         /// <summary>
         /// Covers Single and Double in _clsTypeToMoveInstructionType.
         /// </summary>
         Float
      }
   }
}
