using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Represents a message bus request response containing either an error or a result.
    /// </summary>
    /// <typeparam name="T">The type of the result value.</typeparam>
    public class ResultTuple<T> : IHasError
    {
        private Error _error;

        /// <summary>
        /// The <see cref="Error"/> if <see cref="HasError"/>; otherwise <c>null</c>.
        /// </summary>
        public Error Error
        {
            get { return _error; }

            // Null is ignored, so new ResultTuple<T>((Error)null) gives HasError false and Result
            // default(T).
            private set
            {
                if (value != null)
                {
                    _error = value;
                }
            }
        }

        /// <summary>
        /// If message bus indicated an error happened, Error will be non-null and this will <c>true</c>.
        /// </summary>
        public bool HasError
        {
            get { return _error != null; }
        }

        /// <summary>
        /// The query response. This is valid if <see cref="HasError"/> is <c>false</c>.
        /// </summary>
        public T Result
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultTuple{T}" /> class.
        /// </summary>
        /// <param name="error">The error.</param>
        public ResultTuple(Error error)
        {
            // Result stays default(T) in this case.
            Error = error;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultTuple{T}"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        public ResultTuple(T result)
        {
            // Error stays null, so HasError is false even when result itself is null.
            Result = result;
        }
    }
}
