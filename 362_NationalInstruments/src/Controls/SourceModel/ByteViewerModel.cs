using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.PanelCommon.SourceModel;
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model for the ByteViewer.
    /// </summary>
    public class ByteViewerModel : PanelControlModel, IDirectionalControl, IConfigurationPaneControl, IByteViewerModel
    {
        #region Private Fields

        /// <summary>Name of the xml element for ByteViewer</summary>
        private const string ByteViewerName = "ByteViewer";

        /// <summary>Name of the GroupSize property.</summary>
        public const string GroupSizeName = "GroupSize";

        /// <summary> Name of the TextEditMode property. </summary>
        public const string TextEditModeName = "TextEditMode";

        /// <summary> Name of the Value property. </summary>
        public const string ValueName = "Value";

        /// <summary>Models the property </summary>
        public static readonly PropertySymbol GroupSizeSymbol = UIModel.ExposePropertySymbol<ByteViewerModel>(GroupSizeName, 4);

        /// <summary>Models the property </summary>
        public static readonly PropertySymbol TextEditModeSymbol = UIModel.ExposePropertySymbol<ByteViewerModel>(TextEditModeName, TextEditMode.Allowed);

        /// <summary>Models the property </summary>
        public static readonly PropertySymbol ValueSymbol = UIModel.ExposePropertySymbol<ByteViewerModel>(ValueName, null);

        #endregion

        #region Constructors
        /// <summary>Standard constructor.</summary>
        protected ByteViewerModel()
        {
            // Minimum design size in device-independent units, so the hex view cannot collapse
            // below a usable width.
            MinWidth = 110;
            MinHeight = 20;
        }
        #endregion

        #region UIModel Overrides
        public override XName XmlElementName
        {
            get { return XName.Get(ByteViewerName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        #endregion

        #region Create Methods
        /// <summary>Creates a new instance of the model.</summary>
        [XmlParserFactoryMethod(ByteViewerName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static ByteViewerModel Create(IElementCreateInfo info)
        {
            ByteViewerModel model = new ByteViewerModel();
            model.Init(info);

            return model;
        }
        #endregion

        #region Model symbol properties
        /// <summary>Property indicating the number of bytes in each 'chunk'.</summary>
        public int GroupSize
        {
            get
            {
                // Falls back to the symbol default of 4 when no immediate value is set.
                return ImmediateValueOrDefault<int>(GroupSizeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(GroupSizeSymbol, value);
            }
        }

        /// <summary>Indicates whether the hex fields should be editable.</summary>
        public TextEditMode TextEditMode
        {
            get
            {
                return ImmediateValueOrDefault<TextEditMode>(TextEditModeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(TextEditModeSymbol, value);
            }
        }

        /// <summary> The bytes shown by the viewer. </summary>
        public byte[] Value
        {
            get
            {
                // Null when nothing is set, since the symbol default is null; consumers must
                // handle an empty viewer.
                return ImmediateValueOrDefault<byte[]>(ValueSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ValueSymbol, value);
            }
        }
        #endregion

        #region IDirectionalControl Members
        public Directionality Directionality
        {
            get
            {
                // Only Allowed counts as a control; every other edit mode reports the viewer as an
                // indicator.
                if (TextEditMode != TextEditMode.Allowed)
                    return Directionality.Indicator;

                return Directionality.Control;
            }
            set
            {
                // Maps directionality onto TextEditMode, so the two are never stored separately;
                // setting Indicator then reading back gives Indicator because ReadOnly is not
                // Allowed.
                switch (value)
                {
                    case Directionality.Indicator:
                        TextEditMode = TextEditMode.ReadOnly;
                        break;
                    case Directionality.Control:
                        TextEditMode = TextEditMode.Allowed;
                        break;
                    default:
                        // Only Indicator and Control have an edit-mode equivalent.
                        throw new NotSupportedException();
                }
            }
        }

        #endregion

        #region UIModel overrides
        /// <summary>Overridden to define the specified control type that can be used while interpreting the XAML.</summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return ByteViewerXamlHelper.Singleton;
            }
        }

        #endregion

        #region PanelControlModel overrides
        /// <summary>Overridden to define the properties specific to ByteViewer in base model also.</summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // These cases must stay in step with the constants and the symbol defaults above, or
            // design-time typing and reverting disagree with the stored values.
            switch (identifier.Name)
            {
                case GroupSizeName: return typeof(int);
                case TextEditModeName: return typeof(TextEditMode);
                case ValueName: return typeof(Byte[]);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>Overridden to define the default value for reverting the properties to default in design.</summary>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // Must match the default given to GroupSizeSymbol, otherwise reverting to default
                // writes a different value than a fresh control holds.
                case GroupSizeName: return 4;
                case TextEditModeName: return TextEditMode.Allowed;
                case ValueName: return null;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion

        #region XamlGenerationHelpers
        private class ByteViewerXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Value maps to the Value attribute in the ByteViewer control's own XAML namespace
            /// rather than the model's.
            /// </summary>
            public NameWithNamespace HexValueAttributeName = new NameWithNamespace("Value", ReflectionHelpers.GetXmlnsFromType(typeof(ByteViewer)));
            public static ByteViewerXamlHelper Singleton = new ByteViewerXamlHelper();

            /// <summary>
            /// Gets the corresponding control type in the ByteViewer for the source model.
            /// </summary>
            public override Type ControlType
            {
                get
                {
                    return typeof(ByteViewer);
                }
            }

            /// <summary>
            /// Gets the corresponding attribute name in the ByteViewer
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // GroupSize and TextEditMode use the same attribute name on the control; anything
                // else falls to the base mapping.
                switch (propertyName.Name)
                {
                    case ByteViewerModel.ValueName: return HexValueAttributeName;
                    case ByteViewerModel.GroupSizeName:
                    case ByteViewerModel.TextEditModeName:
                        return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }
        }
        #endregion
    }
}
