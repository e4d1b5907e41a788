using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class FractOrExpStringToNumberPrimitive
	
	/// <summary>
	/// Converts the fraction or exponential formatted number that begins at the offset past the beginning of the string into a double-precision floating-point number.
	/// </summary>
	public class FractOrExpStringToNumberPrimitive : Primitive
	{
	    /// <summary>
	    /// Metadata shared across all instances and set once when the type is initialized.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Six entries, one per terminal, in creation order: two outputs, then four inputs.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1187;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private FractOrExpStringToNumberPrimitive(Diagram diagram) : base(diagram)
        {
			// Both outputs are created before any input. The accessors assume number at 0 and
			// offset past number at 1.
			CreateTerminal(Direction.Output);
			// The second output, at index 1, matches the "offset past number" entry.
			CreateTerminal(Direction.Output);
			// Inputs start at index 2 with the decimal point flag.
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			// The last input, at index 5, is the string being parsed.
			CreateTerminal(Direction.Input);
        }
		
        private FractOrExpStringToNumberPrimitive(Diagram newParentDiagram, FractOrExpStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the FractOrExpStringToNumberPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static FractOrExpStringToNumberPrimitive()
        {
			// Entry order must mirror the six CreateTerminal calls. Inserting a terminal requires
			// updating this list, the range check and every later accessor index.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"number",
				0,
				-1,
				false,
				true,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Double
                ),
            
                new TypeSpecificTerminalData(
				"offset past number",
				1,
				-1,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Int32
                ),
            
                new TypeSpecificTerminalData(
				"use system decimal point (T)",
				2,
				-1,
				true,
				false,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Boolean
                ),
            
                new TypeSpecificTerminalData(
				"default (0 DBL)",
				3,
				-1,
				true,
				false,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Double
                ),
            
                new TypeSpecificTerminalData(
				"offset",
				4,
				-1,
				true,
				false,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Int32
                ),
            
                new TypeSpecificTerminalData(
				"string",
				5,
				-1,
				true,
				false,
				true,
				false,
				false,
				false,
				false,
				PFTypes.String
                )
			};
			
			// Must stay after the _terminalData assignment, because it takes the list as an
			// argument.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.String,
				81,
				"Fract/Exp String To Number",
				StaticResourceId,
				6,
				4,
				2,
				4832,
				32,
				0,
				false,
				_terminalData,
				true,
				false,
				false
            );
		}

        /// <summary>
        /// Creates an instance of the primitive in the block diagram.
        /// </summary>
        /// <param name="diagram">Block diagram where the primitive will be placed.</param>
        /// <returns>The new node.</returns>
        public static FractOrExpStringToNumberPrimitive Create(Diagram diagram)
        {
            // Instance constructors are private, so nodes come only from this factory.
            return new FractOrExpStringToNumberPrimitive(diagram);
        }
        /// <summary>
        /// Abstract property.  Implement to return the value of StaticResourceId in the derived class.
        /// </summary>
        public override int ResourceId 
        { 
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// StaticTypeSpecificData (as an instance of TypeSpecificPrimitiveData).
        /// Serializable class that contains information about the node.
        /// Unused for user-interface primitives.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
		    get
		    {
                return _primitiveData;
		    }
	    }
		
		/// <summary>
        /// TypeSpecificPrimitiveData (as an instance of TypeSpecificPrimitiveData).
        /// Serializable class that contains information about the node.
        /// Unused for user-interface primitives.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
		    get
		    {
		        return StaticTypeSpecificData;
		    }
	    }

        /// <summary>
        /// StaticGetTypeSpecificTerminalData returns the the TypeSpecificTerminalData for
        /// the given index. Index is zero-based.
        /// </summary>
        /// <remarks>
		/// <note>This method is static, and can be used without an instance of Node.</note>
        /// </remarks>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>An instance of TypeSpecificTerminalData for the terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 6 equals the number of terminal entries. Other indices are rejected before
            // the list lookup.
            Verifier.Verify(index, index < 6 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

            return  _terminalData[index];
        }
        /// <summary>
        /// GetTypeSpecificTerminalData returns the the TypeSpecificTerminalData for
        /// the given index. Index is zero-based.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>An instance of TypeSpecificTerminalData for the terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Creates a deep copy of this node.
        /// Do not use this directly; instead, use node.Copy()
        /// </summary>
        /// <param name="newParentNode">The Diagram or Structure that the copied node will belong to.
        /// Typically this is the node the call to copy was invoked on.</param>
        /// <param name="copyInfo">A container that tracks state from the invocation of the call to Copy.
        /// This set of information is needed to correctly copy transient information like selection and
        /// annotation information.</param>
        /// <returns>A new Node which is a copy of this node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
        {
            // Casts the new parent to Diagram; a non-Diagram parent throws InvalidCastException.
            return new FractOrExpStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the number Terminal Terminal.
		/// </summary>
		public Terminal NumberTerminal
		{
			get
			{
				// Index 0 is the first output, the parsed number.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the offset past number Terminal Terminal.
		/// </summary>
		public Terminal OffsetPastNumberTerminal
		{
			get
			{
				// Index 1 is the second output.
				return Terminals[1];
			}
		}
		
		/// <summary>
		/// Returns the use system decimal point (T) Terminal Terminal.
		/// </summary>
		public Terminal UseSystemDecimalPointTerminal
		{
			get
			{
				// Index 2 is the first input.
				return Terminals[2];
			}
		}
		
		/// <summary>
		/// Returns the default (0 DBL) Terminal Terminal.
		/// </summary>
		public Terminal DefaultTerminal
		{
			get
			{
				// Index 3 matches the "default (0 DBL)" entry.
				return Terminals[3];
			}
		}
		
		/// <summary>
		/// Returns the offset Terminal Terminal.
		/// </summary>
		public Terminal OffsetTerminal
		{
			get
			{
				// Index 4 matches the "offset" entry.
				return Terminals[4];
			}
		}
		
		/// <summary>
		/// Returns the string Terminal Terminal.
		/// </summary>
		public Terminal StringTerminal
		{
			get
			{
				// Index 5 is the final input, the string itself.
				return Terminals[5];
			}
		}
        #endregion        
	}
	#endregion
}
