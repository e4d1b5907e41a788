using System.Diagnostics.CodeAnalysis;
using System;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Op code values for the byte codes that are exchanged through the communication protocol.
    /// </summary>
    /// <remarks>
    /// Opcode values cannot create a static set because they are based on the ADVI framework.
    /// Not all opcodes are supported by LabVIEW.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Invalid error")]
    public enum PBrickOpCode : int
    {
        #region Misc Commands

        /// <summary>
        /// Trap for errors.
        /// </summary>
        [PBrickArgumentListDescription()]
        opERROR = 0x00,
        /// <summary>
        /// No operation command.
        /// </summary>
        [PBrickArgumentListDescription()]
        opNOP,
        /// <summary>
        /// Program halt.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opPROGRAMSTOP,
        /// <summary>
        /// Program start.
        /// Executes ADVIDirect:: CloseAllFiles, StopAllObjects and jumps to next line.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opPROGRAMSTART,
        /// <summary>
        /// Object halt.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ObjectId)]
        opOBJECTSTOP,
        /// <summary>
        /// Object start. Jumps to next op-code.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ObjectId)]
        opOBJECTSTART,
        /// <summary>
        /// Object trigger. Jumps to next op-code.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ObjectId)]
        opOBJECTTRIG,
        /// <summary>
        /// Object wait. Waits for global CallSemaphore to become zero then take it and jump to next address.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ObjectId)]
        opOBJECTWAIT,
        /// <summary>
        /// Subroutine return.
        /// </summary>
        [PBrickArgumentListDescription()]
        opRETURN,
        /// <summary>
        /// Subroutine call.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ObjectId, ArgType.Integer)]
        opCALL,
        /// <summary>
        /// Ends a thread to object.
        /// </summary>
        [PBrickArgumentListDescription()]
        opOBJECTEND,
        /// <summary>
        /// Sleep - Interrupt current object.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opSLEEP,
        /// <summary>
        /// Program information command.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opPROGRAMINFO,
        /// <summary>
        /// Label for debugging purposes.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opLABEL,
        /// <summary>
        /// Software wire
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opPROBE,
        /// <summary>
        /// Set a mark e.g. for debugging purposes.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opDO, //0x0F
        #endregion

        #region Variable commands

        /// <summary>
        /// Add A to B and store the result in C.
        /// Assumes A, B, and C to be  my be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opADD8,
        /// <summary>
        /// Add A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opADD16,
        /// <summary>
        /// Add A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opADD32,
        /// <summary>
        /// Add A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opADDF,
        /// <summary>
        /// Subtract A from B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opSUB8,
        /// <summary>
        /// Subtract A from B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opSUB16,
        /// <summary>
        /// Subtract A from B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opSUB32,
        /// <summary>
        /// Subtract A from B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opSUBF,
        /// <summary>
        /// Multiply A with B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opMUL8,
        /// <summary>
        /// Multiply A with B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opMUL16,
        /// <summary>
        /// Multiply A with B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opMUL32,
        /// <summary>
        /// Multiply A with B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opMULF,
        /// <summary>
        /// Divide A by B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opDIV8,
        /// <summary>
        /// Divide A by B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opDIV16,
        /// <summary>
        /// Divide A by B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opDIV32,
        /// <summary>
        /// Divide A by B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opDIVF,
        /// <summary>
        /// Binary OR of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opOR8,
        /// <summary>
        /// Binary OR of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opOR16,
        /// <summary>
        /// Binary OR of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opOR32,
        /// <summary>
        /// Binary AND of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opAND8 = 0x24,
        /// <summary>
        /// Binary AND of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opAND16,
        /// <summary>
        /// Binary AND of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opAND32,
        /// <summary>
        /// Binary XOR of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opXOR8 = 40,
        /// <summary>
        /// Binary XOR of A and B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opXOR16,
        /// <summary>
        /// Binary XOR of A and B and store the result in C.
        /// Assumes A, B, and C to be  my be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opXOR32,       
        /// <summary>
        /// Initializes bytes.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opINITBYTES = 0x2F,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE88,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE816,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE832,
        /// <summary>
        ///  Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id. 
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE8F,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 16-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE168,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 16-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE1616,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 16-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE1632,
        /// <summary>
        ///  Move A to B and store the result in C.
        /// Assumes A, B, and C to be  my be 
        /// e.g. an unsigned 16-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE16F,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  my be 
        /// e.g. an unsigned 32-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE328,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be. 
        /// e.g. an unsigned 32-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE3216,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Asusmes A, B, and C to be 
        /// e.g. an unsigned 32-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE3232,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 32-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.VariableOut)]
        opMOVE32F,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. a float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.VariableOut)]
        opMOVEF8,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. a float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.VariableOut)]
        opMOVEF16,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. a float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.VariableOut)]
        opMOVEF32,
        /// <summary>
        /// Move A to B and store the result in C.
        /// Assumes A, B, and C to be  may be 
        /// e.g. a float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.VariableOut)]
        opMOVEFF,//0x3f
        #endregion
        #region Comparison commands

        /// <summary>
        /// Jump to relative address A.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opJR,       //0x40
        /// <summary>
        /// Jump to relative address A if B is 0.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opJRFALSE,
        /// <summary>
        /// Jump to relative address A if B is not 0.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opJRTRUE,
        /// <summary>
        /// Jumps to specified statement depending on value (local value ID).
        /// Number of statements = (Value + 1) [0-255].
        /// </summary>
        [PBrickArgumentListDescription()]
        opSWITCH8,
        /// <summary>
        /// B is less than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPLT8,
        /// <summary>
        /// B is less than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPLT16,
        /// <summary>
        /// B is less than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPLT32,
        /// <summary>
        /// B is less than A then C= TRUE (1) else C = FALSE (0).
        /// Asuumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opCPLTF,
        /// <summary>
        /// B is greater than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPGT8,
        /// <summary>
        /// B is greater than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPGT16,
        /// <summary>
        /// B is greater than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPGT32,
        /// <summary>
        /// B is greater than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opCPGTF,

        /// <summary>
        /// B is equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPEQ8,
        /// <summary>
        /// B is equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPEQ16,
        /// <summary>
        /// B is equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPEQ32,
        /// <summary>
        /// B is equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opCPEQF,

        /// <summary>
        /// B is not equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPNEQ8,
        /// <summary>
        /// B is not equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPNEQ16,
        /// <summary>
        /// B is not equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPNEQ32,
        /// <summary>
        /// B is not equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opCPNEQF,

        /// <summary>
        /// B is less or equal than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPLTEQ8,
        /// <summary>
        /// B is less or equal than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPLTEQ16,
        /// <summary>
        /// B is less or equal than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPLTEQ32,
        /// <summary>
        /// B is less or equal than A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opCPLTEQF,

        /// <summary>
        /// B is greater than or equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPGTEQ8,
        /// <summary>
        /// B is greater than or equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPGTEQ16,
        /// <summary>
        /// B is greater than or equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opCPGTEQ32,
        /// <summary>
        /// B is greater than or equal to A then C= TRUE (1) else C = FALSE (0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opCPGTEQF,
        /// <summary>
        /// If A is TRUE choose B (!= 0) else C (==0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opSELECT8,
        /// <summary>
        /// If A is TRUE choose B (!= 0) else C (==0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opSELECT16,
        /// <summary>
        /// If A is TRUE choose B (!= 0) else C (==0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opSELECT32,
        /// <summary>
        /// If A is TRUE choose B (!= 0) else C (==0).
        /// Assumes A, B, and C to be  may be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.VariableOut)]
        opSELECTF,
        /// <summary>
        /// Convert motor sync position to jog slider position.
        /// reserved.
        /// </summary>
        opPortConverOutput = 0x61,
        /// <summary>
        /// Convert jog slider position to motor sync position.
        /// reserved.
        /// </summary>
        opPortConverInput,

        /// <summary>
        /// Convert from song note to frequency.
        /// </summary>
        opNoteToFrequency = 0x63,
        /// <summary>
        /// Jump to relative label if A is less than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRLT8 = 0x64,
        /// <summary>
        /// Jump to relative label if A is less than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRLT16,
        /// <summary>
        /// Jump to relative label if A is less than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRLT32,
        /// <summary>
        /// Jump to relative label if A is less than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.LabelOffset)]
        opJRLTF,
        /// <summary>
        /// Jump to relative label if A is greater than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRGT8,
        /// <summary>
        /// Jump to relative label if A is greater than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRGT16,
        /// <summary>
        /// Jump to relative label if A is greater than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRGT32,
        /// <summary>
        /// Jump to relative label if A is greater than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.LabelOffset)]
        opJRGTF,
        /// <summary>
        /// Jump to relative label if A is equal than B. Assumes A and B to be  may be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJREQ8,
        /// <summary>
        /// Jump to relative label if A is equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJREQ16,
        /// <summary>
        /// Jump to relative label if A is equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJREQ32,
        /// <summary>
        /// Jump to relative label if A is equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.LabelOffset)]
        opJREQF,
        /// <summary>
        /// Jump to relative label if A is not equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRNEQ8,
        /// <summary>
        /// Jump to relative label if A is not equal than B.  Assumes A and B to be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRNEQ16,
        /// <summary>
        /// Jump to relative label if A is not equal than B.  Assumes A and B to be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRNEQ32,
        /// <summary>
        /// Jump to relative label if A is not equal than B.  Assumes A and B to be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.LabelOffset)]
        opJRNEQF,
        /// <summary>
        /// Jump to relative label if A is less or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRLTEQ8,
        /// <summary>
        /// Jump to relative label if A is less or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRLTEQ16,
        /// <summary>
        /// Jump to relative label if A is less or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRLTEQ32,
        /// <summary>
        /// Jump to relative label if A is less or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.LabelOffset)]
        opJRLTEQF,
        /// <summary>
        /// Jump to relative label if A is greater or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit integer or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRGTEQ8,
        /// <summary>
        /// Jump to relative label if A is greater or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit word or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRGTEQ16,
        /// <summary>
        /// Jump to relative label if A is greater or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit long or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.LabelOffset)]
        opJRGTEQ32,
        /// <summary>
        /// Jump to relative label if A is greater or equal than B. Assumes A and B to be 
        /// e.g. an unsigned 8-bit float or a variable id.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FloatingPoint, ArgType.FloatingPoint, ArgType.LabelOffset)]
        opJRGTEQF,
        #endregion
        #region Info commands

        /// <summary>
        /// Info Command execution.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.InfoCommand)]
        opINFO,
        /// <summary>
        /// Info get minutes.
        /// </summary>
        opInfoGetMinutes = 0x7C06,
        /// <summary>
        /// Info set minutes.
        /// </summary>
        opInfoSetMinutes,

        #endregion
        #region String commands

        /// <summary>
        /// String Command execution.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.StringCommand)]
        opSTRING = 0x7D,
        /// <summary>
        /// String get size.
        /// </summary>
        opStringGetSize = 0x7D01,
        /// <summary>
        /// String concatenation.
        /// </summary>
        opStringConcat,
        /// <summary>
        /// String compare.
        /// </summary>
        opStringCompare,
        /// <summary>
        /// String duplicate.
        /// </summary>
        opStringDuplicate = 0x7D05,
        /// <summary>
        ///  String value to string.
        /// </summary>
        opStringValueToString,
        /// <summary>
        /// String to string value.
        /// </summary>
        opStringToValue,
        /// <summary>
        /// String strip.
        /// </summary>
        opStringStrip,
        /// <summary>
        /// String number to string.
        /// </summary>
        opStringNumberToString,

        #endregion
        #region Memory commands

        /// <summary>
        /// Memory read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ProgramSlot, ArgType.ObjectId, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opMemoryRead = 0x7F,
        /// <summary>
        /// Memory write.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ProgramSlot, ArgType.ObjectId, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opMemoryWrite = 0x7E,
        #endregion
        #region UI commands

        /// <summary>
        /// UI flush.
        /// </summary>
        [PBrickArgumentListDescription()]
        opUIFLUSH = 0x80,
        /// <summary>
        /// UI read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opUIREAD,
        /// <summary>
        /// UI write.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opUIWRITE,
        /// <summary>
        /// UI write flush.
        /// </summary>
        opUIWriteFlush = 0x8201,
        /// <summary>
        /// UI write put string.
        /// </summary>
        opUIWritePutString = 0x8208,
        /// <summary>
        /// UI write value 8.
        /// </summary>
        opUIWriteValue8,
        /// <summary>
        /// UI write value 16.
        /// </summary>
        opUIWriteValue16,
        /// <summary>
        /// UI write value 32.
        /// </summary>
        opUIWriteValue32,
        /// <summary>
        /// UI write value float.
        /// </summary>
        opUIWriteValueF,
        /// <summary>
        /// UI write address.
        /// </summary>
        opUIWriteAddress,
        /// <summary>
        /// UI write code.
        /// </summary>
        opUIWriteCode,
        /// <summary>
        /// UI write download end.
        /// </summary>
        opUIWriteDownloadEnd,
        /// <summary>
        /// UI write set test pin.
        /// </summary>
        opUIWriteSetTestPin = 0x8218,
        /// <summary>
        /// UI write init run.
        /// </summary>
        opUIWriteInitRun,
        /// <summary>
        /// UI write update run.
        /// </summary>
        opUIWriteUpdateRun,
        /// <summary>
        /// UI write LED.
        /// </summary>
        opUIWriteLed,
        /// <summary>
        /// UI write power.
        /// </summary>
        opUIWritePower,
        /// <summary>
        /// UI write graph sample.
        /// </summary>
        opUIWriteGraphSample,
        /// <summary>
        /// UI write terminal.
        /// </summary>
        opUIWriteTerminal,
        /// <summary>
        /// UI button.
        /// </summary>
        [PBrickArgumentListDescription()]
        opUIBUTTON = 0x83,
        /// <summary>
        /// UI button pressed.
        /// </summary>
        opUIButtonPressed = 0x8309,
        /// <summary>
        /// UI button get bumped.
        /// </summary>
        opUIButtonGetBumped = 0x830E,
        /// <summary>
        /// UI draw.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opUIDRAW = 0x84,
        /// <summary>
        /// UI draw update.
        /// </summary>
        opUIDrawUpdate = 0x8400,
        /// <summary>
        /// UI draw clean.
        /// </summary>
        opUIDrawClean,
        /// <summary>
        /// UI draw pixel.
        /// </summary>
        opUIDrawPixel,
        /// <summary>
        /// UI draw line.
        /// </summary>
        opUIDrawLine,
        /// <summary>
        /// UI draw circle.
        /// </summary>
        opUIDrawCircle,
        /// <summary>
        /// UI draw text.
        /// </summary>
        opUIDrawText,
        /// <summary>
        /// UI draw icon.
        /// </summary>
        opUIDrawIcon,
        /// <summary>
        /// UI draw picture.
        /// </summary>
        opUIDrawPicture,
        /// <summary>
        /// UI draw value.
        /// </summary>
        opUIDrawValue,
        /// <summary>
        /// UI draw fill rect.
        /// </summary>
        opUIDrawFillRect,
        /// <summary>
        /// UI draw rect.
        /// </summary>
        opUIDrawRect,
        /// <summary>
        /// UI draw notification.
        /// </summary>
        opUIDrawNotification,
        /// <summary>
        /// UI draw question.
        /// </summary>
        opUIDrawQuestion,
        /// <summary>
        /// UI draw keyboard.
        /// </summary>
        opUIDrawKeyboard,
        /// <summary>
        /// UI draw project select.
        /// </summary>
        opUIDrawProjectSelect,
        /// <summary>
        /// UI draw application select.
        /// </summary>
        opUIDrawAppSelect,
        /// <summary>
        /// UI draw inverse rect.
        /// </summary>
        opUIDrawInverseRect,
        /// <summary>
        /// UI draw select font.
        /// </summary>
        opUIDrawSelectFont,
        /// <summary>
        /// UI draw top line.
        /// </summary>
        opUIDrawTopLine,
        /// <summary>
        /// UI draw erase window.
        /// </summary>
        opUIDrawEraseWindow,
        /// <summary>
        /// UI draw cache select.
        /// </summary>
        opUIDrawCacheSelect,
        /// <summary>
        /// UI draw dot line.
        /// </summary>
        opUIDrawDotLine,
        /// <summary>
        /// UI draw view value.
        /// </summary>
        opUIDrawViewValue,
        /// <summary>
        /// UI draw view unit.
        /// </summary>
        opUIDrawViewUnit,
        /// <summary>
        /// UI draw fill circle.
        /// </summary>
        opUIDrawFillCircle,
        /// <summary>
        /// UI draw store.
        /// </summary>
        opUIDrawStore,
        /// <summary>
        /// UI draw restore.
        /// </summary>
        opUIDrawRestore,
        /// <summary>
        /// UI draw icon question.
        /// </summary>
        opUIDrawIconQuestion,
        /// <summary>
        /// UI draw bitmap file.
        /// </summary>
        opUIDrawBmpFile,
        /// <summary>
        /// UI draw file select.
        /// </summary>
        opUIDrawFileSelect,

        #endregion
        #region Timer commands

        /// <summary>
        /// Timer wait.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opTIMERWAIT = 0x85,
        /// <summary>
        /// Timer ready.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opTIMERREADY,
        /// <summary>
        /// Timer read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opTIMERREAD,
        /// <summary>
        /// Timer read microsecond.
        /// </summary>
        opTimerReadMicroseconds = 0x8F,

        #endregion
        #region Breakpoint commands
        /// <summary>
        /// Break point command 0.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription()]
        opBP0 = 0x88,
        /// <summary>
        /// Break point command 1.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription()]
        opBP1,
        /// <summary>
        /// Break point command 2.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription()]
        opBP2,
        /// <summary>
        /// Break point command 3.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription()]
        opBP3,
        /// <summary>
        /// Break point set.
        /// reserved.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ProgramSlot, ArgType.Integer, ArgType.Integer)]
        opBPSET = 0x8C,
        #endregion
        #region Math commands

        /// <summary>
        /// Math command execution.
        /// </summary>
        [PBrickArgumentListDescription()]
        opMATH,
        /// <summary>
        /// Math exponent.
        /// </summary>
        opMathEToTheX = 0x8D01,
        /// <summary>
        /// Math modulo.
        /// </summary>
        opMathModulo,
        /// <summary>
        /// Math floor.
        /// </summary>
        opMathFloor,
        /// <summary>
        /// Math ceiling.
        /// </summary>
        opMathCeiling,
        /// <summary>
        /// Math round.
        /// </summary>
        opMathRound,
        /// <summary>
        /// Math absolute value.
        /// </summary>
        opMathAbsoluteValue,
        /// <summary>
        /// Math negate.
        /// </summary>
        opMathNegate,
        /// <summary>
        /// Math square root.
        /// </summary>
        opMathSquareRoot,
        /// <summary>
        /// Math log.
        /// </summary>
        opMathLog,
        /// <summary>
        /// Math natural logarithm 
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ln", Justification = "TODO")]
        opMathLn,
        /// <summary>
        /// Math sine.
        /// </summary>
        opMathSin,
        /// <summary>
        /// Math cosine.
        /// </summary>
        opMathCos,
        /// <summary>
        /// Math tangent.
        /// </summary>
        opMathTan,
        /// <summary>
        /// Math arcus sine.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ASin", Justification = "TODO")]
        opMathASin,
        /// <summary>
        /// Math arcus cosine
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ACos", Justification = "TODO")]
        opMathACos,
        /// <summary>
        /// Math arcus tangent.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ATan", Justification = "TODO")]
        opMathATan,
        /// <summary>
        /// Math modulo.
        /// </summary>
        opMathMod8,
        /// <summary>
        /// Math modulo.
        /// </summary>
        opMathMod16,
        /// <summary>
        /// Math modulo.
        /// </summary>
        opMathMod32,
        /// <summary>
        /// Math power.
        /// </summary>
        opMathPower,
        /// <summary>
        /// Math truncate.
        /// </summary>
        opMathTrunc,

        /// <summary>
        /// Random.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opRANDOM = 0x8E,


        #endregion
        #region Communication commands

        /// <summary>
        /// Keep alive.
        /// </summary>
        opKeepAlive = 0x90,

        /// <summary>
        /// Communication ready.
        /// </summary>
        opComReady = 0xD0,

        /// <summary>
        /// Communication read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opCOMREAD = 0x91,

        /// <summary>
        /// Communication get.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComGet = 0xD3,
        /// <summary>
        /// Communication get status for bt/usb?
        /// </summary>
        OpComGetOnOff = 0xD301,
        /// <summary>
        /// Communication get status for network?
        /// </summary>
        OpComGetVisible,
        /// <summary>
        /// Communication get result.
        /// </summary>
        OpComGetResult = 0xD304,
        /// <summary>
        /// Communication get pin.
        /// </summary>
        OpComGetPin,
        /// <summary>
        /// Communication search items.
        /// </summary>
        OpComSearchItems = 0xD308,
        /// <summary>
        /// Communication search item.
        /// </summary>
        OpComSearchItem,
        /// <summary>
        /// Communication favor items.
        /// </summary>
        OpComFavorItems,
        /// <summary>
        /// Communication favor item.
        /// </summary>
        OpComFavorItem,
        /// <summary>
        /// Communication get ID.
        /// </summary>
        OpComGetId,
        /// <summary>
        /// Communication get brick name.
        /// </summary>
        OpComGetBrickName,
        /// <summary>
        /// Communication get network.
        /// </summary>
        OpComGetNetwork,
        /// <summary>
        /// Communication get present.
        /// </summary>
        OpComGetPresent,
        /// <summary>
        /// Communication get encrypt.
        /// </summary>
        OpComGetEncrypt,
        /// <summary>
        /// Communication connect items.
        /// </summary>
        OpComConnectItems,
        /// <summary>
        /// Communication connect item.
        /// </summary>
        OpComConnectItem,
        /// <summary>
        /// Communication get incoming.
        /// </summary>
        OpComGetIncoming,

        /// <summary>
        /// Communication set.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSet = 0xD4,
        /// <summary>
        /// Communication set off for bt/usb?
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetOnOff = 0xD401,
        /// <summary>
        /// Communication set visibility for network?
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetVisible,
        /// <summary>
        /// Communication set search.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetSearch,
        /// <summary>
        /// Communication set pin.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetPin = 0xD405,
        /// <summary>
        /// Communication set connection.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetConnection = 0xD407,
        /// <summary>
        /// Communication set brick name.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetBrickName,
        /// <summary>
        /// Communication set move up.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetMoveUp,
        /// <summary>
        /// Communication set move down.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetMoveDown,
        /// <summary>
        /// Communication set encrypt.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        opComSetEncrypt,
        /// <summary>
        /// Communicaiton set SSID.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "Style cop requires non null justification")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SSID", Justification = "Style cop requires non null justification")]
        opComSetSSID,
        /// <summary>
        /// Communication test.
        /// </summary>
        opComTest = 0xD5,
        /// <summary>
        /// Communication write.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opCOMWRITE = 0x92,
        #endregion
        #region Sound commands
        /// <summary>
        /// Sound command.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer)]
        opSOUND = 0x94,
        /// <summary>
        /// Sound break.
        /// </summary>
        opSoundBreak = 0x9400,
        /// <summary>
        /// Sound tone.
        /// </summary>
        opSoundTone,
        /// <summary>
        /// Sound play file.
        /// </summary>
        opSoundPlayFile,
        /// <summary>
        /// Sound repeat.
        /// </summary>
        opSoundRepeat,
        /// <summary>
        /// Sound service.
        /// </summary>
        opSoundService,
        /// <summary>
        /// Sound test.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.VariableOut)]
        opSOUNDTEST = 0x95,
        /// <summary>
        /// Sound ready.
        /// </summary>
        [PBrickArgumentListDescription()]
        opSOUNDREADY,
        #endregion
        #region Input commands

        /// <summary>
        ///  Analog to digital converter input value.
        /// reserved.
        /// </summary>
        opInputSample,
        /// <summary>
        /// Input device list.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opINPUTDEVICELIST,
        /// <summary>
        /// Input device.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opINPUTDEVICE,
        /// <summary>
        /// Input device get format.
        /// </summary>
        opInputDeviceGetFormat = 0x9902,
        /// <summary>
        /// Input device calibration min max.
        /// reserved.
        /// </summary>
        opInputDeviceCalMinMax,
        /// <summary>
        /// Input device calibration default.
        /// reserved.
        /// </summary>
        opInputDeviceCalDefault,
        /// <summary>
        /// Input device get type mode.
        /// </summary>
        opInputDeviceGetTypeMode,
        /// <summary>
        /// Input device get symbol.
        /// </summary>
        opInputDeviceGetSymbol,
        /// <summary>
        /// Input device calibration min.
        /// reserved.
        /// </summary>
        opInputDeviceCalMin,
        /// <summary>
        /// Input device calibration max.
        /// reserved.
        /// </summary>
        opInputDeviceCalMax,
        /// <summary>
        ///Input device setup.
        /// </summary>
        opInputDeviceSetup,
        /// <summary>
        /// Input device clear all.
        /// </summary>
        opInputDeviceClrAll,
        /// <summary>
        /// Input device get raw.
        /// Returns raw analog value.
        /// </summary>
        opInputDeviceGetRaw,
        /// <summary>
        /// Input device get name.
        /// </summary>
        opInputDeviceGetName = 0x9915,
        /// <summary>
        /// Input device get mode name.
        /// </summary>
        opInputDeviceGetModeName,
        /// <summary>
        /// Input device set raw.
        /// Set raw analog value.
        /// </summary>
        opInputDeviceSetRaw,
        /// <summary>
        /// Input device get figures.
        /// </summary>
        opInputDeviceGetFigures,
        /// <summary>
        /// Input device get changes.
        /// </summary>
        opInputDeviceGetChanges,
        /// <summary>
        /// Input device clear changes.
        /// </summary>
        opInputDeviceClrChanges,
        /// <summary>
        /// Input device ready percent.
        /// Returns calibrated value.
        /// </summary>
        opInputDeviceReadyPct,
        /// <summary>
        /// Input device ready raw.
        /// Returns raw analog value.
        /// </summary>
        opInputDeviceReadyRaw,
        /// <summary>
        /// Input device ready SI.
        /// Returns calibrated value SI-Units. If no format is set
        /// returns the same as in opInputDeviceReadyRaw.
        /// </summary>
        opInputDeviceReadySI,
        /// <summary>
        /// Input device get min max.
        /// </summary>
        opInputDeviceGetMinMax,
        /// <summary>
        /// Input read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opINPUTREAD = 0x9A,
        /// <summary>
        /// Input test.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opINPUTTEST,
        /// <summary>
        /// Input ready.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opINPUTREADY,
        /// <summary>
        /// Input ready SI.
        /// Reads calibrated values (for defined sensors).
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opINPUTREADSI,
        /// <summary>
        /// Input read ext.
        /// Reads extended.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opINPUTREADEXT,
        /// <summary>
        /// Input write.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opINPUTWRITE,
        #endregion
        #region Output commands

        /// <summary>
        /// Output get type.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opOUTPUTGETTYPE,
        /// <summary>
        /// Output Set type.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opOUTPUTSETTYPE,
        /// <summary>
        /// Output reset.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opOUTPUTRESET,
        /// <summary>
        /// Output stop.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTSTOP,
        /// <summary>
        /// Output power.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTPOWER,
        /// <summary>
        /// Output speed.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTSPEED,
        /// <summary>
        /// Output start.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opOUTPUTSTART,
        /// <summary>
        /// Output polarity.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTPOLARITY,
        /// <summary>
        /// Output read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut, ArgType.VariableOut)]
        opOUTPUTREAD,
        /// <summary>
        /// Output test.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opOUTPUTTEST,
        /// <summary>
        /// Output ready.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opOUTPUTREADY,
        /// <summary>
        /// Output position.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTPOSITION,
        /// <summary>
        /// Output step power.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTSTEPPOWER,
        /// <summary>
        /// Output time power.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTTIMEPOWER,
        /// <summary>
        /// Output step speed.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTSTEPSPEED,
        /// <summary>
        /// Output time speed.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTTIMESPEED,
        /// <summary>
        /// Output step sync.
        /// </summary>
        [PBrickArgumentListDescription()]
        opOUTPUTSTEPSYNC,
        /// <summary>
        /// Output time sync.
        /// </summary>
        [PBrickArgumentListDescription()]
        opOUTPUTTIMESYNC,
        /// <summary>
        /// Output clear count.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer)]
        opOUTPUTCLRCOUNT,
        /// <summary>
        /// Output get count.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.Integer)]
        opOUTPUTGETCOUNT,
        #endregion
        #region File commands

        /// <summary>
        /// File command.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.FileCommand)]
        opFILE = 0xC0,
        /// <summary>
        /// File open append.
        /// </summary>
        opFileOpenAppend = 0xC000,
        /// <summary>
        /// File open read.
        /// </summary>
        opFileOpenRead,
        /// <summary>
        /// File open write.
        /// </summary>
        opFileOpenWrite,
        /// <summary>
        /// File read value.
        /// </summary>
        opFileReadValue,
        /// <summary>
        /// File write value.
        /// </summary>
        opFileWriteValue,
        /// <summary>
        /// File read text.
        /// </summary>
        opFileReadText,
        /// <summary>
        /// File write text.
        /// </summary>
        opFileWriteText,
        /// <summary>
        /// File close.
        /// </summary>
        opFileClose,
        /// <summary>
        /// File load image.
        /// </summary>
        opFileLoadImage,
        /// <summary>
        /// File get handle.
        /// </summary>
        opFileGetHandle,
        /// <summary>
        /// File load picture.
        /// </summary>
        opFileLoadPicture,
        /// <summary>
        /// File get pool.
        /// </summary>
        opFileGetPool,
        /// <summary>
        /// File set log sync time.
        /// </summary>
        opFileSetLogSyncTime,
        /// <summary>
        /// File get folders.
        /// </summary>
        opFileGetFolders,
        /// <summary>
        /// File get log sync time.
        /// </summary>
        opFileGetLogSyncTime,
        /// <summary>
        /// File get sub folder name.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubFolder", Justification = "TODO")]
        opFileGetSubFolderName,
        /// <summary>
        /// File write log.
        /// </summary>
        opFileWriteLog,
        /// <summary>
        /// File close log.
        /// </summary>
        opFileCloseLog,
        /// <summary>
        /// File get image.
        /// </summary>
        opFileGetImage,
        /// <summary>
        /// File get item.
        /// </summary>
        opFileGetItem,
        /// <summary>
        /// File get cache files.
        /// </summary>
        opFileGetCacheFiles,
        /// <summary>
        /// File put cache file.
        /// </summary>
        opFilePutCacheFile,
        /// <summary>
        /// File get cache file.
        /// </summary>
        opFileGetCacheFile,
        /// <summary>
        /// File delete cache file.
        /// </summary>
        opFileDelCacheFile,
        /// <summary>
        /// File delete sub folder.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubFolder", Justification = "TODO")]
        opFileDelSubFolder,
        /// <summary>
        /// File load sound.
        /// </summary>
        opFileLoadSound,
        /// <summary>
        /// File get cache name.
        /// </summary>
        opFileGetCacheName,
        /// <summary>
        /// File open log.
        /// </summary>
        opFileOpenLog,
        /// <summary>
        /// File read bytes.
        /// </summary>
        opFileReadBytes,
        /// <summary>
        /// F ile write bytes.
        /// </summary>
        opFileWriteBytes,
        /// <summary>
        /// File remove.
        /// </summary>
        opFileRemove,
        /// <summary>
        /// File move.
        /// </summary>
        opFileMove,
        /// <summary>
        /// File name command.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [PBrickArgumentListDescription(ArgType.FileNameCommand)]
        opFileName = 0xC6,
        /// <summary>
        /// File name exist.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opFileNameExist = 0xC610,
        /// <summary>
        /// File name total size.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opFileNameTotalSize,
        /// <summary>
        /// File name split.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opFileNameSplit,
        /// <summary>
        /// File name merge.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opFileNameMerge,
        #endregion
        #region Array commands
        /// <summary>
        /// Array command.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.ArrayCommand)]
        opARRAY = 0xC1,
        /// <summary>
        /// Array delete.
        /// </summary>
        opArrayDelete = 0xC100,
        /// <summary>
        /// Array create 8.
        /// </summary>
        opArrayCreate8,
        /// <summary>
        /// Array create 16.
        /// </summary>
        opArrayCreate16,
        /// <summary>
        /// Array create 32.
        /// </summary>
        opArrayCreate32,
        /// <summary>
        /// Array create F.
        /// </summary>
        opArrayCreateF,
        /// <summary>
        /// Array resize.
        /// </summary>
        opArrayResize,
        /// <summary>
        /// Array fill.
        /// </summary>
        opArrayFill,
        /// <summary>
        /// Array copy.
        /// </summary>
        opArrayCopy,
        /// <summary>
        /// Array initialize 8.
        /// </summary>
        opArrayInit8,
        /// <summary>
        /// Array initialize 16.
        /// </summary>
        opArrayInit16,
        /// <summary>
        /// Array initialize 32.
        /// </summary>
        opArrayInit32,
        /// <summary>
        /// Array initialize F.
        /// </summary>
        opArrayInitF,
        /// <summary>
        /// Array size.
        /// </summary>
        opArraySize,
        /// <summary>
        /// Array content read.
        /// </summary>
        opArrayReadContent,
        /// <summary>
        /// Array content write.
        /// </summary>
        opArrayWriteContent,
        /// <summary>
        /// Array size read.
        /// </summary>
        opArrayReadSize,
        /// <summary>
        /// Array write.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opARRAYWRITE = 0xC2,
        /// <summary>
        /// Array read.
        /// </summary>
        [PBrickArgumentListDescription(ArgType.Integer, ArgType.Integer, ArgType.VariableOut)]
        opARRAYREAD = 0xC3,
        /// <summary>
        /// Array append.
        /// </summary>
        opArrayAppend,
        /// <summary>
        /// Memory usage.
        /// reserved
        /// </summary>
        opMemoryUsage = 0xC5,
        #endregion
        #region mailbox
        /// <summary>
        /// Mailbox open.
        /// reserved.
        /// </summary>
        opMailboxOpen = 0xD8,
        /// <summary>
        /// Mailbox write.
        /// reserved.
        /// </summary>
        opMailboxWrite,
        /// <summary>
        /// Mailbox read.
        /// reserved.
        /// </summary>
        opMailboxRead,
        /// <summary>
        /// Mailbox test.
        /// reserved.
        /// </summary>
        opMailboxTest,
        /// <summary>
        /// Mailbox ready.
        /// reserved.
        /// </summary>
        opMailboxReady,
        /// <summary>
        /// Mailbox close.
        /// reserved.
        /// </summary>
        opMailboxClose,
            #endregion
        #region error
        /// <summary>
        /// Fail.
        /// error output
        /// </summary>
        [PBrickArgumentListDescription()]
        opFAIL = 0xFF,
        #endregion

    }//end enum

}//end namespace
