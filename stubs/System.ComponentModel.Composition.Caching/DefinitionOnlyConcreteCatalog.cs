// Stand-in for the catalog of the MEF composition-caching runtime (not in the tree) over a cache's definitions class:
// a cache's part creator adds one for its export lists (109's `PartCreator`), so that the container reads the exports
// without loading the exporting types. Each list (a static method taking its part and returning the part's export
// definitions) is one part; the part only describes its exports, so no value can be had from it.
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;

namespace System.ComponentModel.Composition.Hosting
{
    public class DefinitionOnlyConcreteCatalog<T> : ComposablePartCatalog
    {
        private readonly IQueryable<ComposablePartDefinition> _parts;

        public DefinitionOnlyConcreteCatalog()
        {
            _parts = typeof(T).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(method => method.ReturnType == typeof(IEnumerable<ExportDefinition>)
                                 && method.GetParameters().Select(parameter => parameter.ParameterType).SequenceEqual(new[] { typeof(ComposablePartDefinition) }))
                .Select(method => (ComposablePartDefinition)new ListedPart(method))
                .ToList()
                .AsQueryable();
        }

        public override IQueryable<ComposablePartDefinition> Parts => _parts;

        private sealed class ListedPart : ComposablePartDefinition
        {
            private readonly MethodInfo _exportList;
            private ExportDefinition[] _exports;

            public ListedPart(MethodInfo exportList)
            {
                _exportList = exportList;
            }

            public override IEnumerable<ExportDefinition> ExportDefinitions =>
                _exports ?? (_exports = ((IEnumerable<ExportDefinition>)_exportList.Invoke(null, new object[] { this })).ToArray());

            public override IEnumerable<ImportDefinition> ImportDefinitions => Enumerable.Empty<ImportDefinition>();

            public override ComposablePart CreatePart() => new ListedInstance(this);

            public string Name => _exportList.Name;
        }

        // The container makes a part to check that its imports can be met (there are none); only a value can't be had.
        private sealed class ListedInstance : ComposablePart
        {
            private readonly ListedPart _definition;

            public ListedInstance(ListedPart definition)
            {
                _definition = definition;
            }

            public override IEnumerable<ExportDefinition> ExportDefinitions => _definition.ExportDefinitions;

            public override IEnumerable<ImportDefinition> ImportDefinitions => _definition.ImportDefinitions;

            public override object GetExportedValue(ExportDefinition definition)
            {
                throw new NotSupportedException(_definition.Name + " describes its part's exports only; the cache holds no type to create it from.");
            }

            public override void SetImport(ImportDefinition definition, IEnumerable<Export> exports)
            {
                throw new NotSupportedException(_definition.Name + " has no imports.");
            }
        }
    }
}
