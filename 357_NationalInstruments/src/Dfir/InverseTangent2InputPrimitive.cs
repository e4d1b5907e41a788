using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class InverseTangent2InputPrimitive
	
	/// <summary>
	/// Computes atan (y/x).
	/// </summary>
	public class InverseTangent2InputPrimitive : Primitive
	{
	    /// <summary>
	    /// Shared metadata, assigned once in the static constructor.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Entries are matched to Terminals by position: output, x, y.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1228;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private InverseTangent2InputPrimitive(Diagram diagram) : base(diagram)
        {
			// The output is created first, at index 0.
			CreateTerminal(Direction.Output);
			// x is created before y, so x is index 1 even though the output label lists y first.
			CreateTerminal(Direction.Input);
			// y is index 2. Swapping this call with the one above would exchange the meaning of
			// XTerminal and YTerminal.
			CreateTerminal(Direction.Input);
        }
		
        private InverseTangent2InputPrimitive(Diagram newParentDiagram, InverseTangent2InputPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the InverseTangent2InputPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static InverseTangent2InputPrimitive()
        {
			// Order is atan2 output, x, y. It must match the creation order above, not the
			// argument order in the label.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"atan2(y,x)",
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
				"x",
				1,
				-1,
				true,
				false,
				true,
				false,
				false,
				false,
				false,
				PFTypes.Double
                ),
            
                new TypeSpecificTerminalData(
				"y",
				2,
				-1,
				true,
				false,
				true,
				false,
				false,
				false,
				false,
				PFTypes.Double
                )
			};
			
			// Takes _terminalData, so it has to follow the list assignment.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.NaryMathAndLogic,
				16,
				"Inverse Tangent (2 Input)",
				StaticResourceId,
				3,
				2,
				1,
				4802,
				2,
				0,
				false,
				_terminalData,
				true,
				false,
				true
            );
		}

        /// <summary>
        /// Creates an instance of the primitive in the block diagram.
        /// </summary>
        /// <param name="diagram">Block diagram where the primitive will be placed.</param>
        /// <returns>The new node.</returns>
        public static InverseTangent2InputPrimitive Create(Diagram diagram)
        {
            // The only public way to create the node, because the constructors are private.
            return new InverseTangent2InputPrimitive(diagram);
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
            // The bound 3 must equal the entry count of _terminalData.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            // Requires a Diagram parent; the cast throws for other Node types.
            return new InverseTangent2InputPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the atan2(y,x) Terminal.
		/// </summary>
		public Terminal Atan2Terminal
		{
			get
			{
				// Index 0 is the single output.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the x Terminal.
		/// </summary>
		public Terminal XTerminal
		{
			get
			{
				// Index 1 is x, the first input created.
				return Terminals[1];
			}
		}
		
		/// <summary>
		/// Returns the y Terminal.
		/// </summary>
		public Terminal YTerminal
		{
			get
			{
				// Index 2 is y, the second input created.
				return Terminals[2];
			}
		}
        #endregion        
	}
	#endregion
}
