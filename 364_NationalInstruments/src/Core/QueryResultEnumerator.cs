namespace NationalInstruments.Core
{
    /// <summary>
    /// Defines a mechnism for enumeration capabilities using a Native QueryResult&lt;T&gt;.
    /// </summary>
    /// <typeparam name="T">The type of the result to enumerate.</typeparam>
    public abstract class QueryResultEnumerator<T> where T : class
    {
        
        /// <summary>
        /// Gets the next result in the query, given the state provided
        /// by the over all layer, and the last state.
        /// </summary>
        /// <param name="state">The result of the last call to the enumerator, or the seed given
        /// in the enumerator constructor if this is the first call to the enumerator.</param>
        /// <param name="nextState">The next state which will be provided to this method on
        /// its next invokation.</param>
        /// <param name="nextResult">The next result computed from this method.</param>
        /// <returns>true if the next result was valid, and should be enumerated, false otherwise.</returns>
        public abstract bool GetNext(object state, out object nextState, out T nextResult);

        /// <summary>
        /// Given a nascent seed, moddifies the state into a basis for the GetNext function to evaluate.
        /// For example, retrieving an enumerator from an enumerable seed. This function is optional,
        /// and not guaranteed to happen before the first call to GetNext if overridden.
        /// </summary>
        /// <param name="seed">The seed to be initialized.</param>
        public virtual void Initialize(ref object seed)
        {
        }
    }
}
