using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Specifies the data to return and the conditions under which to return.
    /// </summary>
    internal struct SqlSelectOptions
    {
        /// <summary>
        /// Gets the conditions in the form of "key/value/operator" to filter the results.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> WhereClause { get; }

        /// <summary>
        /// Gets the column names to specify fields to return.
        /// </summary>
        public IEnumerable<string> ColumnNames { get; }

        /// <summary>
        /// Gets whether to user "like" operator within the WHERE clause.
        /// </summary>
        public bool UseLikeOperator { get; }

        /// <summary>
        /// Gets the column to sort the result by.
        /// </summary>
        public string OrderByColumn { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlSelectOptions"/> structure with the specified search criteria.
        /// </summary>
        /// <param name="whereClause">
        /// The conditions in the form of "key/value/operator" to filter the results.
        /// </param>
        /// <param name="columnNames">The column names to specify fields to return.</param>
        /// <param name="useLikeOperator">Whether to user "like" operator within the WHERE clause.</param>
        /// <param name="orderByColumn">The column to sort the result by.</param>
        private SqlSelectOptions(
            IEnumerable<KeyValuePair<string, object>> whereClause,
            IEnumerable<string> columnNames,
            bool useLikeOperator,
            string orderByColumn)
        {
            // No check is made here; null or empty collections are passed through to whatever
            // builds the query.
            WhereClause = whereClause;
            ColumnNames = columnNames;
            UseLikeOperator = useLikeOperator;
            OrderByColumn = orderByColumn;
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// Uses this method to make type inference easier when calling the ctor of a generic type.
        /// </summary>
        /// <param name="whereClause">The conditions in the form of "key/value/operator" to filter the results</param>
        /// <param name="columnNames">The column names to specify fields to return</param>
        /// <param name="useLikeOperator">Whether to user "like" operator within the WHERE clause</param>
        /// <param name="orderByColumn">The column to sort the result by</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames, bool useLikeOperator, string orderByColumn)
        {
            return new SqlSelectOptions(whereClause, columnNames, useLikeOperator, orderByColumn);
        }

        #region Create Overloads

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <param name="whereClause">The conditions in the form of "key/value/operator" to filter the results</param>
        /// <param name="columnNames">The column names to specify fields to return</param>
        /// <param name="useLikeOperator">Whether to user "like" operator within the WHERE clause</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames, bool useLikeOperator)
        {
            // An empty string means no ORDER BY column.
            return Create(whereClause, columnNames, useLikeOperator, string.Empty);
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <param name="whereClause">The conditions in the form of "key/value/operator" to filter the results</param>
        /// <param name="columnNames">The column names to specify fields to return</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames)
        {
            return Create(whereClause, columnNames, false, string.Empty);
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <param name="whereClause">The conditions in the form of "key/value/operator" to filter the results</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause)
        {
            // An empty column list and an empty where clause are the defaults for the shorter
            // overloads.
            return Create(whereClause, Enumerable.Empty<string>(), false, string.Empty);
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <param name="columnNames">The column names to specify fields to return</param>
        /// <param name="orderByColumn">The column to sort the result by</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(IEnumerable<string> columnNames, string orderByColumn)
        {
            return Create(Enumerable.Empty<KeyValuePair<string, object>>(), columnNames, false, orderByColumn);
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <param name="columnNames">The column names to specify fields to return</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(IEnumerable<string> columnNames)
        {
            return Create(Enumerable.Empty<KeyValuePair<string, object>>(), columnNames, false);
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <param name="orderByColumn">The column to sort the result by</param>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create(string orderByColumn)
        {
            return Create(Enumerable.Empty<KeyValuePair<string, object>>(), Enumerable.Empty<string>(), false, orderByColumn);
        }

        /// <summary>
        /// Creates a new SqlSelectOptions with the specified parameters.
        /// </summary>
        /// <returns>A new SqlSelectOptions</returns>
        public static SqlSelectOptions Create()
        {
            // With no columns, no conditions and no ordering, what gets selected is left to the
            // query builder.
            return Create(Enumerable.Empty<KeyValuePair<string, object>>(), Enumerable.Empty<string>(), false);
        }

        #endregion
    }
}
