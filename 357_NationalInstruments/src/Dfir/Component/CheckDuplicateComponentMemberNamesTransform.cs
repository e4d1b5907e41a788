using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
	/// <summary>
	/// Transform that checks for duplicate component member names, and adds compile messages indicating the conflicting members.
	/// </summary>
	public class CheckDuplicateComponentMemberNamesTransform : IAsyncDfirTransform
	{
		/// <summary>
		/// Category under which this transform's messages are both marked and created; the same
		/// string is used for both calls.
		/// </summary>
		private const string TransformCategory = "CheckDuplicateComponentMemberNamesTransform";

		/// <summary>
		/// Checks the component root for duplicate member names.
		/// </summary>
		/// <param name="dfirRoot">Root of the DFIR built for this component</param>
		/// <param name="cancellationToken">Used to stop the transform</param>
		/// <returns>Task representing completion.</returns>
		public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			// Marks this transform's message category as changed before any new messages are set.
			DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

			// Only ComponentMember descendants of the component root take part in the check.
			CheckMemberNames(dfirRoot.GetComponentRoot().EnumerateDescendants().OfType<ComponentMember>());

			// All work has already run synchronously, so an already completed task is returned.
			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Checks the component members for duplicate type member names, and sets a compile error on each member in a collision.
		/// </summary>
		/// <param name="componentMembers">Collection of component members to check for duplicate names</param>
		private static void CheckMemberNames(IEnumerable<ComponentMember> componentMembers)
		{
			// Example: members named A, B, A give two groups, A with two members and B with one;
			// both A members get the error and B gets none. Empty input sets no messages.
			Dictionary<QualifiedName, List<ComponentMember>> nameToMembersDictionary = CreateNameToMembersDictionary(componentMembers);

			//Create a generic error messages that will be applied to all colliding members
			var errorMessage = ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(ComponentModelOfComputationUserMessage.ComponentContainsMultipleSymbolsWithSameName, TransformCategory);

			//Apply message to appropriate values
			foreach (var kvp in nameToMembersDictionary.Where(item => item.Value.Count > 1))	//Take only names shared by more than one member and set the message on each of them
			{
				kvp.Value.ForEach(item => DfirMessageHelper.SetDfirMessage( item, errorMessage));
			}
		}

		/// <summary>
		/// Parses component members to a dictionary keyed on names with component members as values
		/// </summary>
		/// <param name="componentMembers">Collection of component members to parse</param>
		/// <returns>Dictionary keyed on names with component member values, indicating what component members have colliding names</returns>
		private static Dictionary<QualifiedName, List<ComponentMember>> CreateNameToMembersDictionary(IEnumerable<ComponentMember> componentMembers)
		{
			Dictionary<QualifiedName, List<ComponentMember>> componentMemberNames = new Dictionary<QualifiedName, List<ComponentMember>>();

			foreach (ComponentMember componentMember in componentMembers)
			{
				// Members are grouped by the Name part of their extended qualified name only.
				QualifiedName name = componentMember.Name.SourceName;
				if (!componentMemberNames.ContainsKey(name))
				{
					componentMemberNames[name] = new List<ComponentMember>();
				}
				componentMemberNames[name].Add(componentMember);
			}
			return componentMemberNames;
		}
	}
}
