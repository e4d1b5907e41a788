/*
 * Exported as a shared type service provider. It answers a query for a custom data value
 * serializer only when the queried type is a user-defined class or GObject, and then returns the
 * serializer that writes "null" and parses to a null value.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Compiler
{
    [ExportTypeServiceProvider(typeof(ICustomDataValueSerializer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UserDefinedClassAndGObjectTypeServiceProvider : ITypeServiceProvider
    {
        private static UserDefinedClassAndGObjectDataValueSerializer UserDefinedClassAndGObjectDataValueSerializer => 
            new Lazy<UserDefinedClassAndGObjectDataValueSerializer>(() => new UserDefinedClassAndGObjectDataValueSerializer()).Value;

        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(ICustomDataValueSerializer) && type.IsUserDefinedClassOrGObject())
            {
                return new QueryResult<T>(UserDefinedClassAndGObjectDataValueSerializer as T);
            }
            // Any other service type, or any other data type, gets default(QueryResult<T>).
            return default(QueryResult<T>);
        }
    }
}
