/*
 * Exported, shared type service provider, required by an ActiveX variant keyword, that answers
 * service queries made for a type descriptor. QueryService ignores the type argument and returns
 * an ActiveXVariantDataValueSerializer only when the requested service is
 * ICustomDataValueSerializer.
 */
using System;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Description;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.PolymorphicDataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Common
{
    [ExportTypeServiceProvider(typeof(ICustomDataValueSerializer))]
    [RequiredKeyword("NI.NativeTarget.ActiveX.Variant.Keyword")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ActiveXVariantTypeServiceProvider : ITypeServiceProvider
    {
        private static ActiveXVariantDataValueSerializer ActiveXVariantDataValueSerializer => new Lazy<ActiveXVariantDataValueSerializer>(() => new ActiveXVariantDataValueSerializer()).Value;

        public QueryResult<T> QueryService<T>(ValriTor type) where T: class
        {
            // The test is on the exact requested type, so asking for a base or derived interface
            // falls through to the empty result.
            if (typeof (T) == typeof (ICustomDataValueSerializer))
            { 
                return new QueryResult<T>(ActiveXVariantDataValueSerializer as T);
            }
            // An empty result tells the caller that this provider offers no other service.
            return new QueryResult<T>();
        }
    }
}
