using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// This class is a simple container for one object.
    /// </summary>
    internal class ObjectHolder : Disposable, IQueryService
    {
        protected object HeldObject { get; private set; }

        /// <summary>
        /// Constructor for the ObjectHolder class.
        /// </summary>
        public ObjectHolder(object objectIn)
        {
            HeldObject = objectIn;
        }

        #region IQueryService Members
        /// <summary>
        /// Service query method for the ObjectHolder.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // An "as" cast, so asking for a type the held object does not implement gives a result
            // wrapping null rather than throwing.
            return new QueryResult<T>(HeldObject as T);
        }
        #endregion

        /// <summary>
        /// Free all managed resources
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Only the reference is dropped. The held object is not disposed here.
            HeldObject = null;
        }
    }
}
