using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class RandomNumber0To1Primitive
	
	/// <summary>
	/// Returns a random number in the range [0.0 to 1.0), that's including 0.
	/// </summary>
	public class RandomNumber0To1Primitive : Primitive
	{
	    /// <summary>
	    /// Shared metadata, set once when the type is initialized.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Holds a single entry, because the node has only one terminal.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1070;

        /// <summary> Creates the primitive and its terminal on the given diagram.</summary>
        private RandomNumber0To1Primitive(Diagram diagram) : base(diagram)
        {
			// The only terminal is an output. The node has no inputs, so nothing is wired into it.
			CreateTerminal(Direction.Output);
        }
		
        private RandomNumber0To1Primitive(Diagram newParentDiagram, RandomNumber0To1Primitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the RandomNumber0To1Primitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static RandomNumber0To1Primitive()
        {
			// One entry for the single output, at index 0.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"number (0 to 1)",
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
                )
			};
			
			// Must follow the _terminalData assignment, because it receives the list.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Miscellaneous,
				12,
				"Random Number (0-1)",
				StaticResourceId,
				1,
				0,
				1,
				4800,
				0,
				0,
				false,
				_terminalData,
				false,
				false,
				false
            );
		}

        /// <summary>
        /// Creates an instance of the primitive in the block diagram.
        /// </summary>
        /// <param name="diagram">Block diagram where the primitive will be placed.</param>
        /// <returns>The new node.</returns>
        public static RandomNumber0To1Primitive Create(Diagram diagram)
        {
            // Constructors are private, so new nodes come only from this factory.
            return new RandomNumber0To1Primitive(diagram);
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
            // Only index 0 passes, because the list holds one entry.
            Verifier.Verify(index, index < 1 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            // Requires a Diagram parent; a parent of another Node type throws
            // InvalidCastException.
            return new RandomNumber0To1Primitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the number (0 to 1) Terminal Terminal.
		/// </summary>
		public Terminal Number0To1Terminal
		{
			get
			{
				// Index 0 is the sole terminal, the output.
				return Terminals[0];
			}
		}
        #endregion        
	}
	#endregion
}
