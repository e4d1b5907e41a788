using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	/// <summary>
	/// The terminal of cable wires that allow the wire to start and end.
	/// </summary>
	internal sealed class CableWireTerminal : WireTerminal
	{
		private const string ElementName = "CableWireTerminal";

		/// <summary>
		/// Creates a new CableWireTerminal instance
		/// </summary>
		/// <param name="elementCreateInfo">Create info that initializes the new instance</param>
		/// <returns>The new CableWireTerminal instance</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/PlatformFramework")]
		public static CableWireTerminal Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new CableWireTerminal();
			element.Initialize(elementCreateInfo);
			return element;
		}
		/// <summary>
		/// Used to serialize this element using XName defining namespace prefix and name
		/// You must override/implement this. It is required by SourceModelXmlHelpers.GetElementXName.
		/// </summary>
		/// <returns>XName composed of element prefix and name.</returns>
		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/PlatformFramework"); }
		}
		/// <summary>
		/// Breaks connection between <see cref="WireTerminal.WireableTerminal"/> and this terminal.
		/// </summary>
		/// <remarks>
		/// Raises the <see cref="ConnectableObject.ConnectionsChanged"/> event.
		/// This method should be combined into a composite transaction which:
		/// a. should fire any add/remove events that the derived class fires.
		/// b. should check for validation for dependent Connectables.
		/// </remarks>
		protected override void ClearConnectedTerminal()
		{
			// The cable is tagged in the active composite transaction before the base call
			// disconnects the terminal, so the check covers this change; the cast assumes the
			// owning wire is a CableWire.
			TagCollectionHelpers.AddTag(TransactionManager.ActiveCompositeTransaction, new CheckCableTag((CableWire)Wire));
			base.ClearConnectedTerminal();
		}
		/// <summary>
		/// Gets/sets the terminal to which this terminal is connected. If the other terminal is not one of the supported types,
		/// then null is said as the other terminal, and no other action is taken. This terminal is also connected to the other terminal.
		/// This is independent of the direction of the terminal.
		/// </summary>
		/// <remarks>
		/// NOTE: This property is intended to be overridden in a derived class to allow for a strongly-typed connected terminal.
		/// </remarks>
		public override WireableTerminal ConnectedWireableTerminal
		{
			get { return base.ConnectedWireableTerminal; }
			set
			{
				// Assigning the current value again does nothing and adds no tag.
				if (base.ConnectedWireableTerminal != value)
				{
					if (value is null)
					{
						// Only disconnecting marks the cable for re-checking; connecting to a new
						// terminal does not add a tag.
						TagCollectionHelpers.AddTag(TransactionManager.ActiveCompositeTransaction, new CheckCableTag((CableWire)Wire));
					}
					base.ConnectedWireableTerminal = value;
				}
			}
		}
	}
}
