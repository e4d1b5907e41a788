using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class IsHexDigitPrimitive
	
	/// <summary>
	/// Determines whether the character passed in is a valid hex digit or not. The term valid hex digit means the character lies in the range [0-9],[A-F] or [a-f]
	/// </summary>
	public class IsHexDigitPrimitive : Primitive
	{
	    /// <summary>
	    /// Shared metadata, assigned once at type initialization.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Two entries: the Boolean output, then the string input.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1123;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private IsHexDigitPrimitive(Diagram diagram) : base(diagram)
        {
			// The output is created first and is read as IsHexTerminal at index 0.
			CreateTerminal(Direction.Output);
			// The character input is a string-typed terminal at index 1.
			CreateTerminal(Direction.Input);
        }
		
        private IsHexDigitPrimitive(Diagram newParentDiagram, IsHexDigitPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the IsHexDigitPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static IsHexDigitPrimitive()
        {
			// Entries must stay in creation order, output then input, for the positional lookup to
			// hold.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"hex?",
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
				"char",
				1,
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
			
			// Depends on _terminalData, so it must remain after the list is built.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Comparison,
				63,
				"Hex Digit?",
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
				false
            );
		}

        /// <summary>
        /// Creates an instance of the primitive in the block diagram.
        /// </summary>
        /// <param name="diagram">Block diagram where the primitive will be placed.</param>
        /// <returns>The new node.</returns>
        public static IsHexDigitPrimitive Create(Diagram diagram)
        {
            // Instance constructors are private, so this factory is the sole creation path.
            return new IsHexDigitPrimitive(diagram);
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
            // Accepts only 0 and 1, the indices of the two entries.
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
            // Casts the parent to Diagram; other Node types throw InvalidCastException.
            return new IsHexDigitPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the hex? Terminal Terminal.
		/// </summary>
		public Terminal IsHexTerminal
		{
			get
			{
				// Index 0 is the output.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the char Terminal Terminal.
		/// </summary>
		public Terminal CharTerminal
		{
			get
			{
				// Index 1 is the input.
				return Terminals[1];
			}
		}
        #endregion        
	}
	#endregion
}
