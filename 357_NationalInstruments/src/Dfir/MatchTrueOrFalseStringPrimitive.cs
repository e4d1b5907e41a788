using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class MatchTrueOrFalseStringPrimitive
	
	/// <summary>
	/// Parses the string and looks for the occurrences of either the 'True' string or the 'False' string. If the 'True' string 
	/// occurs earlier in the string string than the 'False' string, the return value is a 1, else it is a 0.
	/// </summary>
	public class MatchTrueOrFalseStringPrimitive : Primitive
	{
	    /// <summary>
	    /// Shared metadata set once by the static constructor.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Five entries in creation order: two outputs, then three string inputs.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1533;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private MatchTrueOrFalseStringPrimitive(Diagram diagram) : base(diagram)
        {
			// Outputs come first. The selection flag is at index 0.
			CreateTerminal(Direction.Output);
			// The output string is at index 1.
			CreateTerminal(Direction.Output);
			// Inputs start at index 2 with the false string, before the true string.
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			// The string to search is the last input, at index 4.
			CreateTerminal(Direction.Input);
        }
		
        private MatchTrueOrFalseStringPrimitive(Diagram newParentDiagram, MatchTrueOrFalseStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the MatchTrueOrFalseStringPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static MatchTrueOrFalseStringPrimitive()
        {
			// Entry order selection, output string, false string, true string, string must mirror
			// the CreateTerminal calls. Swapping the false and true entries would mislabel the
			// inputs.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"selection",
				0,
				-1,
				false,
				true,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Boolean
                ),
            
                new TypeSpecificTerminalData(
				"output string",
				1,
				-1,
				false,
				true,
				false,
				false,
				false,
				false,
				false,
				PFTypes.String
                ),
            
                new TypeSpecificTerminalData(
				"false string",
				2,
				-1,
				true,
				false,
				true,
				false,
				false,
				false,
				false,
				PFTypes.String
                ),
            
                new TypeSpecificTerminalData(
				"true string",
				3,
				-1,
				true,
				false,
				true,
				false,
				false,
				false,
				false,
				PFTypes.String
                ),
            
                new TypeSpecificTerminalData(
				"string",
				4,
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
			
			// Must follow the _terminalData assignment, which it consumes.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.String,
				31,
				"Match True/False String",
				StaticResourceId,
				5,
				3,
				2,
				4807,
				7,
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
        public static MatchTrueOrFalseStringPrimitive Create(Diagram diagram)
        {
            // The only public creation path, because both instance constructors are private.
            return new MatchTrueOrFalseStringPrimitive(diagram);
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
            // The bound 5 matches the entry count. Indices outside 0..4 are rejected.
            Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            // Requires a Diagram parent; the cast throws for any other Node type.
            return new MatchTrueOrFalseStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the selection Terminal Terminal.
		/// </summary>
		public Terminal SelectionTerminal
		{
			get
			{
				// Index 0 is the Boolean selection output.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the output string Terminal Terminal.
		/// </summary>
		public Terminal OutputStringTerminal
		{
			get
			{
				// Index 1 is the second output.
				return Terminals[1];
			}
		}
		
		/// <summary>
		/// Returns the false string Terminal Terminal.
		/// </summary>
		public Terminal FalseStringTerminal
		{
			get
			{
				// Index 2 is the false string, which comes before the true string in terminal
				// order.
				return Terminals[2];
			}
		}
		
		/// <summary>
		/// Returns the true string Terminal Terminal.
		/// </summary>
		public Terminal TrueStringTerminal
		{
			get
			{
				// Index 3 is the true string.
				return Terminals[3];
			}
		}
		
		/// <summary>
		/// Returns the string Terminal Terminal.
		/// </summary>
		public Terminal StringTerminal
		{
			get
			{
				// Index 4 is the searched string, the final input.
				return Terminals[4];
			}
		}
        #endregion        
	}
	#endregion
}
