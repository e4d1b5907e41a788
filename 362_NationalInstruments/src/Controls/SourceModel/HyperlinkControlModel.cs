using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// The Hyperlink element represents a control for providing clickable text that directs the user to a web page.
	/// </summary>
    /// <category>Simple Controls</category>
    /// <category>Hyperlink</category>
	/// <category>Read-Only Versions</category>
	public class HyperlinkControlModel : PanelControlModel, IConfigurationPaneControl, IDirectionalControl, ITextAlignmentModel
	{
        /// <summary>
        /// Property name of the TargetName property expression.
        /// </summary>
        public const string TargetNameName = "TargetName";
        /// <summary>
        /// Property name of the TargetUrl property expression.
        /// </summary>
        public const string TargetUrlName = "TargetUrl";
        /// <summary>
        /// Property name of the Content property expression.
        /// </summary>
        public const string ContentName = "Content";
        /// <summary>
        /// Property name of the IsUrlSameAsContent property expression.
        /// </summary>
        public const string IsUrlSameAsContentName = "IsUrlSameAsContent";
        /// <summary>
        /// Property name of the IsReadOnly property expression.
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";
        /// <summary>
        /// Property name of the TextAlignment property expression.
        /// </summary>
        public const string TextAlignmentName = "TextAlignment";

        /// <summary>
        /// Name of the Configuration. 
        /// </summary>
        private const string HyperlinkControlName = "LVHyperlinkControl";

        #region Property Expressions

        /// <summary>
        /// The property expression name for CurrentTargetName.
        /// </summary>
        public static readonly PropertySymbol TargetNameSymbol = ExposePropertySymbol<HyperlinkControlModel>(TargetNameName, string.Empty);

        /// <summary>
        /// The property expression name for CurrentTargetUrl.
        /// </summary>
        public static readonly PropertySymbol TargetUrlSymbol = ExposePropertySymbol<HyperlinkControlModel>(TargetUrlName, string.Empty);
        
        /// <summary>
        /// The property expression name for CurrentContent.
        /// </summary>
        public static readonly PropertySymbol ContentSymbol = ExposePropertySymbol<HyperlinkControlModel>(ContentName, string.Empty).AsLocalizablePropertyExpression(typeof(HyperlinkControlModel));

        /// <summary>
        /// The property expression name for IsUrlSameAsContent.
        /// </summary>
        public static readonly PropertySymbol IsUrlSameAsContentSymbol = ExposePropertySymbol<HyperlinkControlModel>(IsUrlSameAsContentName, true);
        
        /// <summary>
        /// The property expression name for IsReadOnly.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<HyperlinkControlModel>(IsReadOnlyName, false);

        /// <summary>
        /// The property expression name for TextAlignment.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<HyperlinkControlModel>(TextAlignmentName, SMTextAlignment.Left);
        #endregion

        /// <summary>
        /// Protected Constructor.
        /// </summary>
        protected HyperlinkControlModel()
		{
		}

        /// <summary>
        /// Get the XName of this tag, as it is expressed in the Xml File
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(HyperlinkControlName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Files in the design namespace at schema version zero can also be parsed as this
                // control.
                return base.ParsableNamespaceVersionCompatibility.Concat((new ParsableNamespaceVersionCompatibility(FrontPanelNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero)).ToEnumerable());
            }
        }

        /// <summary>
        /// This Constructor is used by the XML reader
        /// </summary>
        [XmlParserFactoryMethod(HyperlinkControlName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static HyperlinkControlModel Create(IElementCreateInfo info)
		{
			var result = new HyperlinkControlModel();
			result.Init(info);
			return result;
		}
        #region Property Expression Accessors

        /// <summary>
        /// Gets the the URL to Navigate to
        /// </summary>
        public string TargetUrl
        {
            get
            {
                return ImmediateValueOrDefault<string>(TargetUrlSymbol); 
            }
            set
            {
                SetOrReplaceImmediateValue(TargetUrlSymbol, value);
            }
        }

        /// <summary>
        /// Name of the Target pane to navigate to (eg blank, parent)
        /// </summary>
        public string TargetName
        {
            get
            {
                return ImmediateValueOrDefault<string>(TargetNameSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(TargetNameSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the hyperlink content.
        /// </summary>
        public string Content
        {
            get
            {
                return ImmediateValueOrDefault<string>(ContentSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ContentSymbol, value);
            }
        }

        /// <summary>
        /// True when the target is the same as the address
        /// </summary>
        public bool IsUrlSameAsContent
        {
            get
            {
                return ImmediateValueOrDefault<bool>(IsUrlSameAsContentSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(IsUrlSameAsContentSymbol, value);
            }
        }      

        /// <summary>
        /// Gets or sets if this control is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return ImmediateValueOrDefault<bool>(IsReadOnlySymbol);
            }
            set
            {
                // Directionality is derived from IsReadOnly, so it is read before the change and
                // compared afterward; a change notice for Directionality is raised only when it
                // actually flips.
                var currentDirection = Directionality;
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
                if (currentDirection != Directionality)
                    this.TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
            }
        }


        /// <summary>
        /// Gets or sets the Text Alignment of the control.
        /// </summary>
        public SMTextAlignment TextAlignment
        {
            get
            {
                return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
            }
        }

        /// <summary>
        /// Gets whether the control supports alignment.
        /// </summary>
        public bool SupportsTextAlignment
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the directionality, which follows whether the control is read-only.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // Editable means input, read-only means output.
                if (!IsReadOnly)
                    return Directionality.Input;
                return Directionality.Output;
            }
            set
            {
                switch (value)
                {
                    case Directionality.Input:
                        IsReadOnly = false;
                        return;
                    case Directionality.Output:
                        IsReadOnly = true;
                        return;
                    default:
                        // Only Input and Output map to a read-only state; any other value throws.
                        throw new NotSupportedException();
                }
            }
        }
	    #endregion

        #region Settings Overrides
        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            switch (name)
            {
                case TargetUrlName:
                case TargetNameName:
                case ContentName:
                    return typeof(string);
                case IsUrlSameAsContentName:
                    return typeof(bool);
                case TextAlignmentName:
                    return typeof(SMTextAlignment);
                default: 
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Return default values of properties for this proxy
        /// </summary>
        public override object DefaultValue(PropertySymbol identifier)
        {
            string name = identifier.Name;
            switch (name)
            {
                case TargetUrlName:
                    // No default URL or content is stored; when IsUrlSameAsContent is true, the
                    // content is filled from the URL after parsing.
                    return null;
                case TargetNameName:
                    // New links open in a new window or tab by default.
                    return "_blank";
                case ContentName:
                    return null;
                case IsUrlSameAsContentName:
                    return true;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            switch (identifier.Name)
            {
                    // We do not let the user modify the size from the configuration pane,
                    // so we do not need these transactions.
                case "Width":
                case "Height":
                    // Size changes are marked as visual-only transactions.
                    return TransactionHints.Visual;
                default:
                    return base.TransactionHintsForSymbol(identifier, newValue);
            }
        }
        #endregion

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // The hyperlink offers no parts that can be customized in the designer.
                return Enumerable.Empty<PartInformation>();
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return HyperlinkControlXamlHelper.Singleton; }
        }

        /// <inheritdoc />
        public override bool IsSet(PropertySymbol symbol)
        {
            // Width and Height always report as unset, so they are never written as set values;
            // the size comes from the control itself.
            if (symbol.Name == "Width" || symbol.Name == "Height")
            {
                return false;
            }

            return base.IsSet(symbol);
        }

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            IList<IDiagramEvent> diagramEvents = base.SetupDiagramEvents();
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            
            // The fixup runs only after the whole file is parsed, when TargetUrl has been read
            // regardless of attribute order.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, FixupContent);
            }
        }

        private static void FixupContent(Element element, IElementServices services)
        {
            var hyperlink = element as HyperlinkControlModel;
            if (hyperlink != null && hyperlink.IsUrlSameAsContent)
            {
                // Content is overwritten with the URL; any saved content is replaced while the
                // flag is set.
                hyperlink.Content = hyperlink.TargetUrl;
            }
        }

        private class HyperlinkControlXamlHelper : PanelControlXamlGenerationHelper
        {
            public static readonly HyperlinkControlXamlHelper Singleton = new HyperlinkControlXamlHelper();

            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    return typeof(LVHyperlinkControl);
                }
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // Create additional properties that help parallel LabVIEW behavior
                VisualModel hyperlink = (VisualModel)model;
                // Foreground is written even when unset, so the generated control gets the model's
                // color instead of its own style default.
                VisitUnsetProperty(model, VisualModel.ForegroundSymbol, hyperlink.Foreground, uiElement, context);
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string name = propertyName.Name;
                switch (name)
                {
                    case TargetUrlName:
                    case TargetNameName:
                    case ContentName:
                        return DefaultAttributeName(propertyName);
                    case IsUrlSameAsContentName:
                        // IsUrlSameAsContent is design-time only and is never written to the
                        // markup; Width and Height are also left out so the control sizes itself.
                        return null;
                    case "Width":
                    case "Height":
                        return null;
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                string name = propertySymbol.Name;
                switch (name)
                {
                    case TextAlignmentName:
                        ((HyperlinkControlModel)model).SetAttachedTextAlignmentPropertyOnXaml(uiElement);
                        break;                    
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Specifies which Props should be displayed in the error list, and which one is the default
    /// bindable prop. We display Text as it is the primary data of this control (TargetUrl).
    /// </summary>
    [ExportModelPropertyInfo(typeof(HyperlinkControlModel))]
    public class HyperlinkControlPropertyInfo : IModelPropertyInfo
    {
        /// <inheritdoc />
        public PropertySymbol DefaultBindableProperty
        {
            // The URL is the value used by default when the control is bound.
            get { return HyperlinkControlModel.TargetUrlSymbol; }
        }

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
    }
}
