/*
 * Places a legacy "Refnum to Session" primitive on a diagram and gives each of its four terminals
 * a direction and type: a refnum input of the caller's type, a UInt64 session output, and error in
 * and out. CreateInFrame also builds a flat sequence frame whose refnum input tunnel is wired
 * straight to its output tunnel inside. The frame's outer output then feeds the primitive's refnum
 * input.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.DataTypes;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    public static class RefnumToSessionPrimitive
    {
        public static void Create(
            Diagram diagram, ValriTor refnumDataType,
            out Terminal refnumIn, out Terminal sessionOut,
            out Terminal errorIn, out Terminal errorOut)
        {
            var primitive = LegacyPrimitive.Create(diagram, "Refnum to Session", 2306, false, true, 4);
            // Terminal indices do not follow role order: 3 is the refnum input, 1 the session
            // output, 2 error in and 0 error out.
            refnumIn = primitive.Terminals[3];
            refnumIn.Direction = Direction.Input;
            refnumIn.DataType = refnumDataType;
            sessionOut = primitive.Terminals[1];
            sessionOut.Direction = Direction.Output;
            sessionOut.DataType = PFTypes.UInt64;

            errorIn = primitive.Terminals[2];
            errorIn.Direction = Direction.Input;
            errorIn.DataType = PFTypes.Error;

            errorOut = primitive.Terminals[0];
            errorOut.Direction = Direction.Output;
            errorOut.DataType = PFTypes.Error;
        }

        public static void CreateInFrame(
            Diagram diagram, ValriTor refnumDataType,
            out Terminal refnumIn, out Terminal refnumOut, out Terminal sessionOut,
            out Terminal errorIn, out Terminal errorOut)
        {
            Create(diagram, refnumDataType, out Terminal refnumInTerm, out sessionOut, out errorIn, out errorOut);
            
            // Construct the sequence frame
            var sequenceFrame = FlatSequenceFrame.Create(diagram);
            var refnumInTunnel = sequenceFrame.CreateTunnel(Direction.Input, TunnelMode.LastValue, refnumDataType, refnumDataType);
            var refnumOutTunnel = sequenceFrame.CreateTunnel(Direction.Output, TunnelMode.LastValue, refnumDataType, refnumDataType);
            
            // Wire the ref assigns through the frame
            WiringHelpers.WireTogether(refnumInTunnel.GetInnerTerminal(0), refnumOutTunnel.GetInnerTerminal(0));

            // Setup outer terminal mappings
            refnumIn = refnumInTunnel.GetOuterTerminal();
            refnumOut = refnumOutTunnel.GetOuterTerminal(); 
            // The frame's outer output is both returned as refnumOut and wired into the primitive,
            // so callers connect the refnum to the frame's refnumIn rather than to the primitive
            // itself.
            WiringHelpers.WireTogether(refnumOut, refnumInTerm);
        }
    }
}
