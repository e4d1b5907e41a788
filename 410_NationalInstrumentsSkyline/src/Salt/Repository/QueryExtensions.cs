namespace NationalInstruments.Skyline.Salt.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Dynamic.Core;
    using System.Linq.Expressions;
    using NationalInstruments.Skyline.DataStore.Core;
    using NationalInstruments.Skyline.DataStore.Expressions;

    /// <summary>
    /// Query extension, to parse and execute query entries.
    /// </summary>
    public static class QueryExtensions
    {
        /// <summary>
        /// Using DataProvider's default max value. 
        /// </summary>
        public const int MaxTakeValue = 1000;

        private static readonly ParsingConfig ParseConfiguration = new ParsingConfig()
        {
            UseDynamicObjectClassForAnonymousTypes = true
        };

        private static readonly DictionaryKeysContainsExpressionReplacer<string, dynamic> KeyContainsReplacer = new DictionaryKeysContainsExpressionReplacer<string, dynamic>();

        /// <summary>
        /// Executes the specified query
        /// </summary>
        /// <typeparam name="T">The <see cref="T:NationalInstruments.Skyline.DataStore.Expressions.ExpressionParser`1" /> type of the
        /// <see cref="T:NationalInstruments.Skyline.DataStore.Core.ISelectableDataProvider`1" /> entity.
        /// </typeparam>
        /// <param name="query">The query.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>
        /// Returns the execute query.
        /// </returns>
        public static IQueryable Execute<T>(this Query query, ISelectableDataProvider<T> provider)
        {
            IQueryable queryable = provider.AsQueryable();
            if (query == null)
            {
                return queryable;
            }
            if (!string.IsNullOrEmpty(query.Filter))
            {
                var whereExpression = DynamicExpressionParser.ParseLambda<T, bool>(ParseConfiguration, false, query.Filter);
                var optimizedWhereExpression = (Expression<Func<T, bool>>)(object)KeyContainsReplacer.Modify(whereExpression);
                queryable = queryable.Where(optimizedWhereExpression);
            }
            if (!string.IsNullOrEmpty(query.OrderBy))
            {
                queryable = queryable.OrderBy(query.OrderBy);
            }
            if (!string.IsNullOrEmpty(query.Projection))
            {
                queryable = queryable.Select(query.Projection);
            }
            if (query.Skip.HasValue)
            {
                queryable = queryable.Skip(query.Skip.Value);
            }
            if (query.Take.HasValue)
            {
                queryable = queryable.Take(query.Take.Value);
            }
            return queryable;
        }
        /// <summary>
        /// Converts the source list to the specified type of object.
        /// </summary>
        /// <typeparam name="T">Converts object.</typeparam>
        /// <param name="source">The source list.</param>
        /// <returns>Returns list of an object.</returns>
        public static List<T> ToList<T>(this IQueryable source) where T : class
        {
            List<T> list = new List<T>();
            foreach (var s in source)
            {
                list.Add(s as T);
            }
            return list;
        }
    }
}
