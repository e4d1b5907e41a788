using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model class for PictureControl.
    /// </summary>
    public class PictureControlModel : PanelControlModel, IProvidePropertyBindingBehavior, IConfigurationPaneControl
    {
        /// <summary>
        /// Picture control element name.
        /// </summary>
        private const string PictureControlModelName = "Picture";

        /// <summary>
        /// Data property name.
        /// </summary>
        public const string DataPropertyName = "Data";

        /// <summary>
        /// HorizontalScrollBarVisibility property name.
        /// </summary>
        public const string HorizontalScrollBarVisibilityName = "HorizontalScrollBarVisibility";

        /// <summary>
        /// VerticalScrollBarVisibility property name.
        /// </summary>
        public const string VerticalScrollBarVisibilityName = "VerticalScrollBarVisibility";

        /// <summary>
        /// ZoomFactor property name.
        /// </summary>
        public const string ZoomFactorName = "ZoomFactor";

        /// <summary>
        /// EraseFirst property name.
        /// </summary>
        public const string EraseFirstName = "EraseFirst";

        /// <summary>
        /// Identifies the <see cref="Data"/> property.
        /// </summary>
        public static readonly PropertySymbol DataSymbol = UIModel.ExposePropertySymbol<PictureControlModel>(DataPropertyName, string.Empty);

        /// <summary>
        /// Identifies the <see cref="HorizontalScrollBarVisibility"/> property.
        /// </summary>
        public static readonly PropertySymbol HorizontalScrollBarVisibilitySymbol = UIModel.ExposePropertySymbol<PictureControlModel>(HorizontalScrollBarVisibilityName, SMScrollBarVisibility.Visible);

        /// <summary>
        /// Identifies the <see cref="VerticalScrollBarVisibility"/> property.
        /// </summary>
        public static readonly PropertySymbol VerticalScrollBarVisibilitySymbol = UIModel.ExposePropertySymbol<PictureControlModel>(VerticalScrollBarVisibilityName, SMScrollBarVisibility.Visible);

        /// <summary>
        /// Identifies the <see cref="ZoomFactor"/> property.
        /// </summary>
        public static readonly PropertySymbol ZoomFactorSymbol = UIModel.ExposePropertySymbol<PictureControlModel>(ZoomFactorName, 100.0);

        /// <summary>
        /// Identifies the <see cref="EraseFirst"/> property.
        /// </summary>
        public static readonly PropertySymbol EraseFirstSymbol = UIModel.ExposePropertySymbol<PictureControlModel>(EraseFirstName, true);

        /// <summary>
        /// Initializes a new instance of the <see cref="PictureControlModel"/> class.
        /// </summary>
        public PictureControlModel()
        {
        }

        #region Properties

        /// <summary>
        /// The name of the XML element of for the picture control.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(PictureControlModelName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Creates a new PictureControlModel.
        /// </summary>
        /// <param name="info">The element creation info.</param>
        /// <returns><see cref="PictureControlModel"/>.</returns>
        [XmlParserFactoryMethod("Picture", "http://www.ni.com/Controls.LabVIEW.Design")]
        public static PictureControlModel Create(IElementCreateInfo info)
        {
            PictureControlModel model = new PictureControlModel();
            model.Init(info);
            return model;
        }

        /// <summary>
        /// Gets or sets the image address of the picture.
        /// </summary>
        public string Data
        {
            // A missing value gives an empty string, which is the registered default.
            get { return ImmediateValueOrDefault<string>(DataSymbol); }
            set { SetOrReplaceImmediateValue(DataSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the visibility state for the horizontal scrollbar for the control.
        /// </summary>
        public SMScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return ImmediateValueOrDefault<SMScrollBarVisibility>(HorizontalScrollBarVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(HorizontalScrollBarVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets or sets the visibility state for the vertical scrollbar for the control.
        /// </summary>
        public SMScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return ImmediateValueOrDefault<SMScrollBarVisibility>(VerticalScrollBarVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(VerticalScrollBarVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets or sets the zoom factor of the picture expressed in percentage. 100 percent this means actual size. Negative values are sets the zoom factor such that all the picture is visible within the visible area, using the proprtional factor. 0 sets the zoom factor such that the picture fits in the visible area, stretching the picture in both dimensions according to its aspect ratio.
        /// </summary>
        public double ZoomFactor
        {
            // 100 means actual size. By the property's own remarks, 0 stretches the picture to fit
            // and negative values fit it proportionally.
            get { return ImmediateValueOrDefault<double>(ZoomFactorSymbol); }
            set { SetOrReplaceImmediateValue(ZoomFactorSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scrollable area should be erased before setting the image on a new picture.
        /// </summary>
        public bool EraseFirst
        {
            get { return ImmediateValueOrDefault<bool>(EraseFirstSymbol); }
            set { SetOrReplaceImmediateValue(EraseFirstSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the font of the picture control.
        /// </summary>
        public override SMFont Font
        {
            get
            {
                // This control has no font. Reads always return null and writes are ignored.
                return null;
            }

            set
            {
            }
        }
        #endregion
        #region Overridden methods

        /// <summary>
        /// Determines the type of the property that is associated with the element.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DataPropertyName:
                    {
                        return typeof(string);
                    }

                case HorizontalScrollBarVisibilityName:
                case VerticalScrollBarVisibilityName:
                    {
                        return typeof(SMScrollBarVisibility);
                    }

                case ZoomFactorName:
                    {
                        return typeof(double);
                    }

                case EraseFirstName:
                    {
                        return typeof(bool);
                    }

                default:
                    {
                        return base.GetPropertyType(identifier);
                    }
            }
        }

        /// <summary>
        /// Determines the default value for the property that is associated with the element.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DataPropertyName:
                    // These defaults must stay equal to those given in the symbol registrations
                    // above.
                    return string.Empty;
                case HorizontalScrollBarVisibilityName:
                case VerticalScrollBarVisibilityName:
                    return SMScrollBarVisibility.Visible;
                case ZoomFactorName:
                    return 100.0;
                case EraseFirstName:
                    return true;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Creates the xaml generation helper for this instance.
        /// </summary>
        /// <returns><see cref="PictureControlXamlHelper"/>.</returns>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is built on every access.
            get { return new PictureControlXamlHelper(); }
        }

        /// <summary>
        /// Gets the parts of this control that can have render properties associated with them.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.CanResize|PartBehaviors.ColorAdjustable),
                    new PartInformation(PictureControlRenderProperties.TransparentCenterImageProperty, LocalizedStrings.PictureRenderProperties_TransparentCenterImageName),
                };
            }
        }

        /// <summary>
        /// Creates the moderator used for two-way data binding, ownership and compatibility of instances of this class.
        /// </summary>
        public PropertyTypeModerator CreateModerator()
        {
            // The Data string property is bound as a Picture type.
            return new SimpleControlPropertyTypeModerator(this, DataSymbol.Name, new NationalInstruments.CommonModel.PropertyBindingBehavior(StandardLibraryExports.PictureType, true));
        }
        #endregion
    }
}
