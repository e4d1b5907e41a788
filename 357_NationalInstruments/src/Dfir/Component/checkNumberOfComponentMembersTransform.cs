/*
 * Checks whether a component has more members than the limit and, if so, attaches one
 * too-many-members error to the DFIR root. Execute counts the descendants of the component root
 * that are member functions or component members, and it stops testing once the limit is passed.
 * It then picks an application or a library message from the root's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// This transform check if the number of components is too great.
    /// </summary>
    /// <remarks>CheckApplicationMembersTransform.cs or CheckLibraryMembersTransform.cs is preferred over this class.</remarks>
    [Obsolete("SUSTAINING 188757: This class should be removed once we remove TreatSourceLibrariesAsGlls toggles.")]
    [SuppressMessage("ReSharper", "CheckNamespace")]
    public class CheckNumberOfComponentMembersTransform : IDfirTransform
    {
        /// <summary>
        /// Maximum number of Component members. (5K)
        /// </summary>
        public const int MaximumNumberOfComponentMembers = 5000;
        private readonly static String TransformCategory = "NI.Dfir.Component.CheckNumberOfComponentMembersTransform";

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Called on every run, before the check and whatever its result, so the category is
            // marked even when no error is set.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);
            // GTypeMember derives from ComponentMember, so types are counted alongside their
            // functions; the query is lazy and is only walked by the check below.
            var members = DfirRootExtensionsForComponents.GetComponentRoot(dfirRoot).EnumerateDescendants().Where(x => x is GTypeMemberFunction || x is ComponentMember);

            // Dont' use IEnumerable<T>.Count()
            if (EnumerableHelper.HasMoreThan(members, MaximumNumberOfComponentMembers))
            {
                DfirMessage errorMessage = null;
                // Any runtime type other than ApplicationComponentType gets the library message.
                if (dfirRoot.RuntimeType == DfirRootRuntimeType.ApplicationComponentType)
                {
                    errorMessage = ComponentModelOfComputationUserMessages.CreateApplicationHasTooManyMembersError(TransformCategory, MaximumNumberOfComponentMembers);
                }
                else
                {
                    errorMessage = ComponentModelOfComputationUserMessages.CreateLibraryHasTooManyMembersError(TransformCategory, MaximumNumberOfComponentMembers);
                }
                DfirMessageHelper.SetDfirMessage(dfirRoot, errorMessage);
            }
        }
    }
}
