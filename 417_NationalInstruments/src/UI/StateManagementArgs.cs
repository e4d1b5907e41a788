using System;
using System.Web;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Base class for data whose state is being managed.
    /// </summary>
    public abstract class StateManagementArgs
    {
        private HttpContext _httpContext;
        private string _id;

        /// <summary>
        /// Initializes a new instance of the <see cref="StateManagementArgs"/> class, given an HTTP context and ID.
        /// </summary>
        /// <param name="context">
        /// The <see cref="HttpContext"/> in which the data is being managed.
        /// </param>
        /// <param name="stateId">
        /// The state ID of the data.
        /// </param>
        protected StateManagementArgs(HttpContext context, string stateId)
        {
            // Both values are required, so derived argument types and their handlers can use
            // Context and StateId without null checks.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            // An empty state ID passes this check; only null is refused.
            if (stateId == null)
            {
                throw new ArgumentNullException("stateId");
            }
            // Neither field is changed after construction, so the context and ID stay fixed for
            // the life of the arguments.
            _httpContext = context;
            _id = stateId;
        }


        /// <summary>
        /// Gets the <see cref="HttpContext"/> in which the data is being managed.
        /// </summary>
        public HttpContext Context
        {
            get
            {
                return _httpContext;
            }
        }

        /// <summary>
        /// Gets the state ID associated with the data being managed.
        /// </summary>
        public string StateId
        {
            get
            {
                return _id;
            }
        }
    }
}
