using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Helper class to aid in conversions of call stack types. 
    /// </summary>
    internal static class CallStackExtensions
    {
        /// <summary>
        /// Converts from a <see cref="CallStackRuntimeElement"/> instance to a
        /// <see cref="CallStackEditorElement"/> instance.
        /// </summary>
        /// <param name="callStackElement">The call stack element.</param>
        /// <returns>The converted call stack element.</returns>
        public static CallStackEditorElement ToCallStackEditorElement(this CallStackRuntimeElement callStackElement)
        {
            // A null element maps to null rather than throwing, so a list conversion keeps null
            // entries in place.
            if (callStackElement == null)
            {
                return null;
            }

            // Stays null when the runtime element has no call site, so the editor element carries
            // no call site id.
            string callSiteEditorId = null;
            if (!string.IsNullOrEmpty(callStackElement.CallSiteRuntimeIdentifier))
            {
                // Only the first id of the topmost source file is kept; First throws if that
                // collection is empty.
                callSiteEditorId = NationalInstruments.Dfir.SourceModelIdCollectionWrapper
                                            .ConvertFromFlattenedString(callStackElement.CallSiteRuntimeIdentifier)
                                            .IdsForTopmostSourceFile
                                            .First()
                                            .SourceModelId
                                            .ToParsableString();
            }

            return new CallStackEditorElement
            {
                CallStackFunction = callStackElement.CallStackFunction,
                CallSiteEditorIdentifier = callSiteEditorId
            };
        }

        /// <summary>
        /// Converts from an enumeration of <see cref="CallStackRuntimeElement"/> instances
        /// to a <see cref="IReadOnlyList{CallStackEditorElement}"/> instance.
        /// </summary>
        /// <param name="callStack">The call stack to convert.</param>
        /// <returns>The converted call stack.</returns>
        public static IReadOnlyList<CallStackEditorElement> ToEditorCallStack(this IEnumerable<CallStackRuntimeElement> callStack)
        {
            // A null stack yields null, not an empty list, so callers must check for null.
            if (callStack == null)
            {
                return null;
            }

            // ToList runs the conversion at once, so the returned list does not depend on later
            // changes to the source sequence.
            return callStack.Select(element => element.ToCallStackEditorElement()).ToList();
        }
    }
}
