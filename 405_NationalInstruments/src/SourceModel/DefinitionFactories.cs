using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Creates definitions by their model definition type through the host's definition factories
    /// (<see cref="ExportDefinitionFactoryAttribute"/>).
    /// </summary>
    internal static class DefinitionFactories
    {
        private const string ModelDefinitionTypeKey = "ModelDefinitionType";

        /// <summary>
        /// Creates a definition of a model definition type.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="createInfo">How the definition is created.</param>
        /// <returns>The definition.</returns>
        /// <exception cref="InvalidOperationException">No factory of the host creates the type.</exception>
        public static Definition Create(ICompositionHost host, BindingKeyword modelDefinitionType, IElementCreateInfo createInfo)
        {
            var factory = FindExport(host, modelDefinitionType);
            if (factory == null)
            {
                throw new InvalidOperationException("No definition factory creates the model definition type " + modelDefinitionType);
            }
            return (Definition)factory.Value(createInfo);
        }

        /// <summary>
        /// Gets the metadata of the factory of a model definition type, or null.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The metadata.</returns>
        public static IDictionary<string, object> GetMetadata(ICompositionHost host, BindingKeyword modelDefinitionType)
        {
            return FindExport(host, modelDefinitionType)?.Metadata;
        }

        private static Lazy<Func<IElementCreateInfo, Element>, IDictionary<string, object>> FindExport(ICompositionHost host, BindingKeyword modelDefinitionType)
        {
            var container = host?.CompositionContainer;
            if (container == null || modelDefinitionType.IsEmpty())
            {
                return null;
            }
            var name = modelDefinitionType.ToString();
            return container.GetExports<Func<IElementCreateInfo, Element>, IDictionary<string, object>>(ExportDefinitionFactoryAttribute.ContractName)
                .FirstOrDefault(export => EnvoyServiceFactories.MetadataStrings(export.Metadata, ModelDefinitionTypeKey).Any(type => BindingKeyword.Parse(type).ToString() == name));
        }
    }
}
