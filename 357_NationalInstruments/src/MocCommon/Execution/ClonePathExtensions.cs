using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Extends the <see cref="ClonePath"/> class to support more complicated queries about the information it carries.
    /// </summary>
    public static class ClonePathExtensions
    {
        /// <summary>
        /// Determines if the <see cref="ClonePath"/> terminates on a function that uses the master clone.
        /// </summary>
        /// <param name="clonePath">The path that identifies this function instance.</param>
        /// <returns>True if function instance is executing using the master clone.</returns>
        public static bool IsUsingMaster(this ClonePath clonePath)
        {
            // A null path means no clone is involved, so the master is used. An empty Path is not
            // handled here, because Last() throws on an empty sequence.
            return clonePath is null || clonePath.Path.Last().IsRootElement();
        }

        /// <summary>
        /// Determines if the <see cref="ClonePath"/> terminates on a stateless function.
        /// </summary>
        /// <param name="clonePath">The path that identifies this function instance.</param>
        /// <returns>True if function instance is executing using a stateless clone.</returns>
        public static bool IsStateless(this ClonePath clonePath)
        {
            // Only the last element decides the result, so a stateful element earlier in the path
            // does not make the path stateless.
            return !(clonePath is null) && clonePath.Path.Last() is StatelessClonePathElement;
        }

        /// <summary>
        /// Determines if the <see cref="ClonePath"/> terminates on a stateful function.
        /// </summary>
        /// <param name="clonePath">The path that identifies this function instance.</param>
        /// <returns>True if function instance is executing using a stateful clone.</returns>
        public static bool IsStateful(this ClonePath clonePath)
        {
            return !(clonePath is null) && clonePath.Path.Last() is StatefulClonePathElement;
        }

        /// <summary>
        /// Identifies the executable using the <paramref name="clonePath"/>. For the non-associative methods this is the master.
        /// For stateless/stateful functions this is a clone.
        /// </summary>
        /// <param name="clonePath">Contains the information necessary to identify the correct executable</param>
        /// <param name="masterExecutableFunction">The master executable to search from.</param>
        /// <param name="cloneNumberOut">Contains the clone number if a stateless clone was found. Null otherwise.</param>
        /// <returns>Returns an executable corresponding to the last <see cref="ClonePathElement"/> in <paramref name="clonePath"/>, or null if <paramref name="masterExecutableFunction"/> is null</returns>
        public static ITopLevelExecutable GetExecutableFromClonePath(
            this ClonePath clonePath,
            ITopLevelExecutable masterExecutableFunction,
            out int? cloneNumberOut)
        {
            // This is set before any early return, so callers see null whenever no stateless or
            // stateful clone was resolved.
            cloneNumberOut = null;

            // Testing the master first means a null master returns null even when clonePath is
            // also null.
            if (masterExecutableFunction == null)
            {
                return null;
            }

            // short cut when using the master clone
            if (clonePath.IsUsingMaster())
            {
                // IsUsingMaster also covers a null clonePath, so the loop below never dereferences
                // a null path.
                return masterExecutableFunction;
            }

            // This holds the executable resolved so far. Each stateful element looks up its clone
            // relative to this value, so the elements must be walked in path order.
            ITopLevelExecutable currentExecutable = null;

            // walk through each element until we reach the end
            foreach (var clonePathElement in clonePath.Path)
            {
                // use the MasterExecutable to get an executable that can search for clones
                var masterExecForElement =
                    clonePathElement.Envoy.GetExecutionService().MasterExecutable;

                // breaks execution just in case we aren't fully constructed for some reason.
                if (masterExecForElement == null)
                {
                    // Stopping here returns whatever was resolved by the earlier elements, which
                    // is null if the first element already fails.
                    break;
                }

                if (clonePathElement.IsRootElement())
                {
                    // if we are evaluating a root clone, we should really be using the master executable (same as calling clonePath.IsUsingMaster)
                    currentExecutable = masterExecForElement;
                    // A root element resets the chain to that element's master, so any clone
                    // resolved before it is discarded.
                    continue;
                }

                // check for a stateful clone element
                var statefulClonePathElement = clonePathElement as StatefulClonePathElement;

                if (statefulClonePathElement != null)
                {
                    // A stateful lookup needs a previous executable to search from. Without one,
                    // the stateless clone with the same clone number is used instead.
                    if (currentExecutable == null)
                    {
                        // if we have no previous executable to search from, resort to the stateless clone with this clone number
                        currentExecutable = masterExecForElement.ExecutionTarget.GetStatelessFunctionClone(masterExecForElement, statefulClonePathElement.CloneNumber);
                        cloneNumberOut = statefulClonePathElement.CloneNumber;
                        continue;
                    }

                    // The name parts come from the executable resolved by the previous element,
                    // not from this element's envoy.
                    var name = currentExecutable.CompiledName.SourceName;
                    var owningComponentRuntimeName = currentExecutable.CompiledName.OwningComponentRuntimeName;
                    var subscope = currentExecutable.CompiledName.Subscope;

                    // The caller's calling-element identifier makes this name refer to one
                    // particular call site, which selects the stateful slot.
                    var qualifiedName = ExtendedQualifiedName.CreateName(
                        name,
                        owningComponentRuntimeName,
                        subscope,
                        statefulClonePathElement.CallersCallingElementIdentifier);

                    var linkedSourceModelIdCollection = new SourceModelIdCollection(qualifiedName);

                    // The stateful lookup takes the slot as this flattened string form of the
                    // name.
                    var slotIdVal = SourceModelIdCollectionWrapper.ConvertToFlattenedString(linkedSourceModelIdCollection);

                    // use the last one we found to try to get the next.
                    currentExecutable =
                        masterExecForElement.ExecutionTarget.GetStatefulFunctionClone(currentExecutable, masterExecForElement, slotIdVal, out cloneNumberOut);

                    // A failed stateful lookup ends the whole search with null, unlike a null
                    // master, which only stops the walk.
                    if (currentExecutable == null)
                    {
                        return null;
                    }
                    continue;
                }

                // if we are at a stateless clone element, update the lookup to be used by the next iteration
                var statelessClonePathElement =
                    clonePathElement as StatelessClonePathElement;

                if (statelessClonePathElement != null)
                {
                    // A stateless element does not depend on earlier elements. It always starts
                    // again from this element's master.
                    currentExecutable = masterExecForElement.ExecutionTarget.GetStatelessFunctionClone(masterExecForElement, statelessClonePathElement.CloneNumber);
                    cloneNumberOut = statelessClonePathElement.CloneNumber;
                    continue;
                }

                // Only non-reentrant elements are expected to reach this point. Other kinds are
                // still handled as non-reentrant after the assert.
                Log.Assert(2406441258, clonePathElement is NonReentrantPathElement, "Unexpected ClonePathElement, was a new kind added?");

                // Assume this ClonePathElement doesn't modify the Clone Heirarchy
                currentExecutable = masterExecForElement;
            }

            // This is the executable for the last element that was processed. cloneNumberOut keeps
            // the number from the most recent stateless or stateful step.
            return currentExecutable;
        }
    }
}
