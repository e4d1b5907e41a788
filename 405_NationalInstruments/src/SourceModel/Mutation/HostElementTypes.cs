using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// The element types of a host's XML names, as the mutations that work on the elements of a type see them: the type
    /// that the parser's factory method (<see cref="XmlParserFactoryMethodAttribute"/>) of a name makes.
    /// </summary>
    internal sealed class HostElementTypes
    {
        private readonly ICompositionHost _host;
        private readonly Dictionary<XName, Type> _types = new Dictionary<XName, Type>();

        public HostElementTypes(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Gets the type of element the host makes for an XML name, or null when none of its factories makes one.
        /// </summary>
        public Func<IElementCreateInfo, Element> GetFactoryMethod(XName name)
        {
            return _host?.CompositionContainer?.GetExports<Func<IElementCreateInfo, Element>, IDictionary<string, object>>(XmlParserFactoryMethodAttribute.XmlParserFactoryMethodContract)
                .FirstOrDefault(candidate =>
                    EnvoyServiceFactories.MetadataStrings(candidate.Metadata, "XmlLocalName").Contains(name.LocalName)
                    && EnvoyServiceFactories.MetadataStrings(candidate.Metadata, "XmlNamespace").Contains(name.NamespaceName))
                ?.Value;
        }

        /// <summary>
        /// Gets the factory method that makes elements of a type: the one declared on the type, else one returning it;
        /// null when none of the host's factories makes the type.
        /// </summary>
        public Func<IElementCreateInfo, Element> GetFactoryMethod(Type elementType)
        {
            var factories = _host?.CompositionContainer?.GetExports<Func<IElementCreateInfo, Element>, IDictionary<string, object>>(XmlParserFactoryMethodAttribute.XmlParserFactoryMethodContract)
                .Select(export => export.Value).ToList() ?? new List<Func<IElementCreateInfo, Element>>();
            return factories.FirstOrDefault(factory => factory.Method.DeclaringType == elementType)
                ?? factories.FirstOrDefault(factory => factory.Method.ReturnType == elementType);
        }

        public Type GetElementType(XName name)
        {
            Type type;
            if (!_types.TryGetValue(name, out type))
            {
                var export = _host?.CompositionContainer?.GetExports<Func<IElementCreateInfo, Element>, IDictionary<string, object>>(XmlParserFactoryMethodAttribute.XmlParserFactoryMethodContract)
                    .FirstOrDefault(candidate =>
                        EnvoyServiceFactories.MetadataStrings(candidate.Metadata, "XmlLocalName").Contains(name.LocalName)
                        && EnvoyServiceFactories.MetadataStrings(candidate.Metadata, "XmlNamespace").Contains(name.NamespaceName));
                type = export?.Value.Method.ReturnType;
                _types[name] = type;
            }
            return type;
        }
    }
}
