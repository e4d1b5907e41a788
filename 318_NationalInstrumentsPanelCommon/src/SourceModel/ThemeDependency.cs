/*
 * Records which theme a control-designable model refers to, as a dependency in the model's
 * qualified source plus an attached property holding the same dependency object. SetDependency
 * drops any earlier theme dependency and stores the new target. The nested serializer writes the
 * target as a Target attribute of a nested XML element and, on load, rebuilds the dependency and
 * registers it with the owning source. Both paths remove existing ThemeDependency entries before
 * adding the new one.
 */
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls;
using System.Xml;
using System.Xml.Linq;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Source Model Dependency used for Theme Relationships
    /// </summary>
    [ExposeAttachedProperties(typeof(ThemeDependency), PanelCommonNamespace.NamespaceName)]
    public class ThemeDependency : Dependency
    {
        /// <summary>
        /// Local name of the referenced theme
        /// </summary>
        public const string ThemeDependencyName = "ThemeDependency";

        /// <summary>
        /// The symbol used to access the property on the model
        /// </summary>
        public static readonly PropertySymbol ThemeDependencySymbol =
            Element.ExposeEnlistedAttachedProperty(XName.Get(ThemeDependencyName,
                PanelCommonNamespace.NamespaceName),
                ThemeDependencySerializer.Instance,
                null,
                null,
                typeof(ThemeDependency),
                (PropertySymbolAttributes)128);

        /// <summary>
        /// Constructs a new instance of the ThemeDependency class
        /// </summary>
        /// <param name="source"></param>
        public ThemeDependency(IQualifiedSource source) : base(source)
        {
        }

        /// <summary>
        /// Sets or updates this dependency for the given model.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="name"></param>
        /// <param name="controlDesign"></param>
        public static void SetDependency(IControlDesignable model, QualifiedName name, ControlDesignPair controlDesign)
        {
            // The cast throws if the model does not also implement IQualifiedSource.
            var source = (IQualifiedSource)model;

            model.ControlDesignInfo = controlDesign;
            // Removing old dependencies and clearing the property first means a call with an empty
            // name leaves the model with no theme dependency.
            source.Dependencies.RemoveOfType<ThemeDependency>(source);
            source.ClearPropertyValue(ThemeDependencySymbol);
            if (!name.IsEmpty)
            {
                var newDependency = new ThemeDependency(source) { Target = name};
                source.Dependencies.Add(source, newDependency);

                // The attached property holds the same object as the dependency list, so the
                // serializer registered on ThemeDependencySymbol receives it as the value to
                // write.
                source.SetPropertyValue(ThemeDependencySymbol, newDependency);
            }
        }



        /// <summary>
        /// Serializes/Deserializes the Dependency information
        /// </summary>
        private sealed class ThemeDependencySerializer : BasePanelCommonPropertySerializer
        {
            public static readonly ThemeDependencySerializer Instance = new ThemeDependencySerializer();

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                var dependency = (ThemeDependency)value;
                var uiWriter = generator.Generator.XmlWriter;

                uiWriter.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + ThemeDependencyName, PanelCommonNamespace.NamespaceName);

                // Only the target is persisted; the source is recovered from the parser's owner on
                // load.
                uiWriter.WriteAttributeString("Target", dependency.Target.ToSerializedString());
                uiWriter.WriteEndElement();
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                var source = (IQualifiedSource)parser.Owner;
                var doc = parser.Parser.XmlReader.LoadXDocumentAsReadOuterXml();

                // A missing Target attribute yields null here, so reading Value throws instead of
                // producing an empty target.
                QualifiedName target = QualifiedName.Parse(doc.Root.Attribute("Target").Value);
                var result = new ThemeDependency(source) { Target = target };

                value = result;

                // Parsing also registers the dependency on the source, replacing any earlier one,
                // so a loaded model matches one set up through SetDependency.
                source.Dependencies.RemoveOfType<ThemeDependency>(source);
                source.Dependencies.Add(source, result);
                return true;
            }
        }
    }
}
