/*
 * Reports compile errors on exported component members, but only for roots whose runtime type is
 * GLL and only while the eager compile and member dependencies toggle is on. After both early
 * exits it marks this transform's error category as changed. It then visits every descendant of
 * the component root that is an Exported ComponentMember and passes each one to both checks in
 * turn. The first check flags members whose self or members are inlined. An inlined GType member
 * gets a formatted error that lists the source names of its inlined member functions, and any
 * other inlined member gets a plain error. The second check flags every exported GType member that
 * is a class.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.FeatureToggles;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Dfir.Component
{
    /// <summary>
    /// Reports compile errors for the ComponentRoot's exported members when the runtime type is GLL.
    /// </summary>
    public class CheckGllExportedMembersTransform : IDfirTransform
    {
        /// <summary>
        /// Category shared by MarkErrorCategoryChanged and every diagnostic created in this
        /// transform.
        /// </summary>
        private static readonly string TransformCategory = $"NI.Dfir.Component.{nameof(CheckGllExportedMembersTransform)}".NotLocalized();

        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (dfirRoot.RuntimeType != DfirRootRuntimeType.GllType)
            {
                return;
            }

            if (!CompilerFeatureToggles.IsComponentEagerCompileAndMemberDependenciesEnabled)
                return;

            // This runs after both early returns, so a root that is skipped leaves this category
            // untouched.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

            var componentRoot = dfirRoot.GetComponentRoot();
            // EnumerateDescendants reaches members at any depth, not only direct children. Members
            // in any ExportedState other than Exported are skipped.
            foreach (var exportedMember in componentRoot.EnumerateDescendants().OfType<ComponentMember>().Where(member => member.ExportedState == ExportedState.Exported))
            {
                SetDfirMessageIfSelfOrMembersInlined(exportedMember);
                SetDfirMessageIfClassExportedByNonSourceLibrary(exportedMember);
            }
        }

        private static void SetDfirMessageIfSelfOrMembersInlined(ComponentMember exportedMember)
        {
            if (exportedMember.IsSelfOrMembersInlined)
            {
                // GType members get the formatted message so the error can name the specific
                // inlined functions.
                if (exportedMember is GTypeMember)
                {
                    var names = GetComponentGTypeInlinedMemberNames(exportedMember as GTypeMember);
                    var diagnostic = ComponentDfirMessageHelper.CreateFormattedDfirErrorWithMemberFunction(TransformCategory,
                        ComponentModelOfComputationUserMessage.GTypeCannotBeExported,
                        LocalizedStrings.ComponentFunctionMemberInlineErrorAnnotation,
                        ComponentDfirMessageHelper.FormatComponentGTypeMembersNames(names));
                    DfirMessageHelper.SetDfirMessage(exportedMember, diagnostic);
                }
                else
                {
                    var diagnostic = ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(ComponentModelOfComputationUserMessage.MemberFunctionCannotBeExported, TransformCategory);
                    DfirMessageHelper.SetDfirMessage(exportedMember, diagnostic);
                }
            }
        }

        private static void SetDfirMessageIfClassExportedByNonSourceLibrary(ComponentMember exportedMember)
        {
            var componentGtype = exportedMember as GTypeMember;
            // Comparing with true makes a non-GType member, for which the cast yields null, behave
            // the same as a GType that is not a class.
            if (componentGtype?.IsClass == true)
            {
                var diagnostic = ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(ComponentModelOfComputationUserMessage.GLLCannotExportClass, TransformCategory);
                DfirMessageHelper.SetDfirMessage(exportedMember, diagnostic);
            }
        }

        private static IEnumerable<NationalInstruments.Core.QualifiedName> GetComponentGTypeInlinedMemberNames(GTypeMember member)
        {
            // The only caller has already checked IsSelfOrMembersInlined, so here an empty list
            // comes from a type with no GTypeMemberFunction members.
            if (!member.IsSelfOrMembersInlined || !member.MemberFunctions.OfType<GTypeMemberFunction>().Any())
            {
                // if it shouldn't be in a diagnostic*, return empty for formatting
                return Enumerable.Empty<NationalInstruments.Core.QualifiedName>();
            }
            var memberNames = new List<NationalInstruments.Core.QualifiedName>();
            foreach (var memberFunction in member.MemberFunctions.OfType<GTypeMemberFunction>())
            {
                // Only inlined functions are listed: a type with three member functions, one of
                // them inlined, yields one name.
                if (memberFunction.IsInlined)
                {
                    memberNames.Add(memberFunction.CompilableDefinitionName.SourceName);
                }
            }
            return memberNames;
        }
    }
}
