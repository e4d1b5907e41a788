using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Target is a compatibility vi to run per property item.
    /// </summary>
    public class PropertyItemCompatibilityVITarget : MappingContent
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute; both must stay equal.
        /// </summary>
        private const string ElementName = "PropertyItemCompatibilityVITarget";
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a compatibility vi target for property item from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of PropertyItemCompatibilityVITarget.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static PropertyItemCompatibilityVITarget Create(IElementCreateInfo elementCreateInfo)
        {
            PropertyItemCompatibilityVITarget target = new PropertyItemCompatibilityVITarget();
            // Initialize reads Direction; since its default is null, a missing attribute leaves
            // the enum's zero value.
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <summary>
        /// Gets or sets the accessor direction.
        /// </summary>
        public PropertyItemAccessorDirection Direction { get; set; }

        /// <summary>Direction symbol.</summary>
        public static readonly PropertySymbol DirectionSymbol = Element.ExposeStaticProperty<PropertyItemCompatibilityVITarget>(
            "Direction",
            o => o.Direction,
            (o, value) => o.Direction = (PropertyItemAccessorDirection)value,
            PropertySerializers.CreateEnumSerializer<PropertyItemAccessorDirection>(),
            null);
        
    }

    /// <summary>
    /// Target is a container holding compatibility vi targets for "SET" and "GET".
    /// </summary>
    public class PropertyItemCompatibilityVITargetGroup : MappingTarget
    {
        /// <summary>
        /// Used by both the element name and factory attribute so group elements round-trip.
        /// </summary>
        private const string ElementName = "PropertyItemCompatibilityVITargetGroup";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a compatibility vi target for property item.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of PropertyItemCompatibilityVITargetGroup.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static PropertyItemCompatibilityVITargetGroup Create(IElementCreateInfo elementCreateInfo)
        {
            PropertyItemCompatibilityVITargetGroup target = new PropertyItemCompatibilityVITargetGroup();
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <summary>
        /// Gets or sets property ignoreIfInstanceInConnect for ControlPropertyItemTarget.
        /// </summary>
        public bool IgnoreIfInstanceInConnected { get; set; }

        /// <summary>
        /// Gets the compatibility vi target for property getter.
        /// </summary>
        public MappingTarget CompatibilityVITargetForPropertyGetter 
        {
            get 
            {
                // If several children share the Getter direction, only the first is used; with
                // none, the result is null.
                var target = Components.OfType<PropertyItemCompatibilityVITarget>().Where(c => c.Direction == PropertyItemAccessorDirection.Getter).FirstOrDefault();
                // Returns the first MappingTarget nested inside the direction entry, or null if
                // the entry holds none.
                return target == null ? null : target.Components.OfType<MappingTarget>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the compatibility vi target for property setter.
        /// </summary>
        public MappingTarget CompatibilityVITargetForPropertySetter 
        {
            get
            {
                // Same rule as the getter: first Setter entry wins, missing entry gives null.
                var target = Components.OfType<PropertyItemCompatibilityVITarget>().Where(c => c.Direction == PropertyItemAccessorDirection.Setter).FirstOrDefault();
                return target == null ? null : target.Components.OfType<MappingTarget>().FirstOrDefault();
            }
        }

        /// <summary>
        /// IgnoreIfInstanceInConnected Symbol.
        /// </summary>
        public static readonly PropertySymbol IgnoreIfInstanceInConnectedSymbol = Element.ExposeStaticProperty<PropertyItemCompatibilityVITargetGroup>(
            "IgnoreIfInstanceInConnected",
            o => o.IgnoreIfInstanceInConnected,
            (o, value) => o.IgnoreIfInstanceInConnected = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);
    }
}
