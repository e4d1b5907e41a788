namespace NationalInstruments.VI.SourceModel
{
	using NationalInstruments.SourceModel;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel.Persistence;
	
	/// <summary>
	/// Class used to represent an event of the UDR.
	/// </summary>
	public class UdrEvent : UdrLocalizedContent
	{
		private const string ElementName = "UdrEvent";

		/// <summary>
		/// Created in Init rather than at construction so that every path through Create gets a
		/// collection owned by this element.
		/// </summary>
		OwnerComponentCollection _components;
		
		/// <summary>
		/// Gets a System.Xml.Linq.XName with the ElementName and the XML namespace.
		/// </summary>
		public override XName XmlElementName 
		{ 
			get{ return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } 
		}
		
		/// <summary>
		/// Creates an instance of <see cref="UdrEvent"/>. It is meant only for source model functionality only.
		/// </summary>
		[XmlParserFactoryMethod("UdrEvent", "http://www.ni.com/LabVIEW.VI")]
		public static UdrEvent Create(IElementCreateInfo elementCreateInfo)
		{
			UdrEvent elem = new UdrEvent();
			elem.Init(elementCreateInfo);
			return elem;
		}

		/// <summary>
		/// Gets an IEnumerable set of <see cref="UdrEventParameter"/> instances owned by this UDR.
		/// </summary>
		public IEnumerable<UdrEventParameter> Parameters
		{
			// Filters Components by type, so any other kind of component added to the event is
			// left out of this list.
			get { return this.Components.OfType<UdrEventParameter>(); }
		}

		/// <summary>
		/// Adds a new UdrEventParameter to this UdrEvent's list of parameters.
		/// </summary>
		public void AddParameter(UdrEventParameter parameter)
		{
			this.AddComponent(parameter);
		}

		/// <inheritdoc cref="Element.Components"/>
		public override IEnumerable<Element> Components
		{
			get { return _components; }
		}

		/// <inheritdoc/>
		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);
			// Must follow base.Init; Components returns null for an event that has not been
			// initialized.
			_components = new OwnerComponentCollection(this);
		}

		uint _argumentId;
		/// <summary>
		/// Gets or sets the argument id of this event.
		/// </summary>
		public uint ArgumentId
		{
			get { return _argumentId; }
			set
			{
				// Skipping equal values keeps no-op assignments out of the transaction, so undo
				// does not record empty steps.
				if (this._argumentId != value)
				{
					// Enlisted before the field changes so the recorded old value is the current
					// one; undo then restores it through the lambda.
					this.TransactionRecruiter.EnlistPropertyItem(this, "ArgumentId", this._argumentId, value, (v, _) => this._argumentId = v, TransactionHints.Semantic);
					this._argumentId = value;
				}
			}
		}
		/// <summary>
		/// Backing of <see cref="ExposeStaticProperty{T}"/>.
		/// </summary>
		public static readonly PropertySymbol ArgumentIdPropertySymbol = Element.ExposeStaticProperty<UdrEvent>("ArgumentId", obj => obj.ArgumentId, (obj, value) => obj.ArgumentId = (uint)value, PropertySerializers.UnsignedIntegerSerializer, 0U);
	}
}
