namespace NationalInstruments.VI.SourceModel
{
	using NationalInstruments;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.PanelCommon.SourceModel;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using System.Linq;
	using System.Xml.Linq;
	
	/// <summary>
	/// Class used to limit the VPropertyPanel to only editing a single property
	/// </summary>
	public class UdrPropertyPanel : ControlPanelModel
	{
		UdrProperty _property = null;

		private const string ElementName = "UdrPropertyPanel";

		/// <summary>
		/// Creates an <see cref="UdrPropertyPanel"/> from the xml document.
		/// </summary>  
		[XmlParserFactoryMethod("UdrPropertyPanel", "http://www.ni.com/LabVIEW.VI")]
		public static UdrPropertyPanel Create(IElementCreateInfo info)
		{
			var result = new UdrPropertyPanel();
			result.Init(info);
			return result;
		}

		/// <summary>
		/// Gets the XName in the XML namespace of this element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(UdrPropertyPanel.ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Gets/sets the current property of the UDR panel
		/// </summary>
		public UdrProperty Property
		{
			get { return _property; }
			set
			{
				// Unlike the other setters there is no equality check, so assigning the same
				// property still enlists a visual, non-semantic transaction item.
				this.TransactionRecruiter.EnlistPropertyItem(this, "Property", this._property, value, (v, _) => this._property = v, TransactionHints.Visual);
				this._property = value;
			}
		}
	}
}
