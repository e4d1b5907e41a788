using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	#region Class DateOrTimeToTimestampPrimitive
	
	/// <summary>
	/// Converts a date time record into a time stamp.
	/// </summary>
	public class DateOrTimeToTimestampPrimitive : Primitive
	{
	    /// <summary>
	    /// Shared by every instance of this primitive and set once by the static constructor, so no
	    /// instance ever carries its own metadata.
	    /// </summary>
	    private static TypeSpecificPrimitiveData _primitiveData;
		
		/// <summary>
		/// Entry i describes Terminals[i]. The order must match the CreateTerminal calls in the
		/// instance constructor.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;

		/// <summary>
		/// The resource id of this primitive.
		/// </summary>
		public const int StaticResourceId = 1308;

        /// <summary> Creates the primitive and its terminals on the given diagram.</summary>
        private DateOrTimeToTimestampPrimitive(Diagram diagram) : base(diagram)
        {
			// Terminals are created output first, then inputs. The index accessors below and the
			// entries in _terminalData depend on this exact order.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			// The third terminal becomes index 2, the date time record input. Reordering these
			// calls would silently swap which terminal each accessor returns.
			CreateTerminal(Direction.Input);
        }
		
        private DateOrTimeToTimestampPrimitive(Diagram newParentDiagram, DateOrTimeToTimestampPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
             // Copy-constructor does nothing more than base() does.
		}

        /// <summary>
        /// Static constructor for the DateOrTimeToTimestampPrimitive class.
        /// This includes instantiation of TypeSpecificPrimitiveData.
        /// </summary>
        static DateOrTimeToTimestampPrimitive()
        {
			// The entries follow the terminal order: time stamp output, UTC flag input, date time
			// record input. Adding or removing an entry requires updating the bound in
			// GetStaticTypeSpecificTerminalData.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
            
                new TypeSpecificTerminalData(
				"time stamp",
				0,
				-1,
				false,
				true,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Void
                ),
            
                new TypeSpecificTerminalData(
				"is UTC (F)",
				1,
				-1,
				true,
				true,
				false,
				false,
				false,
				false,
				false,
				PFTypes.Boolean
                ),
            
                new TypeSpecificTerminalData(
				"date time rec",
				2,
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
			
			// Built after _terminalData because it takes the list as an argument. Swapping the two
			// assignments would pass a null list.
			_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Miscellaneous,
				17,
				"Date and Time To Timestamp",
				StaticResourceId,
				3,
				2,
				1,
				4802,
				2,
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
        public static DateOrTimeToTimestampPrimitive Create(Diagram diagram)
        {
            // The only public way to get a new node, because both instance constructors are
            // private.
            return new DateOrTimeToTimestampPrimitive(diagram);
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
            // The upper bound 3 must equal the number of entries in _terminalData. Any other index
            // is rejected here instead of failing inside the list indexer.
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
            // The cast requires the new parent to be a Diagram. Any other Node type throws
            // InvalidCastException.
            return new DateOrTimeToTimestampPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminals

		/// <summary>
		/// Returns the time stamp Terminal Terminal.
		/// </summary>
		public Terminal TimeStampTerminal
		{
			get
			{
				// Index 0 is the single output, created by the first CreateTerminal call.
				return Terminals[0];
			}
		}
		
		/// <summary>
		/// Returns the is UTC (F) Terminal Terminal.
		/// </summary>
		public Terminal IsUTCTerminal
		{
			get
			{
				// Index 1 is the first input, matching the "is UTC (F)" entry in _terminalData.
				return Terminals[1];
			}
		}
		
		/// <summary>
		/// Returns the date time rec Terminal Terminal.
		/// </summary>
		public Terminal DateTimeRecTerminal
		{
			get
			{
				// Index 2 is the last input, matching the "date time rec" entry.
				return Terminals[2];
			}
		}
        #endregion        
	}
	#endregion
}
