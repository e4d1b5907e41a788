using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model definition for DigitalTable
    /// </summary>
    public class DigitalTableModel : DigitalViewerModelBase
    {
        #region Naming

        /// <summary> The xml element name of this element </summary>
        public sealed override XName XmlElementName { get { return XName.Get("DigitalTable", FrontPanelNamespaceSchema.ParsableNamespaceName); } }
        #endregion Naming

        /// <summary>
        /// Called to create this model.  This method exists so that serialization logic need not be here.
        /// </summary>
        [XmlParserFactoryMethod("DigitalTable", FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static DigitalTableModel Create(IElementCreateInfo info)
        {
            DigitalTableModel ret = new DigitalTableModel();
            ret.Init(info);
            return ret;
        }

        /// <summary>
        /// Overridden to return an instance of the <see cref="DigitalTablePropertyTypeModerator"/>
        /// </summary>
        /// <returns>A new instance of the <see cref="DigitalTablePropertyTypeModerator"/></returns>
        public override PropertyTypeModerator CreateModerator()
        {
            // The base class leaves this abstract, so each concrete viewer must supply its own
            // moderator type.
            return new DigitalTablePropertyTypeModerator(this);
        }

        /// <summary>
        /// DigitalTables are very large -- must override the default
        /// MaximumSize present on the panel control.
        /// </summary>
        public override SMSize MaximumSize
        {
            get
            {
                // The limit is 4096 by 4096 design units, raised above the panel control default
                // so that large tables can be sized.
                return new SMSize(4096f, 4096f);
            }
        }

        /// <summary>
        /// Gets the XamlGeneration helper.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return DigitalTableXamlHelper.Singleton; }
        }

        private class DigitalTableXamlHelper : DigitalViewerModelBaseXamlHelper
        {
            /// <summary>
            /// Xaml type to generate
            /// </summary>
            public override Type ControlType { get { return typeof(DigitalTable); } }

            public static DigitalTableXamlHelper Singleton = new DigitalTableXamlHelper();

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // The base data is generated first; the proxy type descriptors for the value are
                // then added using the table data type.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, PFTypes.DigitalTable);
            }
        }

        /// <summary>
        /// Sets the minimum size for digital table.
        /// </summary>
        public override SMSize MinimumSize => new SMSize(75f, 75f);
    }
}
