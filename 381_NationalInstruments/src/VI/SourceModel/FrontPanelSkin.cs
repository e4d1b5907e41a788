using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the front panel skin component, an element holding persistence properties for the VI editor.
    /// </summary>
    public class FrontPanelSkin : Content
    {
        #region Fields

        private string _skinName;
        private const string ElementName = "FrontPanelSkin";
        private const string XmlNamespace = "http://www.vendor.example/LabVIEW.VI";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new empty FrontPanelSkin.
        /// </summary>
        public FrontPanelSkin()
            : base()
        {
        }

        /// <summary>
        /// Constructs a new FrontPanelSkin
        /// </summary>
        /// <param name="skinName">The name of the current skin to remember next time the VI is opened.</param>
        public FrontPanelSkin(string skinName)
        {
            SkinName = skinName;
        }

        #endregion

        #region Persistence

        /// <summary>
        /// Parser For <see cref="FrontPanelSkin"/>
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespace)]
        public static new FrontPanelSkin Create(IElementCreateInfo elementCreateInfo)
        {
            // Used by the XML parser; the skin name is not set here and is expected to be filled
            // in by initialization.
            var frontPanelSkin = new FrontPanelSkin();
            frontPanelSkin.Init(elementCreateInfo);
            return frontPanelSkin;
        }

        #endregion

        #region Overridden Properties and Methods

        /// <summary>
        /// Namespace qualified XML identifier for this element.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the element name and namespace given to the parser factory attribute, or
            // saved elements cannot be read back.
            get { return XName.Get(ElementName, XmlNamespace); }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Skin Name property for this component. 
        /// </summary>
        /// <value>The name of the skin.</value>
        public string SkinName
        {
            get
            {
                return _skinName;
            }
            set
            {
                // Assigning an equal value enlists no change, so repeated writes do not add
                // transaction entries.
                if (_skinName != value)
                {
                    _skinName = value;
                    // The name passed here must match the property name for change listeners to
                    // match it.
                    TransactionRecruiter.EnlistPropertyChanged(this, "SkinName");
                }                
            }
        }

        /// <summary>
        /// Gets the FrontPanelSkin active on a project. If none is present returns null.
        /// </summary>
        /// <param name="element">An element in a VirtualInstrument or Project</param>
        /// <returns>The first FrontPanelSkin owned by the project. If no skin is owned by the project returns null.</returns>
        public static FrontPanelSkin GetFrontPanelSkin(Element element)
        {
            // Returns null when the element has no project or the project has no root envoy; it
            // never throws for those cases.
            var projectEnvoy = Project.GetProject(element);
            if (projectEnvoy != null)
            {
                var projectRootEnvoy = projectEnvoy.EnvoyManagerRootEnvoy;
                if (projectRootEnvoy != null)
                {
                    // If several skins are owned, only the first in component order is used.
                    return projectRootEnvoy.Components.OfType<FrontPanelSkin>().FirstOrDefault();
                }
            }
            return null;
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Expose the <see cref="PropertySymbol"/> for the <see cref="SkinName"/> property.
        /// Useful for modifying the <see cref="PropertySymbol"/> to allow storing the property
        /// on a persistence component.
        /// </summary>
        public static readonly PropertySymbol SkinNamePropertySymbol = ExposeStaticProperty<FrontPanelSkin>(
            "Name",
            obj => obj.SkinName,
            (obj, value) => obj.SkinName = (string)value,
            PropertySerializers.StringSerializer);

        #endregion
    }
}
