using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class ExponentialArgMinus1Primitive
	
	/// <summary>
	/// Computes exp(x) -1
	/// </summary>
	public class ExponentialArgMinus1Primitive : Primitive
	{
	    /// <summary>
	    /// Metadata shared by all instances and assigned once in the static constructor, before any
	    /// member of the class is first used.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Position i in this list describes Terminals[i]. It must stay in the same order as the
		/// constructor creates terminals.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1222;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private ExponentialArgMinus1Primitive(Diagram diagram) : base(diagram)
        {
			// The output is created first, so it gets index 0. ExpOfXMinus1Terminal relies on
			// this.
			CreateTerminal(Direction.Output);
			// The single input x becomes index 1, matching the second entry of _terminalData.
			CreateTerminal(Direction.Input);
        }
		
        private ExponentialArgMinus1Primitive(Diagram newParentDiagram, ExponentialArgMinus1Primitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the ExponentialArgMinus1Primitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static ExponentialArgMinus1Primitive()
        {
			// Two entries, output then input, in the same order the terminals are created. The
			// range check below assumes exactly two.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"exp(x) -1",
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
                )
			};
			
			// Must run after _terminalData is assigned, because the list is passed in. The reverse
			// order would hand over null.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.UnaryMathAndLogic,
				31,
				"Exponential (Arg) -1",
				StaticResourceId,
				2,
				1,
				1,
				4801,
				1,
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
        public static ExponentialArgMinus1Primitive Create(Diagram diagram)
        {
            // Instance constructors are private, so callers must create nodes through this
            // factory.
            return new ExponentialArgMinus1Primitive(diagram);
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
            // The upper bound 2 matches the two entries in _terminalData. Negative or larger
            // indices are rejected before the list is read.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            // Casts the new parent to Diagram. A parent of any other Node type throws
            // InvalidCastException.
            return new ExponentialArgMinus1Primitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the exp(x) -1 Terminal.
		/// </summary>
		public Terminal ExpOfXMinus1Terminal
		{
			get
			{
				// Index 0 is the output created first in the constructor.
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
				// Index 1 is the only input.
				return Terminals[1];
			}
		}
        #endregion        
	}
	#endregion
}
