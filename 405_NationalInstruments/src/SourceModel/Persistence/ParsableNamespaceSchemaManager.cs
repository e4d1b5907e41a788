using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The namespace schemas the application knows (exported with <see cref="ParsableNamespaceSchemaAttribute"/>), by the
    /// name of their XML namespace; a schema is made only when it is asked for.
    /// </summary>
    [Export(typeof(ParsableNamespaceSchemaManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ParsableNamespaceSchemaManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParsableNamespaceSchemaManager"/> class.
        /// </summary>
        /// <param name="namespaceSchemas">The exported namespace schemas with their metadata.</param>
        [ImportingConstructor]
        public ParsableNamespaceSchemaManager(
            [ImportMany(typeof(INamespaceSchema))] IEnumerable<Lazy<INamespaceSchema, IDictionary<string, object>>> namespaceSchemas)
        {
            var namespacesByName = new Dictionary<string, Lazy<INamespaceSchema, INamespaceSchemaInfo>>();
            foreach (var export in namespaceSchemas)
            {
                var info = new NamespaceSchemaImpl(export.Metadata);
                object name;
                if (!export.Metadata.TryGetValue(nameof(ParsableNamespaceSchemaAttribute.NamespaceName), out name) || !(name is string namespaceName))
                {
                    continue;
                }
                // The first schema exported for a namespace is the one the namespace resolves to.
                if (!namespacesByName.ContainsKey(namespaceName))
                {
                    var schemaExport = export;
                    namespacesByName.Add(namespaceName, new Lazy<INamespaceSchema, INamespaceSchemaInfo>(() => schemaExport.Value, info));
                }
            }
            NamespacesByName = namespacesByName;
        }

        /// <summary>Gets the namespace schemas by the name of their XML namespace.</summary>
        public IReadOnlyDictionary<string, Lazy<INamespaceSchema, INamespaceSchemaInfo>> NamespacesByName { get; }
    }
}
