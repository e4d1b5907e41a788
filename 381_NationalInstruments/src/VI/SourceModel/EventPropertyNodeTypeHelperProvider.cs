/*
 * Answers IPropertyNodeTypeHelper requests for types that carry the Cluster keyword. Each query
 * fetches the shared EventPropertyNodeTypeHelper from Host and returns it only when that helper
 * accepts the type. Otherwise, and for any other requested service, it returns an empty result.
 * Host is supplied by composition and must be set before the first query.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
    [ExportTypeServiceProvider(typeof(IPropertyNodeTypeHelper))]
    [RequiredKeyword("Cluster")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class EventPropertyNodeTypeHelperProvider : ITypeServiceProvider
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public QueryResult<T> QueryService<T>(ValriTor type)
            where T : class
        {
            if (typeof(T) == typeof(IPropertyNodeTypeHelper))
            {
                // The helper is fetched from the host on every matching query rather than held in
                // a field.
                var helper = Host.GetSharedExportedValue<EventPropertyNodeTypeHelper>();
                if (helper.HandlesType(type))
                {
                    return new QueryResult<T>(helper as T);
                }
            }
            return new QueryResult<T>();
        }
    }
}
