namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Collects the connections of a node that is inserted on a wire.
    /// </summary>
    public interface IInsertionContext
    {
        /// <summary>Reports a connection to make.</summary>
        /// <param name="connection">The connection.</param>
        void ReportConnection(ConnectionForInsert connection);
    }
}
