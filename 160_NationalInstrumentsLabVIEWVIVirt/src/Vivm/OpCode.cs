/*
 * Gives each Vivm instruction a byte value implicitly, counting from 0 in declaration order, so
 * inserting or reordering any member renumbers every later one.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Enumeration of Vivm's OpCodes
    /// </summary>
    public enum OpCode : byte
    {
        opHalt,
        opCall,
        opCallByRef,
        opDone,
        opTrigger,
        opWaitFor,
        opGetTime,
        opSleep,
        opSleepTill,

        /// <summary>
        /// With nine members above it, opBranch takes value 9.
        /// </summary>
        opBranch,

        opBitMunge,
        opAnd,
        opOr,
        opXor,

        /// <summary>
        /// Each integer width group holds nine members, so the same operation steps by nine per
        /// width: opAddInt8 is 14, opAddInt16 23 and opAddInt32 32.
        /// </summary>
        opAddInt8,
        opSubInt8,
        opMulInt8,
        opDivInt8,
        opModInt8,
        opSelectInt8,
        opCompareInt8,
        opMoveInt8,
        opConverToInt8,

        opAddInt16,
        opSubInt16,
        opMulInt16,
        opDivInt16,
        opModInt16,
        opSelectInt16,
        opCompareInt16,
        opMoveInt16,
        opConverToInt16,

        opAddInt32,
        opSubInt32,
        opMulInt32,
        opDivInt32,
        opModInt32,
        opSelectInt32,
        opCompareInt32,
        opMoveInt32,
        opConverToInt32,

        /// <summary>
        /// Float groups hold eight members, with Abs in place of Mod and Select, so opAddFloat32 is
        /// 41 and opAddFloat64 is 49.
        /// </summary>
        opAddFloat32,
        opSubFloat32,
        opMulFloat32,
        opDivFloat32,
        opAbsFloat32,
        opCompareFloat32,
        opMoveFloat32,
        opConverToFloat32,

        opAddFloat64,
        opSubFloat64,
        opMulFloat64,
        opDivFloat64,
        opAbsFloat64,
        opCompareFloat64,
        opMoveFloat64,
        opConverToFloat64,
        
        /// <summary>
        /// opSqrtFloat32 is 57 and opSqrtFloat64 is 64, seven apart.
        /// </summary>
        opSqrtFloat32,
        opSineFloat32,
        opCosineFloat32,
        opTanFloat32,
        opArcSineFloat32,
        opArcCosineFloat32,
        opArcTanFloat32,
        opSqrtFloat64,
        opSineFloat64,
        opCosineFloat64,
        opTanFloat64,
        opArcSineFloat64,
        opArcCosineFloat64,
        opArcTanFloat64,

        opDigitalOutput,
        opClear,
        opPenColor,
        opLineTo,
        opDrawCircle,
        opMoveTo,

        opMoveObject,
        opConverToObject,

        /// <summary>
        /// opArrayBuild is 79, so opArraySize ends the enum at 84.
        /// </summary>
        opArrayBuild,
        opArrayConcatenate,
        opArrayIndex,
        opArrayReplaceSubset,
        opArrayResize,
        opArraySize
    }
}
