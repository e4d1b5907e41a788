/*
 * Models the HTML flavor of the tab control: it loads and saves under the HtmlTabControl element
 * name, creates its tabs as HtmlTabItemModel, and adds a MinFlexibleHeight property. That height
 * is stored on the element, rounded up to a whole number when set, and written out by a nested
 * generator as a CSS custom property in HTML and as minHeight in JSON. HTML attribute updates go
 * to a shared tab-control helper, and bounds updates from HTML are served by a singleton behavior
 * handed out through QueryService.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a <see cref="HtmlTabControlModel"/> model element in the source model.
    /// </summary>
    public class HtmlTabControlModel : LVTabControlModel, IUpdateFromHtml, IHtmlGeneratorProvider
    {
        /// <summary>
        /// Identifies the <see cref="Extras"/> property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlTabControlModel>(ExtrasName);

        /// <summary>
        /// DataMember Name for the <see cref="Extras"/> property.
        /// </summary>
        public const string ExtrasName = @"Extras";

        /// <summary>
        /// Identifies the <see cref="MinFlexibleHeight"/> property.
        /// </summary>
        public static readonly PropertySymbol MinFlexibleHeightSymbol = ExposePropertySymbol<HtmlTabControlModel>(MinFlexibleHeightName, 200f);

        /// <summary>
        /// Smallest allowed value for the minimum height.
        /// </summary>
        public const float MinMinHeight = 55f;

        /// <summary>
        /// DataMember Name for the <see cref="MinFlexibleHeight"/> property.
        /// </summary>
        public const string MinFlexibleHeightName = @"MinFlexibleHeight";

        private Type _propertyType;
        /// <summary>
        /// Shared by XmlElementName and the parser attribute on Create; both must change together
        /// or saved panels stop loading as this type.
        /// </summary>
        private const string ModelName = "HtmlTabControl";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// XML deserialization instantiation of the model.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        /// <returns>HtmlTabControlModel.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static HtmlTabControlModel Create(IElementCreateInfo info)
        {
            var element = new HtmlTabControlModel();
            // Init applies the parser's creation info before the element is returned.
            element.Init(info);
            return element;
        }

        /// <summary>
        /// Gets/sets the ExtraAttributes.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            // Reads the value stored on this element, or the symbol's default when none has been
            // stored.
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            // The Extras symbol is reported as string without asking the base model; every other
            // symbol falls through to the base lookup.
            if (name == ExtrasName)
            {
                return typeof(string);
            }

            _propertyType = null;
            if (_propertyType != null)
            {
                return _propertyType;
            }
            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// A helper class for customizing xaml generation.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new HtmlXamlHelper(); }
        }

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Forwards each attribute name and value unchanged to the shared tab-control extension
            // helper.
            this.TabControlModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVTabControl";

        /// <summary>
        /// Gets an HTML generator.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator
        {
            get
            {
                // A fresh generator is built on every access, so each generation pass works with
                // its own instance.
                return new HtmlTabControlHtmlGenerator();
            }
        }

        /// <inheritdoc />
        public override LVTabItemModel CreateTab(IElementCreateInfo createInfo)
        {
            // Tabs created for this control are HTML tab items, whose own content panels are in
            // turn HTML layout panels.
            return HtmlTabItemModel.Create(createInfo);
        }

        /// <summary>
        /// Gets/sets the MinFlexibleHeight
        /// </summary>
        public float MinFlexibleHeight
        {
            // When nothing is stored this returns the 200 given as the symbol's default.
            get { return ImmediateValueOrDefault<float>(MinFlexibleHeightSymbol); }
            set
            {
                // Rounds up to a whole number before storing, for example 120.2 becomes 121 and
                // 121 stays 121.
                value = (float)Math.Ceiling(value);
                // Compares against the current value, including the 200 default, so setting an
                // equal value stores nothing; setting 200 on a fresh element leaves the property
                // unset.
                if (MinFlexibleHeight != value)
                {                   
                    SetOrReplaceImmediateValue(MinFlexibleHeightSymbol, value);
                }
            }
        }

        /// <summary>
        /// HTML Generator class for HtmlTabControlModel.
        /// </summary>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException", Justification = "ReSharper does not see the inherited usage of the TryGenerateHtmlPropertyOrNode method, which was leading to false positive null reference violations.")]
        protected class HtmlTabControlHtmlGenerator : LVTabControlHtmlGenerator
        {
            /// <inheritdoc/>
            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                if (propertyName == MinFlexibleHeightName)
                {
                    // Sends MinFlexibleHeight to CSS rather than to an HTML attribute.
                    context.AttributeLocation = HtmlAttributeLocation.Css;
                    context.AttributeName = @"--ni-min-height";
                    // The cast expects the current value to be a boxed float, which matches the
                    // float the property setter stores.
                    context.AttributeValue = JsonModelDataTypeSerializer.SerializePositionString((float)propertyExpression.CurrentValue);

                    // Returning true claims the property so the base generator does not also emit
                    // it.
                    return true;
                }

                return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
            }

            /// <inheritdoc/>
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                if (propertyName == MinFlexibleHeightName)
                {
                    // In the JSON model the same value is written under minHeight, serialized the
                    // same way as the CSS value.
                    context.AttributeName = @"minHeight";
                    context.AttributeValue = JsonModelDataTypeSerializer.SerializePositionString((float)propertyExpression.CurrentValue);
                    return true;
                }

                // Any other property name is left to the base tab-control generator.
                return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Only the bounds-from-HTML behavior is overridden here; every other service request
            // goes to the base class.
            if (typeof(T) == typeof(IUpdateBoundsFromHtmlBehavior))
            {
                // Hands out the shared Instance rather than a new object on each query.
                return new QueryResult<T>(HtmlTabControlUpdateBoundsFromHtmlBehavior.Instance as T);
            }
            
            return base.QueryService<T>();
        }
    }
}
