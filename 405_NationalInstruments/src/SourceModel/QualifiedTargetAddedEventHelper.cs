using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Extension methods needed for QualifiedTargetAdded type of events 
    /// </summary>
    public static class QualifiedTargetAddedEventHelper
    {
        /// <summary>
        /// Performs additional resolution on dependencies which currently do not match after qualified targets have been added.
        /// </summary>
        /// <param name="target"> The envoy owning the new qualified targets. </param>
        /// <param name="possibleDependencies"> The collection of dependencies which could be resolved by loading an envoy corresponding to the qualified targets. </param>
        /// <param name="options"> Options to use when populating the envoy manager. </param>
        /// <param name="onComplete"> The function to call when this asynchronous operation completes. The parameter to this function is null if the operation succeeded; otherwise it contains the exceptions that occurred. </param>
        public static void QualifiedTargetWithNonMatchingDependenciesAdded(Envoy target, IEnumerable<IQualifiedDependency> possibleDependencies, ResolveOptions options, Action<Exception> onComplete)
        {
            // If the envoy doesn't own its own target scope or does not contain proper autolink options, do nothing
            if (target.GetSelfOwningTargetScope() == null || (options.AutoResolveModes & AutoResolveModes.LoadFromReferencedEnvoyManager) == 0)
            {
                onComplete(null);
                return;
            }

            // Counts the sequence once to size the completion countdown; each dependency later
            // decrements it exactly once, so the enumeration must yield the same items when
            // iterated again below.
            int dependencyCount = possibleDependencies.Count();
            if (dependencyCount == 0)
            {
                onComplete(null);
                return;
            }

            // Collects failures from callbacks that may run on other threads; the lock around Add
            // keeps the list consistent.
            var exceptions = new List<Exception>();
            Action<Exception> onCompleteHandler = e =>
            {
                if (e != null)
                {
                    lock (exceptions)
                    {
                        exceptions.Add(e);
                    }
                }

                // Only the callback that brings the count to zero reports, so onComplete runs once
                // after every dependency has either finished linking or failed.
                if (Interlocked.Decrement(ref dependencyCount) == 0)
                {
                    onComplete(exceptions.Count > 0 ? new AggregateException(exceptions) : null);
                }
            };

            foreach (var dependency in possibleDependencies)
            {
                try
                {
                    // Get the service for the element or source, whichever is the envoy. Depending on what is the envoy and what is not, we 
                    // need to expose service via a different property i.e. if dependency is element then its parent is envoy but if 
                    // dependency is source then element.ElementServices returns ServiceScope of Envoy by ElementServices.ReferencingEnvoy
                    // and not null.
                    var envoy = dependency.Element != null ? dependency.Element.ElementServices.ServiceScope as Envoy
                                                           : dependency.Source.ParentScope as Envoy;
                    // When the dependency's envoy is missing or has no target scope service,
                    // serviceContext stays null and the fallback below is tried.
                    var serviceContext = envoy != null ? envoy.GetTargetScopeService() : null;

                    // QualifiedTargetAddedEvents can occur before the target scope is initialized so we cannot rely on the parent scope,
                    // either of the envoy or source of the dependency, to equal the target envoy that has been added. We need to try 
                    // to resolve the dependency re-using the parent scope in its context if possible otherwise use target envoy name. 
                    if (serviceContext == null)
                    {
                        // Element dependencies reach their envoy through ReferencingEnvoy; source
                        // dependencies only when their parent scope is itself an envoy.
                        if (dependency.Element != null)
                        {
                            serviceContext = dependency.Element.ElementServices.ReferencingEnvoy.GetSelfOwningTargetScope();
                        }
                        else if (dependency.Source.ParentScope is Envoy)
                        {
                            serviceContext = ((Envoy) dependency.Source.ParentScope).GetSelfOwningTargetScope();
                        }
                    }

                    // The envoy could still be resolved if in the same DataGroup, so make sure it needs to be linked first.
                    var resolveOptionsWithoutAutoLink = new ResolveOptions(AutoResolveModes.None, options.Priority);
                    // Resolves with auto-resolve turned off so only an already reachable envoy
                    // counts; linking is attempted only when nothing resolves.
                    if (serviceContext != null && !serviceContext.Scope.Resolve(EnvoyExtensions.MakeRelativeDependencyName(target), resolveOptionsWithoutAutoLink).Any())
                    {
                        // The link callback ignores its argument and always reports success, so
                        // errors inside the link step are not collected here.
                        serviceContext.FindAndLinkToEnvoyWithSparseEnvoyManager(EnvoyExtensions.MakeRelativeDependencyName(target), resolveOptionsWithoutAutoLink, _ => onCompleteHandler(null));
                    }
                    else
                    {
                        // Still counts down when nothing needs linking or no context was found,
                        // otherwise onComplete would never fire.
                        onCompleteHandler(null);
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // A synchronous throw also counts down, keeping the countdown balanced;
                    // exceptions rejected by the filter propagate and leave onComplete uncalled.
                    onCompleteHandler(e);
                }
            }
        }
    }
}
