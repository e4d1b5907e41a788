/*
 * Represents a terminal heap object that links an owning signal, a data controller and an in-place
 * object. Its derived properties all read through Controller: validity and name come from the
 * controller's type, direction from its IndicatorOnly value, and the estimated hotpoint from its
 * bounds offset by the owning node.
 */
using System.Diagnostics;
using System.Drawing;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.Terminal)]
	[DebuggerDisplay("Terminal ({TerminalName}), UID {UniqueID}")]
	public class Terminal : BasicObject
	{
		public bool MemberOfCycle { get; set; }

		/// <summary>
		/// This value is stored in the Underlap bit of the object flags rather than in a field of
		/// its own.
		/// </summary>
		public bool BadDataControllerInTerminal
		{
			get
			{
				return this.GetFlag(BasicObjectFlag.Underlap);
			}
			set
			{
				this.SetFlag(BasicObjectFlag.Underlap, value);
			}
		}

		[HeapTagName(HeapTagName.OwnerSignal)]
		[TagDataType(TagDataType.ScopedObject)]
		public Signal OwnerSignal { get; set; }

		[HeapTagName(HeapTagName.Controller)]
		[TagDataType(TagDataType.ScopedObject)]
		public DataController Controller { get; set; }

		[HeapTagName(HeapTagName.Inplace)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject Inplace { get; set; }

		public bool IsValid
		{
			get
			{
				// The result is false when Controller is null, when its Type is null, or when the
				// type is a VoidType.
				return ((this.Controller != null) ? this.Controller.Type : null) != null && !(((this.Controller != null) ? this.Controller.Type : null) is VoidType);
			}
		}

		public string TerminalName
		{
			get
			{
				return this.Controller?.Type?.Name ?? string.Empty;
			}
		}

		public Direction Direction
		{
			get
			{
				// The GrpSelfDispMask flag inverts the mapping. With the flag clear, a controller
				// that is not indicator-only is an input. With it set, an indicator-only
				// controller is an input. Controller must be non-null here.
				bool isInput = (this.GetFlag(BasicObjectFlag.GrpSelfDispMask) ? this.Controller.IndicatorOnly : (!this.Controller.IndicatorOnly));
				return (isInput ? Direction.Input : Direction.Output);
			}
		}

		public virtual Point EstimatedHotpoint
		{
			get
			{
				IPositionedObject positionedObject = this.Controller as IPositionedObject;
				bool hasPosition = positionedObject != null;
				if (hasPosition)
				{
					// The centre of the controller bounds uses integer division, for example Left
					// 10 and Right 21 give X = 15.
					Point hotspot = new Point((positionedObject.Bounds.Left + positionedObject.Bounds.Right) / 2, (positionedObject.Bounds.Top + positionedObject.Bounds.Bottom) / 2);
					BasicObject owner;
					for (owner = this.Owner; owner is SelfReference && owner.Owner != null; owner = owner.Owner)
					{
					}
					Node node = this.Owner as Node;
					bool hasNode = node != null;
					if (hasNode)
					{
						// The controller-relative centre is shifted by the owning node's top-left
						// corner, so Left 100 and a centre X of 15 give X = 115.
						return new Point(hotspot.X + node.Bounds.Left, hotspot.Y + node.Bounds.Top);
					}
				}
				// Both coordinates are Int32.MaxValue whenever the controller has no position or
				// the owner is not a Node.
				return new Point(2147483647, 2147483647);
			}
		}
	}
}
