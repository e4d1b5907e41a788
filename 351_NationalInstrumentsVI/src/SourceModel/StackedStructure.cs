using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A structure that stacks diagrams
	/// </summary>
	public abstract class StackedStructure : Structure
	{
		private NestedDiagram _selectedDiagram;

        /// <summary>
        /// Ctor
        /// </summary>
        protected StackedStructure()
        {
        }

		/// <summary>
		/// Helper method to setup a structure's parse data
		/// </summary>
		/// <param name="stackedStructure"></param>
        protected static void SetupStackedStructure(StackedStructure stackedStructure)
        {
            // Resolves each tunnel's link from the identifier read at parse time; a tunnel whose
            // identifier matches no sibling ends up with a null LinkedTunnel.
            foreach (var tunnel in stackedStructure.StackedStructureTunnels)
			{
				if(tunnel != null)
				{
					// FirstOrDefault scans only tunnels on this same structure, so links never
					// cross structures.
					var tunnelRef = stackedStructure.StackedStructureTunnels.FirstOrDefault(r => r.Identifier == tunnel.LinkedTunnelIdentifierFromParse.Identifier);
					tunnel.LinkedTunnel = tunnelRef;
				}
			}      
        }

		#region PropertySymbols
        private static readonly SMRect _defaultUserSelectorRect = new SMRect(29.4F, 0, 81.2F, 15);

		/// <summary>
		/// External representation of the UserSelectorRect offsets
		/// </summary>
        public static readonly PropertySymbol UserSelectorBoundsPropertySymbol = ExposeStaticProperty<StackedStructure>(
            "UserSelectorBounds",
            obj => obj.UserSelectorRect,
            (obj, value) => { obj.UserSelectorRect = (SMRect)value; },
			PropertySerializers.SMRectSerializer,
            _defaultUserSelectorRect);

		/// <summary>
		/// External representation of the Diagram IDs
		/// </summary>
        public static readonly PropertySymbol SelectedDiagramIdReferencePropertySymbol = ExposeStaticProperty<StackedStructure>(
            "Selected",
            obj => (object) obj.SelectedDiagram,
            (obj, value) => { obj.SelectedDiagram = (NestedDiagram)value; },
            PropertySerializers.NonObservingIdentifierReferenceSerializer);
		#endregion PropertySymbols

		#region Visibility
		/// <summary>
		/// Gets and Sets the selected diagram. The selected diagram is the case selector's active selection
		/// </summary>
		public virtual NestedDiagram SelectedDiagram
		{
			get
			{
			    // Lazily falls back to the first diagram when nothing has been chosen yet; with no
			    // diagrams the getter returns null.
			    if( _selectedDiagram == null
			        && NestedDiagrams != null
			        && NestedDiagrams.Any())
			    {
					_selectedDiagram = NestedDiagrams.ElementAt(0);
			    }
				return _selectedDiagram;
			}
			set
			{
				// Null assignments are ignored, so the selection can never be cleared through this
				// setter.
				if( value != null )
				{
					// Recorded as a non-persisted visual change so undo restores the previous
					// selection without marking the file as semantically changed.
					TransactionRecruiter.EnlistNonPersistedElementChange(
						this,
						"SelectedDiagram", 
						_selectedDiagram, 
						value,
						(v, _) => _selectedDiagram = v,
						TransactionHints.Visual);
					_selectedDiagram = value;
				}
			}
		}
		#endregion Visibility

        #region Borders

        /// <summary>
        /// Gets or sets the UserSelectorRect bounds of the structure
        /// </summary>
        public SMRect UserSelectorRect { get; set; }

        /// <summary>
        /// Gets the rectangles that a border node must avoid when moving
        /// </summary>
        /// <param name="borderNode"></param>
        /// <returns></returns>
        protected IEnumerable<SMRect> GetAvoidRects(BorderNode borderNode)
        {
            // The selector rectangle comes first and is always avoided, even when there are no
            // other border nodes.
            var rects = new List<SMRect> { UserSelectorRect };
            // Every border node except the moving one is an obstacle; reference comparison keeps
            // the node from blocking itself.
            rects.AddRange(from node in BorderNodes.Where(node => !ReferenceEquals(node, borderNode))
                           select node.Bounds);
            return rects;
        }
        #endregion Borders

		#region Streaming
		/// <summary>
		/// Make default tunnel Core
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="startDiagram"></param>
		/// <param name="endDiagram"></param>
		/// <param name="wire"></param>
		/// <returns></returns>
		protected StackedStructureTunnel MakeDefaultTunnelCore<T>(Diagram startDiagram, Diagram endDiagram, Wire wire)
           where T : StackedStructureTunnel, new ()
		{
			// The start diagram, end diagram and wire are not used; the tunnel is always made
			// across RelatedDiagrams.
			return (StackedStructureTunnel) MakeTunnel<T>(RelatedDiagrams);
		}
		#endregion Streaming

		#region Tunnels
		/// <summary>
		/// Gets the tunnels that belong to this structure
		/// </summary>
		public IEnumerable<StackedStructureTunnel> StackedStructureTunnels
		{
			get { return Components.OfType<StackedStructureTunnel>(); }
		}

		/// <summary>
		/// Unlinks tunnels
		/// </summary>
		/// <param name="tunnel"></param>
        public void UnlinkTunnels(StackedStructureTunnel tunnel)
		{
			foreach(var linkedTunnel in StackedStructureTunnels)
			{
                // Clears links that point at the given tunnel; the given tunnel's own LinkedTunnel
                // is left as it is.
                if (ReferenceEquals(linkedTunnel.LinkedTunnel, tunnel))
				{
					linkedTunnel.LinkedTunnel = null;
				}
			}
		}
		#endregion Tunnels

        #region Visuals
        /// <summary>
        /// Gets the selected diagram
        /// </summary>
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            // Only one diagram is ever visible, the selected one, which may be null when there are
            // no diagrams.
            get { yield return SelectedDiagram; }
        }
        #endregion Visuals

        #region Diagrams

        /// <summary>
        /// The Index of the selected diagram
        /// </summary>
        public int SelectedIndex
        {
            // Returns -1 if the selected diagram is not in NestedDiagrams.
            get { return NestedDiagrams.IndexOf(SelectedDiagram); }
        }

        /// <summary>
        /// Gets the primary diagram
        /// </summary>
        public override NestedDiagram PrimaryNestedDiagram
        {
            get { return SelectedDiagram; }
        }

        /// <summary>
        /// Gets the next diagram
        /// </summary>
        public NestedDiagram NextDiagram
        {
            get { return GetNextNestedDiagram(SelectedDiagram, true); }
        }

        /// <summary>
        /// Gets the previous diagram
        /// </summary>
        public NestedDiagram PreviousDiagram
        {
            get { return GetPreviousNestedDiagram(SelectedDiagram, true); }
        }

        /// <summary>
        /// Removes a diagram from the structure.
        /// </summary>
        /// <param name="diagram">diagram to remove</param>
        /// <returns>True iff successfully removed.</returns>
        public bool RemoveNestedDiagram(StackedStructureDiagram diagram)
        {
            //can't remove last diagram.
            if (NestedDiagrams.HasMoreThan(1))
            {
                // Moves the selection off the diagram before removal so SelectedDiagram never
                // points at a removed diagram.
                if (ReferenceEquals(SelectedDiagram, diagram))
                {
                    // The true argument given to GetNextNestedDiagram is what makes this next
                    // diagram available when the removed one is last.
                    SelectedDiagram = NextDiagram;
                }

                var result = RemoveComponent(diagram);

                if (result)
                {
                    // Terminals are detached only after a successful removal, so a failed removal
                    // leaves wiring intact.
                    NestedDiagramRemoved(diagram);
                    foreach (var terminal in diagram.Terminals)
                    {
                        // Disconnects the terminal first, then drops it from its owning tunnel so
                        // the tunnel keeps one inner terminal per remaining diagram.
                        terminal.ConnectedTerminal = null;
                        var tunnel = terminal.Owner as StackedStructureTunnel;
                        if (tunnel != null)
                        {
                            tunnel.RemoveInnerTerminal(terminal);
                        }
                    }
                }
                return result;
            }
            return false;
        }

        /// <summary>
        /// Called when a Nested Diagram is removed.
        /// </summary>
        /// <param name="diagram">Diagram removed.</param>
        protected virtual void NestedDiagramRemoved(NestedDiagram diagram)
        {
        }
        #endregion Diagrams

        #region Linked Tunnels

        /// <summary>
        /// Wires the linked tunnels on a diagram
        /// </summary>
        /// <param name="diagram"></param>
        protected virtual void WireLinkedTunnels(NestedDiagram diagram)
        {
            foreach (var tunnel in StackedStructureTunnels)
            {
                if (tunnel.LinkedTunnel != null)
                {
                    // First throws if either tunnel lacks an inner terminal on this diagram, so
                    // every tunnel must have one per diagram.
                    var linkedPrimaryDiagramTerminal =
                        tunnel.LinkedTunnel.InnerTerminals.First(t => ReferenceEquals(t.Diagram, diagram));
                    var primaryDiagramTerminal =
                        tunnel.InnerTerminals.First(t => ReferenceEquals(t.Diagram, diagram));

                    // Wires the linked tunnel's terminal to this tunnel's terminal inside the
                    // given diagram.
                    diagram.WireWithin(
                        linkedPrimaryDiagramTerminal,
                        primaryDiagramTerminal);
                }
            }
        }

        #endregion Linked Tunnels
        #region Reordering
        /// <summary>
        /// Reorders diagram tabs
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="index"></param>
        public void ReorderDiagrams(StackedStructureDiagram diagram, int index)
        {
            // Moves the diagram to the given position among the typed components, which reorders
            // the diagram tabs.
            ComponentsForModify.MoveTyped(index, diagram);
        }
        #endregion Reordering

        #region AcceptVisitor
        /// <summary>
        /// Accepts a Visitor
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var labVisitor = visitor as IVirtualInstrumentVisitor;
            if (null != labVisitor)
                labVisitor.VisitStackedStructure(this);
            else
                base.AcceptVisitor(visitor);
        }
        #endregion
    }
}
