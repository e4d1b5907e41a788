using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class PolarToReOrImPrimitive
	
	/// <summary>
	/// Converts Polar coordinates to X and Y coordinates for a 2D plot.
	/// </summary>
	public class PolarToReOrImPrimitive : Primitive
	{
	    /// <summary>
	    /// Shared metadata, set once by the static constructor.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Four entries in creation order: y output, x output, theta input, r input.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 23061;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private PolarToReOrImPrimitive(Diagram diagram) : base(diagram)
        {
			// y is created first, so the y output is index 0, ahead of x.
			CreateTerminal(Direction.Output);
			// x is the second output, at index 1.
			CreateTerminal(Direction.Output);
			// Inputs start with theta at index 2.
			CreateTerminal(Direction.Input);
			// r is the last input, at index 3.
			CreateTerminal(Direction.Input);
        }
		
        private PolarToReOrImPrimitive(Diagram newParentDiagram, PolarToReOrImPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the PolarToReOrImPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static PolarToReOrImPrimitive()
        {
			// Entry order y, x, theta, r must match the CreateTerminal calls. Reordering only one
			// side would swap which coordinate each accessor returns.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"y",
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
				"theta",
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
                ),
            
                new TypeSpecificTerminalData(
				"r",
				3,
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
			
			// Must follow the _terminalData assignment, because the list is passed in.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.NaryMathAndLogic,
				30,
				"Polar To Re/Im",
				StaticResourceId,
				4,
				2,
				2,
				4805,
				5,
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
        public static PolarToReOrImPrimitive Create(Diagram diagram)
        {
            // The private constructors leave this factory as the only way to create a node.
            return new PolarToReOrImPrimitive(diagram);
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
            // The bound 4 equals the entry count of _terminalData.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            // Casts to Diagram, which throws InvalidCastException for any other parent type.
            return new PolarToReOrImPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the y Terminal.
		/// </summary>
		public Terminal YTerminal
		{
			get
			{
				// Index 0 is the y output, created first.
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
				// Index 1 is the x output.
				return Terminals[1];
			}
		}
		
		/// <summary>
		/// Returns the theta Terminal.
		/// </summary>
		public Terminal ThetaTerminal
		{
			get
			{
				// Index 2 is the angle input.
				return Terminals[2];
			}
		}
		
		/// <summary>
		/// Returns the r Terminal.
		/// </summary>
		public Terminal RTerminal
		{
			get
			{
				// Index 3 is the radius input.
				return Terminals[3];
			}
		}
        #endregion        
	}
	#endregion
}
