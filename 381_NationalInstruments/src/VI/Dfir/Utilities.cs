using System;
using System.Collections.Generic;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.VI.DataTypes;

using PF = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Provides utility methods so we don't have to duplicate them.
	/// </summary>
	public static class Utilities
	{
		/// <summary>
		/// Creates a Register Session primitive.
		/// </summary>
		/// <param name="diagram">
		/// The diagram that will contain the Register Session primitive.
		/// </param>
		/// <param name="refnumDataType">
		/// The data type of the refnum.
		/// </param>
		/// <param name="refnum">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the refnum.  This terminal is a data sink.
		/// </param>
		/// <param name="errorIn">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the error input.  This terminal is a data sink.
		/// </param>
		/// <param name="session">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the session reference.  This terminal is a data sink.
		/// </param>
		/// <param name="duplicateRefnum">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the duplicate refnum.  This terminal is a data source.
		/// </param>
		/// <param name="errorOut">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the error output.  This terminal is a data source.
		/// </param>
		public static ICollection<Node> CreateRegisterSessionPrimitive(
			Diagram diagram,
			ValriTor refnumDataType,
			out Terminal refnum,
			out Terminal errorIn,
			out Terminal session,
			out Terminal duplicateRefnum,
			out Terminal errorOut)
		{
			// Passing an empty name makes the refnum anonymous, since the named overload only
			// encodes a name when one is given.
			return CreateRegisterSessionPrimitive(
				diagram,
				refnumDataType,
				string.Empty,
				out refnum,
				out errorIn,
				out session,
				out duplicateRefnum,
				out errorOut);
		}

		/// <summary>
		/// Creates a Register Session primitive.
		/// </summary>
		/// <param name="diagram">
		/// The diagram that will contain the Register Session primitive.
		/// </param>
		/// <param name="refnumDataType">
		/// The data type of the refnum.
		/// </param>
		/// <param name="refnumName">
		/// The name of the refnum.  If this is null or empty,
		/// the refnum is anonymous.
		/// </param>
		/// <param name="refnum">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the refnum.  This terminal is a data sink.
		/// </param>
		/// <param name="errorIn">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the error input.  This terminal is a data sink.
		/// </param>
		/// <param name="session">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the session reference.  This terminal is a data sink.
		/// </param>
		/// <param name="duplicateRefnum">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the duplicate refnum.  This terminal is a data source.
		/// </param>
		/// <param name="errorOut">
		/// When this method returns, contains a terminal of the Register Session primitive
		/// that represents the error output.  This terminal is a data source.
		/// </param>
		public static ICollection<Node> CreateRegisterSessionPrimitive(
			Diagram diagram,
			ValriTor refnumDataType,
			string refnumName,
			out Terminal refnum,
			out Terminal errorIn,
			out Terminal session,
			out Terminal duplicateRefnum,
			out Terminal errorOut)
		{
			// Every node created here is collected so the caller can associate or remove the whole
			// decomposition as one group.
			List<Node> newNodes = new List<Node>();

			// The primitive has 7 terminals; the code below addresses them by fixed index, so the
			// count and the index map must change together.
			LegacyPrimitive primitive = LegacyPrimitive.Create(
				diagram,
				"Register Session",
				2319,
				false,
				false,
				7);
			newNodes.Add(primitive);

			// refnum
			// Register Session allocates a normal refnum.  Normally we use
			// SetTerminalToRefnum to set the refnum type, but Register Session actually differs
			// since it is an inout for LVOOP refnums.
			refnum = primitive.Terminals[6];
			// The refnum is set as a sink with the caller's type directly, not through the usual
			// refnum helper, because for LVOOP this terminal acts as an inout.
			refnum.Direction = Direction.Input;
			refnum.DataType = refnumDataType;

			// refnum name
			Terminal refnumNameInput = primitive.Terminals[5];
			refnumNameInput.Direction = Direction.Input;
			refnumNameInput.DataType = PF.String;

			// An empty string is wired when no name is given, so the name input is always
			// connected.
			string textToEncode = string.Empty;
			if (!string.IsNullOrEmpty(refnumName))
			{
				// A fresh GUID is prefixed, split from the name by the 0x1D group separator, so
				// two registrations with the same name still get distinct text.
				textToEncode = Guid.NewGuid() + "\u001D" + refnumName;
			}
			Constant refnumNameConstant = DecompositionAssociatorHelper.CreateAndAddConstant(newNodes, diagram, textToEncode, PF.String);
			WiringHelpers.WireTogether(refnumNameConstant.OutputTerminal, refnumNameInput);

			// session
			// Register Session outputs an int32 with session reference.  We use a autoboxed
			// conversion node between the int32 and uint64 to match reference counting API.
			session = primitive.Terminals[4];
			session.Direction = Direction.Input;
			// The primitive's own session terminal is typed UInt64 and fed from the converter, so
			// the session reaches the primitive as 64 bits.
			session.DataType = PF.UInt64;

			ToUnsigned64BitIntegerPrimitive convertSessionIdInt32ToUInt64Primitive =
				ToUnsigned64BitIntegerPrimitive.Create(diagram);
			newNodes.Add(convertSessionIdInt32ToUInt64Primitive);

			// The converter's input is typed UInt32 and its output UInt64, widening a 32-bit
			// session id to 64 bits.
			convertSessionIdInt32ToUInt64Primitive.NumberTerminal.DataType = PF.UInt32;
			convertSessionIdInt32ToUInt64Primitive.UnsignedSixtyFourBitIntegerTerminal.DataType = PF.UInt64;

			WiringHelpers.WireTogether(convertSessionIdInt32ToUInt64Primitive.UnsignedSixtyFourBitIntegerTerminal, session);

			// The out parameter is moved to the converter's input, so callers wire a 32-bit
			// session and never touch the primitive's 64-bit terminal.
			session = convertSessionIdInt32ToUInt64Primitive.NumberTerminal;

			// Input error.
			errorIn = primitive.Terminals[3];
			errorIn.Direction = Direction.Input;
			errorIn.DataType = PF.Error;

			// Refcount control argument.
			Terminal refCountMode = primitive.Terminals[2];
			refCountMode.Direction = Direction.Input;
			refCountMode.DataType = PF.Int32;

			// Mode 0 is always wired to the refcount input; callers cannot choose another mode
			// through this helper.
			Constant constZeroExternalHandleRefcountMode = DecompositionAssociatorHelper.CreateAndAddConstant(newNodes, diagram, 0, PF.Int32);
			WiringHelpers.WireTogether(constZeroExternalHandleRefcountMode.OutputTerminal, refCountMode);

			// Duplicate refnum.
			duplicateRefnum = primitive.Terminals[1];
			duplicateRefnum.Direction = Direction.Output;
			duplicateRefnum.DataType = refnumDataType;

			// Output error.
			errorOut = primitive.Terminals[0];
			errorOut.Direction = Direction.Output;
			errorOut.DataType = PF.Error;

			// The list holds the primitive, the name constant, the converter and the mode
			// constant, in that order.
			return newNodes;
		}

		#region VI File Object

		/// <summary>
		/// Creates a primitive that can register a refnum to a session.
		/// </summary>
		/// <param name="diagram">
		/// The diagram that will contain the primitive.
		/// </param>
		/// <param name="refnumDataType">
		/// The type of the refnum.
		/// </param>
		/// <param name="refnumIn">
		/// When this method returns, contains a refnum input for the primitive.
		/// </param>
		/// <param name="sessionOut">
		/// When this method returns, contains a session output for the primitive.
		/// </param>
		/// <param name="errorIn">
		/// When this method returns, contains an error input for the primitive.
		/// </param>
		/// <param name="errorOut">
		/// When this method returns, contains an error output for the primitive.
		/// </param>
		public static void CreateRefnumToSessionPrimitive(
			Diagram diagram,
			ValriTor refnumDataType,
			out Terminal refnumIn,
			out Terminal sessionOut,
			out Terminal errorIn,
			out Terminal errorOut)
		{
			// The primitive has 4 terminals, mapped below as 3 refnum in, 2 error in, 1 session
			// out and 0 error out.
			LegacyPrimitive primitive = LegacyPrimitive.Create(
				diagram,
				"Refnum to Session",
				2306,
				false,
				true,
				4);

			refnumIn = primitive.Terminals[3];
			refnumIn.Direction = Direction.Input;
			refnumIn.DataType = refnumDataType;

			sessionOut = primitive.Terminals[1];
			sessionOut.Direction = Direction.Output;
			// The session comes out as UInt64 directly, with no conversion node as in Register
			// Session.
			sessionOut.DataType = PF.UInt64;

			errorIn = primitive.Terminals[2];
			errorIn.Direction = Direction.Input;
			errorIn.DataType = PF.Error;

			errorOut = primitive.Terminals[0];
			errorOut.Direction = Direction.Output;
			errorOut.DataType = PF.Error;
		}

		/// <summary>
		/// Creates a primitive that can register a refnum to a session.
		/// </summary>
		/// <param name="diagram">
		/// The diagram that will contain the primitive.
		/// </param>
		/// <param name="refnumDataType">
		/// The type of the refnum.
		/// </param>
		/// <param name="refnumIn">
		/// When this method returns, contains a refnum input for the primitive.
		/// </param>
		/// <param name="refnumOut">
		/// When this method returns, contains a refnum output for the primitive.
		/// </param>
		/// <param name="sessionOut">
		/// When this method returns, contains a session output for the primitive.
		/// </param>
		/// <param name="errorIn">
		/// When this method returns, contains an error input for the primitive.
		/// </param>
		/// <param name="errorOut">
		/// When this method returns, contains an error output for the primitive.
		/// </param>
		public static void CreateRefnumToSessionPrimitive(
			Diagram diagram,
			ValriTor refnumDataType,
			out Terminal refnumIn,
			out Terminal refnumOut,
			out Terminal sessionOut,
			out Terminal errorIn,
			out Terminal errorOut)
		{
			Terminal primitiveRefnumIn;
			Terminal primitiveSessionOut;
			Terminal primitiveErrorIn;
			Terminal primitiveErrorOut;
			// The plain overload is reused; this one only adds a pass-through that gives a
			// separate refnum output.
			CreateRefnumToSessionPrimitive(
				diagram,
				refnumDataType,
				out primitiveRefnumIn,
				out primitiveSessionOut,
				out primitiveErrorIn,
				out primitiveErrorOut);

			// We need to convert the refnum input to a refnum output because the refnum output isn't always the same type as the refnum input, for example in LVOOP.
			FlatSequenceFrame flatSequenceFrame = FlatSequenceFrame.Create(diagram);

			// Both tunnels use the same type on both sides; the frame passes the refnum through
			// while giving the caller a distinct source terminal.
			Tunnel refnumIn2out = flatSequenceFrame.CreateTunnel(Direction.Input, TunnelMode.LastValue, refnumDataType, refnumDataType);
			Tunnel refnumOut2out = flatSequenceFrame.CreateTunnel(Direction.Output, TunnelMode.LastValue, refnumDataType, refnumDataType);

			// Inside the frame the input tunnel feeds the output tunnel directly, so the refnum
			// leaves unchanged.
			WiringHelpers.WireTogether(refnumIn2out.GetInnerTerminal(0), refnumOut2out.GetInnerTerminal(0));

			// The caller wires into the frame, not the primitive; the primitive's own refnum input
			// is fed from the frame's output below.
			refnumIn = refnumIn2out.GetOuterTerminal();
			refnumOut = refnumOut2out.GetOuterTerminal();

			// Now convert the refnum to a session.
			WiringHelpers.WireTogether(refnumOut, primitiveRefnumIn);

			// Return outputs from refnum to session primitive.
			sessionOut = primitiveSessionOut;
			// The error terminals are those of the inner primitive; the frame is not on the error
			// path.
			errorIn = primitiveErrorIn;
			errorOut = primitiveErrorOut;
		}

		/// <summary>
		/// Sets the terminal type to either a byte stream file refnum or a path,
		/// depending on the target.
		/// </summary>
		/// <param name="fileTerminal">
		/// The terminal to set to byte stream file refnum.
		/// </param>
		/// <param name="target">
		/// The semantic analysis target info used to determine whether the target
		/// supports byte stream file refnum.
		/// </param>
		public static void SetTerminalToByteStreamFileRefnumOrPath(Terminal fileTerminal, ISemanticAnalysisTargetInfo target)
		{
			// ConvertTo starts from the terminal's current type and may rewrite it toward a byte
			// stream refnum.
			ValriTor desiredType = fileTerminal.DataType;
			if (!SemanticAnalysisTools.ConvertTo(target, ref desiredType, VITypes.ByteStreamFileRefnum))
			{
				// When the target cannot take a byte stream refnum, the terminal falls back to a
				// path.
				desiredType = PF.Path;
			}
			fileTerminal.DataType = desiredType;
		}
		#endregion
	}
}
