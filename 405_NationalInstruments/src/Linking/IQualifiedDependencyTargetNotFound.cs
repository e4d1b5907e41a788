using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Represents an Envoy that wants to handle the event where the qualified dependency was
    /// unable to be resolved.
    /// </summary>
    public interface IQualifiedDependencyTargetNotFound
    {
        /// <summary>
        /// Called when the qualified dependency was not able to be resolved and the Global
        /// Source has not resolved this dependency yet.
        /// </summary>
        /// <param name="targets">The enumerable collection of envoys that the dependency could be on</param>
        /// <param name="options">The resolve options the dependency was at the time of the call.</param>
        /// <param name="onComplete">A callback indicating the outcome of the evaluation.</param>
        void EvaluateTargetNotFound(IEnumerable<Envoy> targets, ResolveOptions options, Action<Exception> onComplete);

        /// <summary>
        /// If the target of the dependency has not been resolved at project creation this method will be called.
        /// </summary>
        /// <param name="action">A delegate {Action} to execute after loading is complete.</param>
        void PreloadDependency(Action action);
    }
}
