using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// A scope of qualified names: it finds the envoys that stand under a name, and its linker keeps the dependencies
    /// of its sources resolved.
    /// </summary>
    public interface IQualifiedScope
    {
        /// <summary>
        /// Gets or sets whether a name not found in the scope is looked for in its parent scopes.
        /// </summary>
        bool AutomaticallyResolveUp { get; set; }

        /// <summary>Gets the linker of the scope.</summary>
        Linker Linker { get; }

        /// <summary>
        /// Finds the envoys that stand under a name.
        /// </summary>
        /// <param name="name">The name, relative to the scope or absolute.</param>
        /// <param name="options">How far the resolve may go.</param>
        /// <returns>The envoys found.</returns>
        IEnumerable<Envoy> Resolve(QualifiedName name, ResolveOptions options);

        /// <summary>
        /// Finds the envoys that stand under a name and hands them to a callback.
        /// </summary>
        /// <param name="name">The name, relative to the scope or absolute.</param>
        /// <param name="options">How far the resolve may go.</param>
        /// <param name="onComplete">Called with the envoys found.</param>
        void Resolve(QualifiedName name, ResolveOptions options, Action<IEnumerable<Envoy>> onComplete);

        /// <summary>
        /// Finds the envoys that stand under a name in the scope itself.
        /// </summary>
        /// <param name="name">The name, relative to the scope.</param>
        /// <returns>The envoys found.</returns>
        IEnumerable<Envoy> LocalResolve(QualifiedName name);

        /// <summary>Gets the envoys qualified by the scope (all that stand in it, in the order of its tree).</summary>
        IEnumerable<Envoy> AllQualifiedTargets { get; }
    }
}
