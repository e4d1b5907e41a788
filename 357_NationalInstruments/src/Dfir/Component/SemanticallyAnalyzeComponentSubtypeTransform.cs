/*
 * Checks a component's members against the rules of its component subtype after transforms have
 * run. One pass over the component root's descendants sorts the ComponentMember items into three
 * lists: all members, top-level members and exported members. Each check then reads those lists or
 * counts together with the subtype's semantic properties and posts an error either on the DfirRoot
 * or on the offending member. No check stops the others, so one run can report several errors, and
 * all the work finishes before the completed task is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Dfir.Component
{
	/// <summary>
	/// Verifies that diagram members after transformations will satisfy the target platform and component subtype.
	/// </summary>
	public class SemanticallyAnalyzeComponentSubtypeTransform : IAsyncDfirTransform
	{
		/// <summary>
		/// Category passed to MarkErrorCategoryChanged and to most of the error factories below;
		/// the unsupported-platform error is created without it.
		/// </summary>
		internal static readonly string TransformCategory = "NI.Dfir.Component.SemanticallyAnalyzeComponentSubtypeTransform"; //$NON-NLS-1$

		///<inheritdoc cref = "IDfirTransformBase" />
		public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			// Runs before any check, so it comes ahead of every SetDfirMessage call this transform
			// makes under this category.
			DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

			var componentRoot = dfirRoot.GetComponentRoot();
			var componentSemanticProperties = componentRoot.ComponentSubtypeSemanticProperties;

			var allMembers = new List<ComponentMember>();
			var topLevelMembers = new List<ComponentMember>();
			var exportedMembers = new List<ComponentMember>();
			// A member can be both top-level and exported and then lands in both lists; the two
			// list counts feed CheckCardinality.
			foreach (var descendant in componentRoot.EnumerateDescendants())
			{
				if (descendant is ComponentMember componentMember)
				{
					allMembers.Add(componentMember);
					if (componentMember.TopLevelState == TopLevelState.TopLevel)
					{
						topLevelMembers.Add(componentMember);
					}
					if (componentMember.ExportedState == ExportedState.Exported)
					{
						exportedMembers.Add(componentMember);
					}
				}
			}

			// Validate cardinality between PromoteMemberToTopLevel and PromoteMemberToExported and the cardinalities specified by the ComponentSubtypeAttribute
			CheckCardinality(dfirRoot, componentSemanticProperties, topLevelMembers.Count, exportedMembers.Count);

			// In the context of the ComponentSubtype, check if any of the top level members are supported
			CheckTopLevelMembersAreSupported(componentSemanticProperties, topLevelMembers);

			// In the context of the ComponentSubtype, check if any of the exported members are supported
			CheckExportedMembers(componentSemanticProperties, exportedMembers);

			// In the context of the ComponentSubtype, check if the target platform is supported
			CheckPlatform(dfirRoot, componentSemanticProperties, componentRoot.TargetedPlatform);

			// Check if the Model Definition Type of the members are supported along with the editor support
			CheckMembersFileTypeAreSupported(componentRoot, allMembers);

			// Check if protect when built is supported
			CheckProtectWhenBuilt(dfirRoot, componentSemanticProperties, componentRoot.ProtectWhenBuilt);

			// The work is all synchronous, so an already completed task is returned instead of
			// starting one.
			return AsyncHelpers.CompletedTask;
		}

		private static void CheckProtectWhenBuilt(DfirRoot dfirRoot, IComponentSubtypeSemanticProperties componentSubtypeSemanticProperties, bool protectWhenBuilt)
		{
			// An error only arises when protection is requested and the subtype disallows it;
			// protectWhenBuilt false never reports.
			if (protectWhenBuilt && !componentSubtypeSemanticProperties.CanDiagramsBeProtected)
			{
				DfirMessageHelper.SetDfirMessage(
					dfirRoot,
					ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
						TransformCategory,
						ComponentModelOfComputationUserMessage.CannotProtectDiagrams,
						componentSubtypeSemanticProperties.ComponentSubtypeDisplayName));
			}
		}

		private static void CheckCardinality(DfirRoot dfirRoot,
			IComponentSubtypeSemanticProperties componentSubtypeSemanticProperties,
			int numberOfTopLevelMembers,
			int numberOfExportedMembers)
		{
			string componentSubtypeDisplayName = componentSubtypeSemanticProperties.ComponentSubtypeDisplayName;

			ComponentCardinality topLevelCardinality = componentSubtypeSemanticProperties.TopLevelCardinality;
			// Exactly one branch can fire. For example, with One, both 0 and 2 top-level members
			// give an error; with OneOrMore only 0 does. Any other cardinality value reports
			// nothing.
			if (topLevelCardinality == ComponentCardinality.Zero && numberOfTopLevelMembers != 0)
			{
				DfirMessageHelper.SetDfirMessage(
						dfirRoot,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.WhereTopLevelCardinalityShouldBeZero,
							componentSubtypeDisplayName));
			}
			else if (topLevelCardinality == ComponentCardinality.One && numberOfTopLevelMembers != 1)
			{
				DfirMessageHelper.SetDfirMessage(
						dfirRoot,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.WhereTopLevelCardinalityShouldBeOne,
							componentSubtypeDisplayName));
			}
			else if (topLevelCardinality == ComponentCardinality.OneOrMore && numberOfTopLevelMembers == 0)
			{
				DfirMessageHelper.SetDfirMessage(
						dfirRoot,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.WhereTopLevelCardinalityShouldBeOneOrMore,
							componentSubtypeDisplayName));
			}

			// The exported count is judged on its own, so one run can post both a top-level and an
			// exported cardinality error.
			ComponentCardinality exportedCardinality = componentSubtypeSemanticProperties.ExportCardinality;
			if (exportedCardinality == ComponentCardinality.Zero && numberOfExportedMembers != 0)
			{
				DfirMessageHelper.SetDfirMessage(
					dfirRoot,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.WhereExportedCardinalityShouldBeZero,
							componentSubtypeDisplayName));
			}
			else if (exportedCardinality == ComponentCardinality.One && numberOfExportedMembers != 1)
			{
				DfirMessageHelper.SetDfirMessage(
					dfirRoot,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.WhereExportedCardinalityShouldBeOne,
							componentSubtypeDisplayName));
			}
			else if (exportedCardinality == ComponentCardinality.OneOrMore && numberOfExportedMembers == 0)
			{
				DfirMessageHelper.SetDfirMessage(
					dfirRoot,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.WhereExportedCardinalityShouldBeOneOrMore,
							componentSubtypeDisplayName));
			}
		}

		private static void CheckPlatform(DfirRoot dfirRoot, IComponentSubtypeSemanticProperties componentSubtypeSemanticProperties, XName? targetedPlatform)
		{
			// A null platform counts as unsupported, and SupportsPlatform is not called for it
			// because of the short-circuit.
			if (targetedPlatform == null || !componentSubtypeSemanticProperties.SupportsPlatform(targetedPlatform))
			{
				string componentSubtypeDisplayName = componentSubtypeSemanticProperties.ComponentSubtypeDisplayName;

				// Unlike the other root-level errors, this one is built from the display name
				// alone, with no TransformCategory argument.
				DfirMessageHelper.SetDfirMessage(
					dfirRoot,
					ComponentModelOfComputationUserMessages.CreateUnsupportedTargetPlatformError(componentSubtypeDisplayName));
			}
		}

		private static void CheckTopLevelMembersAreSupported(IComponentSubtypeSemanticProperties componentSubtypeSemanticProperties, IEnumerable<ComponentMember> topLevelMembers)
		{
			// If the component subtype does not support top level members, return early
			if (componentSubtypeSemanticProperties.TopLevelCardinality == ComponentCardinality.Zero)
			{
				// With Zero cardinality, any top-level member was already reported by
				// CheckCardinality, so those members get no second, per-member error.
				return;
			}

			// For each member, check to see if the member's model definition type is supported to be top level in the component subtype
			foreach (var member in topLevelMembers)
			{
				// The decision uses the member's OverridingModelDefinitionType, and the error goes
				// on the member itself rather than on the root.
				if (!componentSubtypeSemanticProperties.CanBeTopLevel(member.OverridingModelDefinitionType))
				{
					DfirMessageHelper.SetDfirMessage(
						member,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.ModelDefinitionTypeCannotBeTopLevel,
							componentSubtypeSemanticProperties.ComponentSubtypeDisplayName));
				}
			}
		}

		private static void CheckExportedMembers(IComponentSubtypeSemanticProperties componentSubtypeSemanticProperties, IEnumerable<ComponentMember>  exportedMembers)
		{
			// If the component subtype does not support members to be exported, return early
			if (componentSubtypeSemanticProperties.ExportCardinality == ComponentCardinality.Zero)
			{
				// Same reasoning as the top-level check: with Zero cardinality, CheckCardinality
				// has already reported any exported member.
				return;
			}

			// For each member, check to see if the member's model definition type is supported to be exported in the component subtype
			foreach (var member in exportedMembers)
			{
				// Each exported member whose overriding model definition type the subtype rejects
				// gets its own error on that member.
				if (!componentSubtypeSemanticProperties.CanBeExported(member.OverridingModelDefinitionType))
				{
					DfirMessageHelper.SetDfirMessage(
						member,
						ComponentModelOfComputationUserMessages.CreateFormattedDfirErrorWithComponentSubtypeName(
							TransformCategory,
							ComponentModelOfComputationUserMessage.ModelDefinitionTypeCannotBeExported,
							componentSubtypeSemanticProperties.ComponentSubtypeDisplayName));
				}
			}
		}

		private static void CheckMembersFileTypeAreSupported(ComponentRoot componentRoot, IEnumerable<ComponentMember> members)
		{
			// This check runs over every member, not only the top-level or exported ones, and uses
			// the component root's list rather than the subtype properties.
			var supportedFileTypes = componentRoot.SupportedFileTypes;

			foreach (var member in members)
			{
				if (IsFileTypeUnsupported(supportedFileTypes, member.OverridingModelDefinitionType))
				{
					DfirMessageHelper.SetDfirMessage(
						member,
						ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(
							ComponentModelOfComputationUserMessage.UnsupportedFileType,
							TransformCategory));
				}
			}
		}

		private static bool IsFileTypeUnsupported(IEnumerable<BindingKeyword> supportedFileTypes, BindingKeyword modelDefinitionType)
		{
			// An empty supported list means every file type is accepted. Only LocalName is
			// compared, so the namespace is ignored: with a supported list of {x:VI}, a member of
			// type y:VI passes, while z:Lib fails.
			return supportedFileTypes.Any() &&
				!supportedFileTypes.Any(fileType => fileType.LocalName == modelDefinitionType.LocalName);
		}
	}
}
