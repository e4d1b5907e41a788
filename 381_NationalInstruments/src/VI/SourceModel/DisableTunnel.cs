using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Tunnel on the border of a DisableStructure
    /// </summary>
    public class DisableTunnel : StackedStructureTunnel
    {

        #region Static Fields and Properties
        #endregion

        #region Private XMLPersist-Related

		/// <summary>
		/// Unwired tunnels default to true for this type in both serialized metadata and the
		/// constructor, so new and parsed tunnels agree.
		/// </summary>
		static DisableTunnel()
		{
            //Tunnels in the Disable Structure should be defaulted to true.
            DefaultIfUnwiredPropertySymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(true), typeof(DisableTunnel));
		}
        
        private const string ElementName = "DisableStructure.Tunnel";

        /// <summary>
        /// <see cref="Element.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Namespaces.Lv20Vi); }
        }

        /// <summary>
        /// Factory method used by <see cref="XmlParseElementFactory"/>. <see cref="Element.Init(IElementCreateInfo)"/>
        /// </summary>
        [XmlParserFactoryMethod("DisableStructure.Tunnel", Namespaces.Lv20Vi)]
        public new static DisableTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var disableTunnel = new DisableTunnel();
            disableTunnel.Init(elementCreateInfo);
            return disableTunnel;
        }
        #endregion
        
        /// <summary>
        /// Parent DisableStructure
        /// </summary>
        public DisableStructure DisableStructure
        {
            // This throws an InvalidCastException if the owner is not a DisableStructure, and
            // returns null when there is no owner.
            get { return (DisableStructure)Owner; }
        }
        
        /// <summary>
        /// ctor
        /// </summary>
        public DisableTunnel() : base()
        {
            // This matches the metadata override, so a freshly built tunnel does not differ from
            // its serialized default.
            DefaultIfUnwired = true;
        }
    }
}
