using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SystemModel.Envoys
{
	/// <summary>
	/// Base Envoy management service implementation
	/// </summary>
	public abstract class BaseEnvoyManagementService : IEnvoyManagementService
	{
		/// <summary>
		/// This method is called when content is created in the project or diagram.
		/// </summary>
		/// <param name="content">
		/// The content that triggered the event.
		/// </param>
		public abstract void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info);

		/// <summary>
		/// Gets an optional symbol for use in connecting the alias name of the envoy, if present, with an associated item that is
		/// named programmatically.
		/// </summary>
		public virtual DynamicPropertySymbol<string> AliasNameSynchronizationSymbol => null;

		/// <summary>
		/// This method is called when content is parented in the project or diagram.
		/// </summary>
		/// <param name="content">
		/// The content that triggered the event.
		/// </param>
		public virtual void OnParented(ISystemModelContent content, ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper)
		{
			var envoy = envoyFacadeHelper.GetAssociatedEnvoy(content);

			if (envoy == null)
			{
				return;
			}

			// The closest ancestor that has an envoy becomes the parent, falling back to the root
			// envoy when none does.
			var parentEnvoy = content.AncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(e => e != null) ?? envoyFacadeHelper.RootEnvoy;
			if (!ReferenceEquals(envoy.Owner, parentEnvoy))
			{
				// The scope is taken from the parent, else the first ancestor envoy that has one,
				// else the root.
				var newScope = parentEnvoy.GetTargetScopeService()
					?? content.AncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).Select(e => e.GetTargetScopeService()).FirstOrDefault(scope => scope != null)
					?? envoyFacadeHelper.RootEnvoy.GetTargetScopeService();

				var currentScopeService = (envoy.Owner.ParentScope as Envoy).GetTargetScopeService();
				// A new name is chosen only when moving into a different, non-null target scope,
				// so sibling names stay unique there.
				if (newScope != null && !newScope.IsNullTarget() && newScope != currentScopeService)
				{
					var uniqueName = newScope.TargetScope.GetUniqueName(envoy.Name.Last);
					if (envoy.Name.Last != uniqueName)
					{
						envoy.Name = new QualifiedName(uniqueName);
					}
				}
				// The envoy is renamed before it is reparented, so it never sits under the new
				// scope with a clashing name.
				envoy.ReparentUnder(parentEnvoy);
			}
		}

		/// <summary>
		/// This method is called when content is deleted from the project or diagram.
		/// </summary>
		/// <param name="content">
		/// The content that triggered the event.
		/// </param>
		/// <param name="associatedEnvoy">The associated envoy.</param>
		public virtual void OnDeleted(ISystemModelContent content, Envoy associatedEnvoy, ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper)
		{
			if (associatedEnvoy != null)
			{
				// The envoy leaves the project before its process mapping is dropped.
				associatedEnvoy.RemoveFromProject();
				envoyFacadeHelper.RemoveEnvoyProcessMapping(associatedEnvoy);
			}
		}

		/// <summary>
		/// Called when an envoy of this type needs to be added to a merge script because its content was merged.
		/// Use <see cref="MergeScriptApi.AddElement(Envoy, String)"/> to add the envoy with a reference to the context
		/// element within the merged element.
		/// </summary>
		/// <param name="contentMerged"></param>
		/// <param name="api"></param>
		/// <param name="envoyFacadeHelper"></param>
		public virtual void AddEnvoyToMergeScript(ISystemModelContent contentMerged, MergeScriptApi api, IEnvoyFacadeHelper envoyFacadeHelper)
		{
			var contentEnvoy = envoyFacadeHelper.GetAssociatedEnvoy(contentMerged);
			if (contentEnvoy == null)
			{
				// This can happen if the content is not an "interesting" one (e.g: folder when the capability info is used)
				return;
			}
            
            var definition = contentMerged.Definition;
			var definitionRef = definition.ElementServices.ReferencingEnvoy;
			var rootEnvoy = envoyFacadeHelper.RootEnvoy;

			DPath contextPath = null;
			var referencingStep = new DPathStep
			{
				Axis = DPathStepAxis.ContextReference,
				IsStrongType = true,
				TypeName = definitionRef.GetType().PlatformGetTypeInfo().Name,
			};


			// When the root envoy itself references the definition, the path is a single relative
			// context-reference step.
			if (rootEnvoy == definitionRef)
			{
				// Context element included in the package : the context path is relative
				contextPath = new DPath(false, referencingStep, null);
			}
			else
			{
				// The envoy referencing the content element is not a root envoy, build a composite path
				var steps = new List<DPathStep>();
				steps.Add(referencingStep);
				// These are the root's ancestors below definitionRef, reversed so the composition
				// steps run from outermost to innermost.
				var ancestorEnvoys = rootEnvoy.GetSelfAndAncestors().TakeWhile(x => x != definitionRef).Reverse().ToList();
				foreach (var ancestorEnvoy in ancestorEnvoys)
				{

					var composingEnvoyStep = new DPathStep
					{
						Axis = DPathStepAxis.Composition,
						IsStrongType = true,
						TypeName = ancestorEnvoy.GetType().PlatformGetTypeInfo().Name,
					};

					steps.Add(composingEnvoyStep);
				}

				contextPath = new DPath(false, steps);
			}

			api.AddElement(contentEnvoy, contextPath.ToString());
		}

		/// <summary>
		/// Gets the scope within which the name of the system model element will be validated.
		/// </summary>
		/// <value>The name uniqueness.</value>
		public virtual NameUniqueness NameUniqueness => NameUniqueness.Children;

		/// <summary>
		/// Gets the merge scripts that place the envoy's content from the palette; the base service offers none.
		/// </summary>
		/// <param name="associatedEnvoy">The envoy the palette item stands for.</param>
		/// <param name="clipboardDataFormat">The clipboard format of the merge scripts.</param>
		/// <param name="paletteIdentifier">The palette asking for them.</param>
		/// <returns>The merge scripts.</returns>
		public virtual IEnumerable<MergeScriptData> PaletteMergeScript(Envoy associatedEnvoy, string clipboardDataFormat, string paletteIdentifier)
		{
			return Enumerable.Empty<MergeScriptData>();
		}
	}
}
