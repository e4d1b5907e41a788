using System;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface to list whether actions should be performed on absence of dependency target.
    /// </summary>
    internal interface IDependencyTargetNotFound
    {
        /// <summary>
        /// Action that needs to be taken on absence of dependency target.
        /// </summary>
        /// <param name="element">The element to evaluate.</param>
        /// <param name="dependencyTargetName">The name of dependency target being looked for.</param>
        /// <param name="options">The options with which the search for the target is performed.</param>
        /// <param name="onComplete">Callback to perform action on absence of dependency target.</param>
        void DependencyTargetNotFound(Element element, QualifiedName dependencyTargetName, ResolveOptions options, Action<bool> onComplete);
    }
}
