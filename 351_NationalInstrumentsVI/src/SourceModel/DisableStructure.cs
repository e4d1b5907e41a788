using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using System.Linq;
using NationalInstruments.Dfir;
using Structure = NationalInstruments.SourceModel.Structure;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a structure that can execute multiple disable diagrams.  These diagrams can be
	/// overlaid with borders to improve readability when there are static shared parent diagrams.
	/// </summary>
	public class DisableStructure : StackedStructure
	{
		/// <summary>The PropertySymbol exposing the default case's Id.</summary>
		public static readonly PropertySymbol DefaultDiagramIdReferencePropertySymbol = ExposeStaticProperty<DisableStructure>(
			"Default", obj => obj.DefaultDiagram,
			(obj, value) => obj.DefaultDiagram = (DisableDiagram)value,
			PropertySerializers.NonObservingIdentifierReferenceSerializer);

		/// <summary>The PropertySymbol exposing the disable structure's auto grow value.</summary>
		public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<DisableStructure>(true);

		/// <summary>The post parse fix up method name.</summary>
		public static readonly string DisableStructurePostParseFixupName = "SetupDisableStructure";

		/// <summary>The string to use when initializing a DisableCondition's ConditionText as enabled.</summary>
		public const string EnabledString = "Enabled";
		/// <summary>The string to use when initializing a DisableCondition's ConditionText as disabled.</summary>
		public const string DisabledString = "Disabled";
		/// <summary>The string to use when initializing a DisableCondition's ConditionText as false in custom conditions mode.</summary>
		public const string FalseString = "False";
		/// <summary>The string to use when initializing a DisableCondition's ConditionText as true in custom conditions mode.</summary>
		public const string TrueString = "True";

		private DisableDiagram _defaultDiagram;
		private DisableDiagram _activeDiagram;
		/// <summary>
		/// Null means "not yet computed". It stays null through parse until no diagram is inside
		/// its pattern fixup.
		/// </summary>
		private bool? _advancedMode;

		private const string ElementName = "DisableStructure";

		/// <summary>
		/// Runs after parse. It rebuilds the terminal roles and aliases that tunnels need, because
		/// these are not read back from the XML.
		/// </summary>
		private static void SetupDisableStructure(DisableStructure disableStructure)
		{
			disableStructure.EnsureView(EnsureViewHints.ModelChanged);
			foreach (var tunnel in disableStructure.BorderNodes.OfType<DisableTunnel>().ToList())
			{
				// A well-formed tunnel has one outer terminal plus one inner terminal per nested
				// diagram. For example, 3 diagrams need 4 terminals.
				if (tunnel.Terminals.Count() == disableStructure.NestedDiagrams.Count() + 1)
				{
					// By convention the first terminal is the outer one and feeds data into the
					// structure.
					var outterTerminal = tunnel.BorderNodeTerminals.First();
					outterTerminal.Primary = true;
					outterTerminal.Role = BorderNodeTerminalRole.Input;
					disableStructure.AddTerminalAlias(outterTerminal);

					var innerTerminals = tunnel.BorderNodeTerminals.GetEnumerator();
					// This skips the outer terminal so that inner terminals pair with diagrams in
					// order: the second terminal goes to the first diagram, and so on.
					innerTerminals.MoveNext();
					var diagrams = disableStructure.NestedDiagrams.GetEnumerator();
					while (innerTerminals.MoveNext() && diagrams.MoveNext())
					{
						innerTerminals.Current.Primary = true;
						innerTerminals.Current.Role = BorderNodeTerminalRole.Output;
						diagrams.Current.AddTerminalAlias(innerTerminals.Current);
					}
				}
				else
				{
					// Any other count cannot be paired safely, so the whole load fails instead of
					// producing a half-wired tunnel.
					throw new InvalidParseException("Attempting to setup tunnels on DisableStructure ID=" + disableStructure.Identifier.ToParsableString() + " at post-parse fixup, DisableStructure has malformed tunnel without enough terminals.");
				}
				tunnel.EnsureView(EnsureViewHints.ModelChanged);
			}
		}

		/// <summary>VI SML XML element name.</summary>
		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>Factory method to create an instance of DisableStructure.</summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> used to initialize
		/// the model element with. This object controls whether the model element is
		/// created as new or as parsed and also contains many other settings.</param>
		/// <returns>A new instance of a DisableStructure.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static DisableStructure Create(IElementCreateInfo elementCreateInfo)
		{
			var model = new DisableStructure();
			model.Initialize(elementCreateInfo);
			return model;
		}

		/// <summary>
		/// Initialize is called when the model element is first created. Late initializations
		/// (those that involve dependencies between model elements) should be done here.
		/// </summary>
		/// <param name="info">A hint about how this model element should be constructed.</param>
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);
			if (info.ForParse)
			{
				// Tunnel setup must run before the pattern fixups, because the order is declared
				// relative to them.
				info.FixupRegistrar.AddPostParseFixupOrder(DisableStructurePostParseFixupName, DisableDiagramPatternSerializer.DisableDiagramPatternSerializerPostParseFixupName);
				info.FixupRegistrar.RegisterPostParseFixup(this, (Action<Element, IElementServices>)((element, elementServices) =>
				{
					SetupDisableStructure(this);
				}), DisableStructurePostParseFixupName);
			}
		}

		/// <summary>Create a new instance of DisableStructure.</summary>
		/// <returns>A new, empty DisableStructure.</returns>
		public static DisableStructure Create()
		{
			return Create(ElementCreateInfo.ForNew);
		}
		/// <summary>Constructs the disable structure.</summary>
		protected DisableStructure()
		{
		}
		/// <summary>Gets a value indicating whether this disable structure is in advanced mode. ("Build Custom Condition")</summary>
		public bool AdvancedMode
		{
			get
			{
				// Caching starts only after every diagram has left its post-parse fixup. Until
				// then each read recomputes the value, and reports false meanwhile.
				if (_advancedMode == null)
				{
					// when the structure is a new coming from parse, _advancedMode is not able to be computed
					// during every DisableDiagram parse, because current disable diagram is not able to query other fellows disable diagrams
					// at parse stage. Here uses a work around solution: compute its value at model check
					if (!NestedDiagrams.OfType<DisableDiagram>().Any(x => x.InPostParseFixup))
					{
						_advancedMode = NestedDiagrams.OfType<DisableDiagram>().Any(x => x.ContainCustomCondition);
					}
				}

				// Before the value is known, the structure reads as simple mode.
				return _advancedMode ?? false;
			}
			set
			{
				// A null state is compared as false, so setting false on an unknown state neither
				// enlists an undo item nor rewrites conditions.
				if (value != (_advancedMode ?? false))
				{
					var oldValue = _advancedMode;
					_advancedMode = value;
					// The change is enlisted before the rewrite so that undo restores the flag
					// together with the pattern changes made next.
					TransactionRecruiter.EnlistPropertyItem(this, nameof(AdvancedMode), oldValue, _advancedMode, (v, r) => _advancedMode = v, TransactionHints.Semantic);
					// Every existing non-custom pattern is converted into the other mode's
					// vocabulary (Enabled/Disabled versus True/False).
					RewriteConditionsToMatchAdvancedModeChange();
				}
			}
		}

		/// <summary>
		/// Gets or sets the diagram for the default case of the disable structure.
		/// </summary>
		public DisableDiagram DefaultDiagram
		{
			get { return _defaultDiagram; }
			set
			{
				if (value != _defaultDiagram)
				{
					var oldValue = _defaultDiagram;
					_defaultDiagram = value;
					// DefaultDiagram is not persisted; it is tracked only so that the transaction
					// can undo it.
					TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(DefaultDiagram), oldValue, _defaultDiagram, (d, _) => _defaultDiagram = d, TransactionHints.Semantic);

					// Both the old and the new diagram are notified so that each can refresh its
					// own default state.
					oldValue?.IsDefaultChanged();
					_defaultDiagram?.IsDefaultChanged();
				}
			}
		}

		/// <summary>
		/// Creates a <see cref="DisableDiagram"/> that has condition based on the given pattern.
		/// </summary>
		/// <param name="pattern">The disable diagram's pattern.</param>
		/// <returns>Instance of <see cref="DisableDiagram"/>.</returns>
		public DisableDiagram CreateDisableDiagram(string pattern)
		{
			var disableDiagram = DisableDiagram.Create(ElementCreateInfo.ForNew);
			AddDisableDiagram(disableDiagram);
			// The pattern is set only after the diagram is added, because normalizing may need to
			// consult the owning structure.
			disableDiagram.SetAndNormalizePattern(pattern);

			return disableDiagram;
		}

		/// <summary>
		/// Gets or sets the disable diagram that is active.  The active diagram is not persisted, but is used to
		/// make certain changes to the disable structure easier.
		/// </summary>
		public DisableDiagram ActiveDiagram
		{
			get { return _activeDiagram; }
			set
			{
				DisableDiagram oldValue = _activeDiagram;
				_activeDiagram = value;
				TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(ActiveDiagram), oldValue, _activeDiagram, (a, _) => _activeDiagram = a, TransactionHints.Semantic);

				oldValue?.IsActiveChanged();
				// There is no equality guard here, unlike DefaultDiagram, so assigning the same
				// value still enlists a change and notifies the diagram.
				_activeDiagram?.IsActiveChanged();
			}
		}
		/// <summary>
		/// Gets or sets the selected disable diagram.  Casts the base class' SelectedDiagram to a
		/// DisableDiagram.  Having this alias can ease certain interactions with the disable structure.
		/// </summary>
		public DisableDiagram SelectedDisableDiagram
		{
			get { return (DisableDiagram)SelectedDiagram; }
			set { SelectedDiagram = value; }
		}

		/// <summary>
		/// Toggles the DisableStructure between advanced and normal mode.
		/// </summary>
		public void IsAdvanceModeChanged()
		{
			if (!NestedDiagrams.OfType<DisableDiagram>().Any(x => x.InPostParseFixup))
			{
				AdvancedMode = NestedDiagrams.OfType<DisableDiagram>().Any(x => x.ContainCustomCondition);
			}
		}

		/// <summary>
		/// Determines whether the disable structure has an active diagram.
		/// </summary>
		/// <returns>True if has an active diagram; false otherwise.</returns>
		public bool HasActiveDiagram()
		{
			return ActiveDiagram != null;
		}

		/// <summary>
		/// Determines whether the disable structure has a default diagram.
		/// </summary>
		/// <returns>True if has a default diagram; false otherwise.</returns>
		public bool HasDefaultDiagram() => DefaultDiagram != null;

		/// <summary>
		/// Returns a BorderNodeTerminal that represents the input or output of a tunnel that
		/// belongs to the current active diagram.
		/// </summary>
		/// <param name="tunnel">The owning tunnel.</param>
		/// <returns>The BorderNodeTerminal belonging to the currently active diagram.</returns>
		public BorderNodeTerminal GetInnerTerminalOnActiveDiagram(StackedStructureTunnel tunnel)
		{
			if (HasActiveDiagram())
			{
				// This assumes the tunnel has an inner terminal on the active diagram; First
				// throws if it does not.
				return ActiveDiagram.Terminals.OfType<BorderNodeTerminal>().Intersect(tunnel.InnerTerminals).First();
			}
			return null;
		}

		/// <summary>
		/// Returns the border node guide that is used when the user is moving a border node.
		/// We enforce images to not overlap border nodes.
		/// </summary>
		/// <param name="borderNode">The border node that the user is dragging.</param>
		/// <returns>An IBorderNodeGuide describing how the border node should move.</returns>
		public override IBorderNodeGuide GetGuide(NationalInstruments.SourceModel.BorderNode borderNode)
		{
			var structureBounds = Structure.GetMaxXYForBorderNode(this, borderNode);
			var visibleSides = RectangleSides.Left | RectangleSides.Right | RectangleSides.Top | RectangleSides.Bottom;

			// The guide extends one border node plus the outer border beyond the farthest allowed
			// position, so the node can reach the bottom and right edges.
			var guideHeight = structureBounds.Y + borderNode.Height + OuterBorderThickness.Bottom;
			var guideWidth = structureBounds.X + borderNode.Width + OuterBorderThickness.Right;

			var rectGuide = new RectangleBorderNodeGuide(new NationalInstruments.Core.SMRect(0, 0, guideWidth, guideHeight), visibleSides, BorderNodeDocking.None, OuterBorderThickness, GetAvoidRects(borderNode));
			// Lets the border node overhang the guide edge by 4 units.
			rectGuide.EdgeOverflow = 4;
			return rectGuide;
		}
		/// <summary>
		/// Creates and returns a <see cref="BorderNode"/> that spans the provided <paramref name="startDiagram"/> and <paramref name="endDiagram"/>.
		/// </summary>
		/// <param name="startDiagram">The <see cref="Diagram"/> where the <see cref="BorderNode"/> begins.</param>
		/// <param name="endDiagram">The <see cref="Diagram"/> where the <see cref="BorderNode"/> ends.</param>
		/// <param name="wire">A <see cref="Wire"/> to be assigned in the creation of the BorderNode if necessary.</param>
		/// <param name="intersection">A <see cref="StructureIntersection"/> of <paramref name="wire"/> created when the <paramref name="wire"/> intersects the border of an owner <see cref="Structure"/>.</param>
		public override NationalInstruments.SourceModel.BorderNode MakeDefaultBorderNode(NationalInstruments.SourceModel.Diagram startDiagram, NationalInstruments.SourceModel.Diagram endDiagram, NationalInstruments.SourceModel.Wire wire, StructureIntersection intersection)
		{
			return MakeDefaultTunnelCore<DisableTunnel>(startDiagram, endDiagram, wire);
		}
		/// <summary>
		/// Accept an <see cref="IElementVisitor"/>.
		/// </summary>
		/// <param name="visitor">The <see cref="IElementVisitor"/>.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor vi)
			{
				vi.VisitDisableStructure(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>EnsureView is meant to maintain view-related invariants. It must be overridden
		/// and called on various model changes, such as Inserted, Removed, and JustCreated.</summary>
		public override void EnsureView(EnsureViewHints hints)
		{
			CoreEnsureView();

			foreach (var diagram in NestedDiagrams)
			{
				// Every nested diagram fills the same inner rectangle, so the stacked diagrams
				// overlay exactly.
				diagram.Left = OuterBorderThickness.Left;
				diagram.Top = OuterBorderThickness.Top;
				diagram.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
				diagram.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
			}

			// A structure with diagrams always ends up with one selected; the first is the
			// fallback.
			if (SelectedDiagram is null && NestedDiagrams.Any())
			{
				SelectedDiagram = NestedDiagrams.ElementAt(0);
			}
		}

		/// <summary>
		/// Guarantees that the view related invariants of a VIBD object are true by modifying some property on this object.
		/// </summary>
		protected void CoreEnsureView()
		{
			base.EnsureView(EnsureViewHints.ModelChanged);
		}

		/// <summary>
		/// Validates the model.
		/// </summary>
		/// <param name="context">The validation context.</param>
		/// <returns>True if the model is valid; false otherwise.</returns>
		public override bool CheckModel(ValidationContext context)
		{
			context.Assert(NestedDiagrams.Any(), "Must have at least one disable diagram.");
			return base.CheckModel(context);
		}

		/// <summary>
		/// Creates a new nested diagram.
		/// </summary>
		/// <returns>A <see cref="NestedDiagram" />.</returns>
		public override NestedDiagram CreateNestedDiagram()
		{
			return DisableDiagram.Create(ElementCreateInfo.ForNew);
		}

		/// <summary>
		/// Adds supplied disable diagram to structure.
		/// </summary>
		/// <param name="disableDiagram">The disable diagram to add.</param>
		/// <param name="wireLinkedTunnels">Indicates whether linked tunnels should be wired.</param>
		public void AddDisableDiagram(DisableDiagram disableDiagram, bool wireLinkedTunnels)
		{
			// Bounds are copied before the diagram is added so that it lands in place from the
			// start.
			UpdateBoundsForNewDisableDiagram(disableDiagram);

			AddComponent(disableDiagram);

			foreach (var node in BorderNodes)
			{
				// Each tunnel gains one inner terminal for the new diagram, which keeps the count
				// at diagrams + 1 that setup expects.
				if (node is DisableTunnel tunnel && tunnel.GetPrimaryTerminal(disableDiagram) == null)
				{
					tunnel.AddInnerTerminal(disableDiagram);
				}
			}

			if (wireLinkedTunnels)
			{
				WireLinkedTunnels(disableDiagram);
			}
		}
		/// <summary>
		/// Adds a new disable diagram to the structure.
		/// </summary>
		/// <param name="disableDiagram">The <see cref="DisableDiagram" /> to add.</param>
		public void AddDisableDiagram(DisableDiagram disableDiagram)
		{
			AddDisableDiagram(disableDiagram, true);
		}

		/// <summary>
		/// Inserts a disable diagram at a particular index.
		/// </summary>
		/// <param name="index">The index to insert the disable diagram into.</param>
		/// <param name="disableDiagram">The disable diagram to insert.</param>
		/// <param name="wireLinkedTunnels">Indicates whether linked tunnels should be wired.</param>
		public void InsertDisableDiagram(int index, DisableDiagram disableDiagram, bool wireLinkedTunnels)
		{
			UpdateBoundsForNewDisableDiagram(disableDiagram);

			ComponentsForModify.InsertTyped(index, disableDiagram);

			foreach (var node in BorderNodes)
			{
				if (node is DisableTunnel tunnel && tunnel.GetPrimaryTerminal(disableDiagram) == null)
				{
					var newTerminal = tunnel.AddInnerTerminal(disableDiagram);
					// The new terminal copies its hotspot from an existing inner terminal so that
					// the tunnel stays aligned across diagrams.
					var firstInnerTerminal = tunnel.InnerTerminals.FirstOrDefault(t => !(t == newTerminal));
					if (firstInnerTerminal != null && newTerminal.Hotspot != firstInnerTerminal.Hotspot)
					{
						newTerminal.Hotspot = firstInnerTerminal.Hotspot;
					}
				}
			}

			if (wireLinkedTunnels)
			{
				WireLinkedTunnels(disableDiagram);
			}
		}
		/// <summary>
		/// Inserts a disable diagram at a particular index.
		/// </summary>
		/// <param name="index">The index to insert the disable diagram into.</param>
		/// <param name="disableDiagram">The disable diagram to insert.</param>
		public void InsertDisableDiagram(int index, DisableDiagram disableDiagram)
		{
			InsertDisableDiagram(index, disableDiagram, true);
		}

		protected void UpdateBoundsForNewDisableDiagram(DisableDiagram disableDiagram)
		{
			// The first existing diagram serves as the size template. With none, the structure
			// lays itself out instead.
			var diagram = NestedDiagrams.FirstOrDefault();
			if (diagram != null)
			{
				disableDiagram.Bounds = diagram.Bounds;
			}
			else
			{
				EnsureView(EnsureViewHints.ModelChanged);
			}
		}

		/// <summary>
		/// Removes a disable diagram from the structure.
		/// </summary>
		/// <param name="disableDiagram">The disable diagram to remove.</param>
		/// <returns>True if succeeded; false otherwise.</returns>
		public bool RemoveDisableDiagram(DisableDiagram disableDiagram)
		{
			// The last diagram is never removed; CheckModel requires at least one.
			if (NestedDiagrams.HasMoreThan(1))
			{
				if (SelectedDiagram == disableDiagram)
				{
					// Selection is moved off the diagram before removal, so it never points at a
					// detached diagram.
					SelectedDiagram = NextDiagram;
				}
				var removalSucceeded = RemoveComponent(disableDiagram);
				if (removalSucceeded)
				{
					foreach (var terminal in disableDiagram.Terminals)
					{
						// Wires are cut and inner terminals dropped so that tunnels keep one inner
						// terminal per remaining diagram.
						terminal.ConnectedTerminal = null;

						if (terminal.Owner is DisableTunnel tunnel)
						{
							tunnel.RemoveInnerTerminal(terminal);
						}
					}

					// When only one diagram remains and it is the default with no condition text,
					// it is made explicitly Enabled so that something still runs.
					if(NestedDiagrams.OfType<DisableDiagram>().HasExactly(1))
                    {
						// DisableDiagram was set as default, but other diagram doesn't have condition text "True"
						var otherDiagram = NestedDiagrams.OfType<DisableDiagram>().First();
						if (DefaultDiagram == otherDiagram &&
							otherDiagram.Conditions.All(c => string.IsNullOrEmpty(c.Condition)))
						{
							otherDiagram.SetAndNormalizePattern(EnabledString);
						}
					}

					// The mode is recomputed, because the removed diagram may have been the only
					// one with a custom condition.
					IsAdvanceModeChanged();

					if (disableDiagram == DefaultDiagram)
					{
						DefaultDiagram = null;
					}
				}
				return removalSucceeded;
			}
			return false;
		}

		/// <summary>
		/// Deletes all empty disable diagrams in the VI.
		/// </summary>
		public void DeleteEmptyDisableDiagrams()
		{
			var emptyDiagrams = NestedDiagrams.Where(d => !d.Connectables.Any()).ToList();
			// If every diagram is empty, the first is kept so that at least one diagram remains.
			var start = emptyDiagrams.Count == NestedDiagrams.Count() ? 1 : 0;

			for (var i = start; i < emptyDiagrams.Count; i++)
			{
				RemoveDisableDiagram((DisableDiagram)emptyDiagrams[i]);
			}
		}

		/// <summary>
		/// Make the current disable diagram enabled, others disabled
		/// </summary>
		public bool MakeEnableDisableDiagrams(DisableDiagram disableDiagram)
		{
			// In advanced mode nothing is changed and false is returned; the caller learns that
			// toggling does not apply.
			if (!AdvancedMode)
			{
				var count = NestedDiagrams.Count();
				if (count > 2)
				{
					var oldActiveDiagram = ActiveDiagram;
					var newActiveDiagram = disableDiagram;
					if (newActiveDiagram != null)
					{
						if (newActiveDiagram != oldActiveDiagram)
						{
							if (oldActiveDiagram != null)
							{
								oldActiveDiagram.SetAndNormalizePattern(DisabledString);
							}

							newActiveDiagram.SetAndNormalizePattern(EnabledString);
						}
						else
						{
							// Toggling the already active diagram disables it, which can leave no
							// diagram enabled.
							newActiveDiagram.SetAndNormalizePattern(DisabledString);
						}
					}
				}
				else if (count == 2)
				{
					var activeDiagram = NestedDiagrams.First() as DisableDiagram;
					var inActiveDiagram = NestedDiagrams.ElementAt(1) as DisableDiagram;
					if (activeDiagram != null && inActiveDiagram != null)
					{
						var current = disableDiagram;
						// The two diagrams are told apart by Index; "old" is the one the caller
						// did not pass.
						var old = activeDiagram.Index == current.Index ? inActiveDiagram : activeDiagram;
						if (current.Pattern == EnabledString)
						{
							current.SetAndNormalizePattern(DisabledString);
							if (old.Pattern != EnabledString)
							{
								old.SetAndNormalizePattern(EnabledString);
							}
						}
						else
						{
							current.SetAndNormalizePattern(EnabledString);
							if (old.Pattern != DisabledString)
							{
								old.SetAndNormalizePattern(DisabledString);
							}
						}
					}
				}
				else
				{
					// We don't have any enough disable diagram to execute
					SwapDisableDiagrams(EnabledString, DisabledString);
				}
			}
			return !AdvancedMode;
		}

		/// <summary>
		/// Make the current disable diagram enabled, others disabled
		/// </summary>
		public bool MakeEnableDisableDiagrams()
		{
			return MakeEnableDisableDiagrams(SelectedDisableDiagram);
		}

		private void SwapDisableDiagrams(string pattern1, string pattern2)
		{
			foreach (var diagram in NestedDiagrams)
			{
				if (diagram is DisableDiagram disableDiagram)
				{
					// Any pattern other than pattern1 becomes pattern1, so custom text would be
					// overwritten too.
					disableDiagram.SetAndNormalizePattern(disableDiagram.Pattern == pattern1 ? pattern2 : pattern1);
				}
			}
		}

		/// <summary>
		/// Be invoked when custom condition has changed or the structure is parsed in order to convert the conditions pattern.
		/// All Enabled will be converted to True and all Disabled will be converted to False.
		/// Only one DisableDiagram should be converted to Enabled
		/// </summary>
		private void RewriteConditionsToMatchAdvancedModeChange()
		{
			// This is a lazy query, so it is re-evaluated after the rewrites below. Custom
			// conditions and diagrams without conditions are left alone.
			var diagramsToRewrite = NestedDiagrams.OfType<DisableDiagram>().Where(d => d.Conditions.Any() && !d.ContainCustomCondition);
			if (AdvancedMode)
			{
				foreach (var disableDiagram in diagramsToRewrite)
				{
					if (disableDiagram.Pattern.Equals(EnabledString))
					{
						// Entering advanced mode, the enabled diagram becomes the default case
						// with an empty condition rather than "True".
						disableDiagram.SetAndNormalizePattern(string.Empty);
						DefaultDiagram = disableDiagram;
					}
					else if (disableDiagram.Pattern.Equals(DisabledString))
					{
						disableDiagram.SetAndNormalizePattern(FalseString);
					}
				}
			}
			else
			{
				// Leaving advanced mode, True and False map back to Enabled and Disabled.
				foreach (var disableDiagram in diagramsToRewrite.Where(d => d.Pattern.Equals(TrueString) || d.Pattern.Equals(FalseString)))
				{
					disableDiagram.SetAndNormalizePattern(disableDiagram.Pattern.Equals(TrueString) ? EnabledString : DisabledString);
				}

				if (DefaultDiagram != null)
				{
					// If nothing came out Enabled, the former default is enabled so that one
					// diagram still runs.
					if (!diagramsToRewrite.Any(d => d.Pattern.Equals(EnabledString)))
					{
						DefaultDiagram.SetAndNormalizePattern(EnabledString);
					}
				}

				// The default is cleared on leaving advanced mode, because simple mode has no
				// default case.
				DefaultDiagram = null;
			}
		}
	}
}
