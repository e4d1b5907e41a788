namespace NationalInstruments.VI.SourceModel
{
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	
	/// <summary>
	/// Reference to a base class, yes, we'll support having the UDR class inherit from a base class.
	/// </summary>
	public class UdrBaseClassReference : UdrPropertyBase
	{
		/// <summary>
		/// The name of the "UdrBaseClassReference" element.
		/// </summary>
		public const string ElementName = "UdrBaseClassReference";
		
		/// <summary>
		/// Gets the XML element name of this element.
		/// </summary>
		public override XName XmlElementName 
		{ 
			get{ return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } 
		}
		
		/// <summary>
		/// The parser calls this factory by element name and namespace, so both strings must stay
		/// identical to XmlElementName or saved files will no longer load.
		/// </summary>
		[XmlParserFactoryMethod("UdrBaseClassReference", "http://www.ni.com/LabVIEW.VI")]
		private static UdrBaseClassReference Create(IElementCreateInfo elementCreateInfo)
		{
			UdrBaseClassReference elem = new UdrBaseClassReference();
			elem.Init(elementCreateInfo);
			return elem;
		}

		/// <summary>
		/// Creates a new <see cref="UdrBaseClassReference"/> instance that's set up for inserting into the model 
		/// tree.
		/// </summary>
		public static UdrBaseClassReference CreateForNew(bool referencesInterface)
		{
			// The flag is written to the field directly, bypassing any transaction, because the
			// element is not yet in the model tree.
			var baseClassRef = UdrBaseClassReference.Create(ElementCreateInfo.ForNew);
			baseClassRef._referencesInterface = referencesInterface;
			return baseClassRef;
		}

		/// <summary>
		/// Has no public setter; only CreateForNew and the property symbol's setter change it, and
		/// neither records undo history.
		/// </summary>
		bool _referencesInterface;
		/// <summary>
		/// Gets a boolean value indicating whether or not the specified base class reference a class or an interface.
		/// </summary>
		public bool ReferencesInterface
		{
			get { return _referencesInterface; }
		}
		
		/// <summary>
		/// Backing of <see cref="ExposeStaticProperty{T}"/>.
		/// </summary>
		public static readonly PropertySymbol ReferencesInterfacePropertySymbol = Element.ExposeStaticProperty<UdrBaseClassReference>("ReferencesInterface", obj => obj.ReferencesInterface, (obj, value) => obj._referencesInterface = (bool)value, PropertySerializers.BooleanSerializer, false);
	}
}
