using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;
using Xml = System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The digital waveform viewer model.
    /// </summary>
    public class DigitalWaveformViewerModel : DigitalViewerModelBase, IProvidePropertyBindingBehavior
    {
        #region Naming

        /// <summary>The xml element name of this element</summary>
        public sealed override Xml::XName XmlElementName { get { return Xml::XName.Get("DigitalWaveform", FrontPanelNamespaceSchema.ParsableNamespaceName); } }
        #endregion Naming

        /// <summary>
        /// Intended for serializer creation only.
        /// </summary>
        [XmlParserFactoryMethod("DigitalWaveform", FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static DigitalWaveformViewerModel Create(IElementCreateInfo info)
        {
            DigitalWaveformViewerModel ret = new DigitalWaveformViewerModel();
            ret.Init(info);
            return ret;
        }

        /// <summary>
        /// Overridden to return an instance of the <see cref="DigitalWaveformViewerPropertyTypeModerator"/>
        /// </summary>
        /// <returns>A new instance of the <see cref="DigitalWaveformViewerPropertyTypeModerator"/></returns>
        public override PropertyTypeModerator CreateModerator()
        {
            // Each call returns a new moderator bound to this model.
            return new DigitalWaveformViewerPropertyTypeModerator(this);
        }

        /// <summary>
        /// Overridden to no-op for the digital waveform viewer control.
        /// </summary>
        /// <param name="fontSize"> The font size. </param>
        public override void SetFontSize(float fontSize)
        {
        }

        /// <summary>
        /// Overridden to no-op for the digital waveform viewer control.
        /// </summary>
        /// <param name="fontFamily"> The font family. </param>
        public override void SetFontFamily(string fontFamily)
        {
        }

        /// <summary>
        /// Overridden to no-op for the digital waveform viewer control.
        /// </summary>
        /// <param name="fontStyle"> The font style. </param>
        /// <param name="mergeUnderlineAndStrikeout"> The merge underline and strikeout indicator. </param>
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
        }

        /// <summary>
        /// Accessor for MinimumSize
        /// </summary>
        public override SMSize MinimumSize => new SMSize(104f, 120f);

        /// <summary>
        /// Gets the XamlGeneration helper.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // All waveform viewers share one stateless helper instance.
            get { return DigitalWaveformViewerXamlHelper.Singleton; }
        }

        private class DigitalWaveformViewerXamlHelper : DigitalViewerModelBaseXamlHelper
        {
            /// <summary>
            /// Xaml type to generate
            /// </summary>
            public override Type ControlType { get { return typeof(DigitalWaveformViewer); } }
            /// <summary>
            /// The field is public and not readonly, so it could be replaced; every viewer would
            /// then use whatever is stored here.
            /// </summary>
            public static DigitalWaveformViewerXamlHelper Singleton = new DigitalWaveformViewerXamlHelper();

            /// <summary>
            /// Performs additional processing when generating xaml.
            /// </summary>
            /// <remarks>Specifically, causes generation of additional type descriptors
            /// to make proxied values work properly.  Also handles copy-paste/transactioning scenarios</remarks>
            /// <param name="model">The current model to process</param>
            /// <param name="uiElement">The ui element generated to represent the model.</param>
            /// <param name="context">The <see cref="XamlGenerationContext"/> being used for this generation, configured for the model.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // The waveform data type is passed here, not the table type, so the generated
                // descriptors match this control's value.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, PFTypes.DigitalWaveform);
            }
        }
    }
}
