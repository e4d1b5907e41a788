using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.SourceModel
{
    // Written new: the registries log the first root cause of a composition failure. Mono's composition library, which
    // the program runs on here, has no CompositionException.RootCauses, so the registries' methods that read it could not
    // run at all; this finds the same causes from the exception's errors.

    /// <summary>
    /// Finds the root causes of a composition failure.
    /// </summary>
    internal static class CompositionExceptionExtensions
    {
        /// <summary>
        /// Gets the exceptions that caused a composition failure: each error's exception, followed through nested
        /// composition failures and the inner exceptions of part failures; the failure itself when it holds no error.
        /// </summary>
        /// <param name="exception">The composition failure.</param>
        /// <returns>The root causes, in the order of the errors.</returns>
        public static IList<Exception> GetRootCauses(this CompositionException exception)
        {
            var causes = new List<Exception>();
            foreach (var error in exception.Errors)
            {
                AddRootCauses(error.Exception, causes);
            }
            if (causes.Count == 0)
            {
                causes.Add(exception);
            }
            return causes;
        }

        private static void AddRootCauses(Exception exception, List<Exception> causes)
        {
            if (exception is CompositionException composition)
            {
                causes.AddRange(composition.GetRootCauses());
            }
            else if (exception is ComposablePartException && exception.InnerException != null)
            {
                AddRootCauses(exception.InnerException, causes);
            }
            else if (exception != null)
            {
                causes.Add(exception);
            }
        }
    }
}
