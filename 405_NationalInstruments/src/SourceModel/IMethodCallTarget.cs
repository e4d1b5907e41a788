using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Something a method call can call: it is initialized (its signature worked out) before it is used.
    /// </summary>
    public interface IMethodCallTarget
    {
        /// <summary>Gets whether the target is initialized.</summary>
        bool Initialized { get; }

        /// <summary>
        /// Initializes the target.
        /// </summary>
        /// <param name="token">The state of the initialization this is part of, or null.</param>
        /// <param name="initializeComplete">Called with the target and the error, if any.</param>
        void Initialize(InitializationToken token, Action<IMethodCallTarget, Exception> initializeComplete);
    }
}
