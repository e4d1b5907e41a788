using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class NaturalLogArgPlus1Primitive
	
	/// <summary>
	/// Computes ln(x + 1)
	/// </summary>
	public class NaturalLogArgPlus1Primitive : Primitive
	{
	    /// <summary>
	    /// Shared metadata, assigned once during type initialization.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Position in this list equals the terminal index: output, then x.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1221;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private NaturalLogArgPlus1Primitive(Diagram diagram) : base(diagram)
        {
			// The output is created first, at index 0.
			CreateTerminal(Direction.Output);
			// x is the sole input, at index 1.
			CreateTerminal(Direction.Input);
        }
		
        private NaturalLogArgPlus1Primitive(Diagram newParentDiagram, NaturalLogArgPlus1Primitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the NaturalLogArgPlus1Primitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static NaturalLogArgPlus1Primitive()
        {
			// Two entries in creation order. The range check below assumes exactly this count.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"ln(x+1)",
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
			
			// Takes _terminalData as an argument, so it must run after the list is assigned.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.UnaryMathAndLogic,
				29,
				"Natural Logarithm (Arg +1)",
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
        public static NaturalLogArgPlus1Primitive Create(Diagram diagram)
        {
            // Nodes come only from this factory, because the constructors are private.
            return new NaturalLogArgPlus1Primitive(diagram);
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
            // The upper bound 2 equals the number of entries.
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
            // Requires a Diagram parent; other Node types make the cast throw.
            return new NaturalLogArgPlus1Primitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the ln(x+1) Terminal.
		/// </summary>
		public Terminal LnOfXPlus1Terminal
		{
			get
			{
				// Index 0 is the output.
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
				// Index 1 is the input x.
				return Terminals[1];
			}
		}
        #endregion        
	}
	#endregion
}
