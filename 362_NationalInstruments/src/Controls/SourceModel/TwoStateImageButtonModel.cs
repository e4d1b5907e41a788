using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using LocalizedStrings = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;
using NationalInstruments.Restricted.SourceModel;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// TwoStateImageButtonModel is the model for images based on simple boolean buttons.
    /// </summary>
    public class TwoStateImageButtonModel : BooleanImageButtonBaseModel, IProvidePropertyBindingBehavior
    {
        private const string ImageButtonName = "TwoStateImageButton";

        /// <summary>
        /// Creates a new instance of <see cref="TwoStateImageButtonModel"/>.
        /// </summary>
        [XmlParserFactoryMethod(ImageButtonName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static TwoStateImageButtonModel Create(IElementCreateInfo info)
        {
            var control = new TwoStateImageButtonModel();
            control.Init(info);

            return control;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected TwoStateImageButtonModel()
        {
            // Keeps the button at least 13 by 13 so it stays visible and clickable.
            MinHeight = 13;
            MinWidth = 13;
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ImageButtonName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Ignores the base class's implementation. No more setting font size or family for the image button.
        /// </summary>
        public override SMFont Font
        {
            // Always null and ignores assignments, so font settings have no effect on this button.
            get { return null; }
            set { }
        }

        /// <inheritdoc />
        public override bool FilterComponent(Element component)
        {
            // Every component is accepted in this button's filtered component set.
            return true;
        }

        /// <summary>
        /// Creates the model's custom property type moderator
        /// </summary>
        public PropertyTypeModerator CreateModerator()
        {
            // We don't want an attach connector, which the contentcontrolmoderator and the boolean
            // modertor both include, but the boolean modertor doesn't derive from the content control
            return new ContentControlPropertyTypeModerator(this, true);
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // These parts set which images a designer can edit for the button.
                yield return new PartInformation(CommonRenderProperties.BackgroundImageProperty);
                yield return new PartInformation(BooleanRenderProperties.TrueImageProperty);
                yield return new PartInformation(BooleanRenderProperties.FalseImageProperty);
                yield return new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty);
            }
        }
    }
}
