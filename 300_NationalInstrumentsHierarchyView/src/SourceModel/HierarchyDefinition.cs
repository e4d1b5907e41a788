using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
	/// <summary>The source model definition class for the HierarchyViewer diagram.</summary>.
	public abstract class HierarchyDefinition : DiagramDefinition
	{
		/// <summary>
		/// Gets the diagram wiring behavior for the HierarchyViewer diagram.
		/// </summary>
		public override IWiringBehavior WiringBehavior
		{
			// The behavior is created on first access and then reused for the lifetime of this
			// definition.
			get { return _behavior.Value; }
		}

		/// <summary>
		/// Gets the one and only child of this definition that is a <see cref="HierarchyDiagram"/>.
		/// </summary>
		public HierarchyDiagram RootDiagram
		{
			// Returns null if no such component exists. If there are several, the first one wins.
			get
			{
				// Get the single top level diagram that should always be present.
				return this.Components.OfType<HierarchyDiagram>().FirstOrDefault();
			}
		}

		/// <summary>
		/// Adds batch rules unique to hierarchy diagram. Prior to using model batch, client services will need to add these.
		/// </summary>
		protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
		{
			// Base rules are added first, then the core and wiring rules.
			base.CreateBatchRules(rules);
			rules.Add(new CoreBatchRule());
			rules.Add(new WiringBatchRule());
		}

		private readonly Lazy<IWiringBehavior> _behavior = new Lazy<IWiringBehavior>(() => new HierarchyDiagramWiringBehavior());
	}
}
