using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class FlattenToXMLPrimitive
	
	/// <summary>
	/// Flattens any data the data in the Any input to a non-simplified XML with type information.
	/// If you want a simplified XML, you should flatten to a pstring and coerce it to an XML class.
	/// </summary>
	public class FlattenToXMLPrimitive : Primitive
	{
	    /// <summary>
	    /// Assigned once in the static constructor and returned for every instance.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Entries line up by position with Terminals. The numbers inside each entry are not list
		/// positions, since the entries carry 2 and 6.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 8400;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private FlattenToXMLPrimitive(Diagram diagram) : base(diagram)
        {
			// Output first, so the xml string terminal is index 0.
			CreateTerminal(Direction.Output);
			// The any-typed input becomes index 1.
			CreateTerminal(Direction.Input);
        }
		
        private FlattenToXMLPrimitive(Diagram newParentDiagram, FlattenToXMLPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the FlattenToXMLPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static FlattenToXMLPrimitive()
        {
			// The first entry (xml string) describes Terminals[0] and the second (anything)
			// describes Terminals[1]. List position, not the number inside the entry, decides the
			// match.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"xml string",
				2,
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
				"anything",
				6,
				-1,
				true,
				false,
				true,
				false,
				false,
				false,
				false,
				PFTypes.Void
                )
			};
			
			// Depends on _terminalData already being set, so it must stay after the list
			// assignment.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Miscellaneous,
				85,
				"Flatten To XML",
				StaticResourceId,
				2,
				1,
				1,
				4812,
				12,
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
        public static FlattenToXMLPrimitive Create(Diagram diagram)
        {
            // The only public entry point for creating this node, because the constructors are
            // private.
            return new FlattenToXMLPrimitive(diagram);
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
            // Allows only 0 and 1, the two list entries. Keep this bound equal to
            // _terminalData.Count.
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
            // Requires newParentNode to be a Diagram; the cast throws otherwise.
            return new FlattenToXMLPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the xml string Terminal Terminal.
		/// </summary>
		public Terminal XmlStringTerminal
		{
			get
			{
				// Index 0 is the output created first.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the anything Terminal Terminal.
		/// </summary>
		public Terminal AnythingTerminal
		{
			get
			{
				// Index 1 is the input created second.
				return Terminals[1];
			}
		}
        #endregion        
	}
	#endregion
}
