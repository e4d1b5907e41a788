using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class IsFloatingPointEqualPrimitive
	
	/// <summary>
	/// Compares two floating point values with a third floating point tolerance.  If the
	/// absolute value of x-y is less than the tolerance, the function returns true.  If
	/// something is wrong on the inputs (like tolerance is non positive), a false is returned.
	/// </summary>
	public class IsFloatingPointEqualPrimitive : Primitive
	{
	    /// <summary>
	    /// Set once by the static constructor and shared by every instance.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// One entry per terminal in creation order: result, y, tolerance, x.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 23064;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private IsFloatingPointEqualPrimitive(Diagram diagram) : base(diagram)
        {
			// The Boolean result is created first, at index 0.
			CreateTerminal(Direction.Output);
			// The first input, y, takes index 1.
			CreateTerminal(Direction.Input);
			// The tolerance, an input, takes index 2 between y and x.
			CreateTerminal(Direction.Input);
			// x is created last, at index 3, so x and y are not adjacent in terminal order.
			CreateTerminal(Direction.Input);
        }
		
        private IsFloatingPointEqualPrimitive(Diagram newParentDiagram, IsFloatingPointEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the IsFloatingPointEqualPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static IsFloatingPointEqualPrimitive()
        {
			// Entry order y, tolerance, x must match the input creation order. Reordering the list
			// without the CreateTerminal calls would mislabel the terminals.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"x ~ y?",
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
				"y",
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
				"tolerance",
				2,
				-1,
				true,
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
			
			// Must follow the _terminalData assignment, because the list is an argument here.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.NaryMathAndLogic,
				32,
				"Floating Point Equal?",
				StaticResourceId,
				4,
				3,
				1,
				4804,
				4,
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
        public static IsFloatingPointEqualPrimitive Create(Diagram diagram)
        {
            // Constructors are private, so this factory is the only way to create a node.
            return new IsFloatingPointEqualPrimitive(diagram);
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
            // The bound 4 equals the number of entries. Keep the two in step when adding
            // terminals.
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
            // The cast demands a Diagram parent and throws InvalidCastException otherwise.
            return new IsFloatingPointEqualPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the x ~ y? Terminal.
		/// </summary>
		public Terminal IsXFloatingPointEqualsYTerminal
		{
			get
			{
				// Index 0 is the Boolean output.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the y Terminal.
		/// </summary>
		public Terminal YTerminal
		{
			get
			{
				// Index 1 is y, the first input.
				return Terminals[1];
			}
		}
		
		/// <summary>
		/// Returns the tolerance Terminal.
		/// </summary>
		public Terminal ToleranceTerminal
		{
			get
			{
				// Index 2 is the tolerance input.
				return Terminals[2];
			}
		}
		
		/// <summary>
		/// Returns the x Terminal.
		/// </summary>
		public Terminal XTerminal
		{
			get
			{
				// Index 3 is x, the last terminal.
				return Terminals[3];
			}
		}
        #endregion        
	}
	#endregion
}
