namespace NationalInstruments.VI.SourceModel
{
	using NationalInstruments;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using System.Xml.Linq;
	
	/// <summary>
	/// Class used to represent event parameters of a Event in the UDR.
	/// </summary>
	public class UdrEventParameter : UdrPropertyBase
	{
		private const string ElementName = "UdrEventParameter";

		/// <summary>
		/// Gets the XML element name of this element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates an instance of <see cref="UdrEventParameter"/>. It is meant only for source model functionality only.
		/// </summary>
		[XmlParserFactoryMethod("UdrEventParameter", "http://www.ni.com/LabVIEW.VI")]
		public static UdrEventParameter Create(IElementCreateInfo elementCreateInfo)
		{
			UdrEventParameter elem = new UdrEventParameter();
			elem.Init(elementCreateInfo);
			return elem;
		}
		
		/// <summary>
		/// Gets or sets a value indicating if it should be included in the RegisterNode if it dataneighbors to the EventRegistrationRefnum
		/// </summary>
		public bool IncludeInRegisterNode
		{
			// The default of false matches the default passed to the property symbol, so an unset
			// value and a loaded default agree.
			get
			{
				return this._includeInRegisterNode;
			}
			set
			{
				// Enlisting only on change keeps undo history free of assignments that change
				// nothing.
				if (this._includeInRegisterNode != value)
				{
					// The old value must be captured before the assignment below overwrites it.
					this.TransactionRecruiter.EnlistPropertyItem(this, "IncludeInRegisterNode", this._includeInRegisterNode, value, (v, _) => this._includeInRegisterNode = v, TransactionHints.Semantic);
					this._includeInRegisterNode = value;
				}
			}
		}
		private bool _includeInRegisterNode = false;

		/// <summary>
		/// Gets or sets a value indicating if it should be included in the RegisterNode if it dataneighbors to the Data Refnum
		/// </summary>
		public bool IncludeInDataNode
		{
			get
			{
				return this._includeInDataNode;
			}
			set
			{
				if (this._includeInDataNode != value)
				{
					// Same pattern as IncludeInRegisterNode: record the old value for undo, then
					// assign.
					this.TransactionRecruiter.EnlistPropertyItem(this, "IncludeInDataNode", this._includeInDataNode, value, (v, _) => this._includeInDataNode = v, TransactionHints.Semantic);
					this._includeInDataNode = value;
				}
			}
		}
		private bool _includeInDataNode = false;

		/// <summary>
		/// Backing of <see cref="ExposeStaticProperty{T}"/>.
		/// </summary>
		public static readonly PropertySymbol IncludeInRegisterNodePropertySymbol = Element.ExposeStaticProperty<UdrEventParameter>("IncludeInRegisterNode", obj => obj.IncludeInRegisterNode, (obj, value) => obj.IncludeInRegisterNode = (bool)value, PropertySerializers.BooleanSerializer, false);

		/// <summary>
		/// Backing of <see cref="ExposeStaticProperty{T}"/>.
		/// </summary>
		public static readonly PropertySymbol IncludeInDataNodePropertySymbol = Element.ExposeStaticProperty<UdrEventParameter>("IncludeInDataNode", obj => obj.IncludeInDataNode, (obj, value) => obj.IncludeInDataNode = (bool)value, PropertySerializers.BooleanSerializer, false);
	}
}
