namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// This interface is intended for internal use only. Do not use it in custom code as it may
    /// change at any time.
    /// </summary>
    internal class PluginConstantBehavior : NationalInstruments.MocCommon.SourceModel.LiteralBehavior, IPluginConstantBehavior
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute both use this name. Changing it, or the
        /// namespace, means files saved under the previous name no longer load through Create.
        /// </summary>
        private const string ElementName = "PluginConstantBehavior";
        #region Xml Parser/Serializer

        /// <summary>
        /// Gets the Xml element name associated with this type.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <summary>
        /// The factory is registered under the same name and namespace that XmlElementName writes,
        /// so a saved element reads back as this type.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        /// <summary>
        /// Factory method for creating new instances of <see cref="PluginConstantBehavior"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The information necessary to create an instance of PluginConstantBehavior.</param>
        /// <returns>A newly constructed instance of PluginConstantBehavior.</returns>
        public static PluginConstantBehavior Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so parsing creates instances only here. Init fills the
            // element from the parsed info before it is returned.
            PluginConstantBehavior element = new PluginConstantBehavior();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of PluginConstantBehavior.
        /// </summary>
        protected PluginConstantBehavior()
        {
        }

        /// <summary>
        /// Gets the facade for the element.
        /// </summary>
        /// <value>The facade type name.</value>
        public override string Facade
        {
            get
            {
                // Reports the interface's full name rather than this class's name.
                return typeof(IPluginConstantBehavior).FullName;
            }
        }
    }

#region IPluginConstantBehavior

    /// <summary>
    /// This interface is intended for internal use only. Do not use it in custom code as it may 
    /// change at any time.
    /// </summary>
    internal interface IPluginConstantBehavior : NationalInstruments.MocCommon.SourceModel.IIONameConstantBehavior
    {
    };
#endregion

}
