namespace NationalInstruments.Skyline.Salt.Repository
{
    /// <summary>
    /// Provides query parameters for getting lists of entities from the repository.
    /// </summary>
    /// <remarks>
    /// A LINQ projection -- see <see href="https://godbolt.org/z/c01OvE"/>.
    /// A LINQ where -- see <see href="https://godbolt.org/z/MQpZtF"/>.
    /// A LINQ orderby -- see <see href="https://godbolt.org/z/00eiFt"/>.
    /// </remarks>
    public class Query
    {
        /// <summary>
        /// Gets or sets the filter to apply to the query -- used as a LINQ where.
        /// </summary>
        /// <remarks>
        /// Example - "id = 'fdea9d08-d717-11ea-87d0-0242ac131033'".
        /// </remarks>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the ordering of the query -- used as a LINQ orderby.
        /// </summary>
        /// <remarks>
        /// Example = "id ASC".
        /// </remarks>
        public string OrderBy { get; set; }

        /// <summary>
        /// Gets or sets the projection.
        /// </summary>
        /// <remarks>
        /// Example - "new(id as Id, job_id as JobId, state as State)".
        /// </remarks>
        public string Projection { get; set; }

        /// <summary>
        /// Gets or sets the (optional) number of items to 'skip' in the query results.
        /// </summary>
        public int? Skip { get; set; }

        /// <summary>
        /// Gets or sets the (optional) number of items to 'take' in the query results.
        /// </summary>
        public int? Take { get; set; }
    }
}
