namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Security.Permissions;

	using Antlr.Runtime;
	using System.Linq.Expressions;
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.VI.SourceModel.ErrorChecking;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using PropertySymbol = NationalInstruments.DynamicProperties.PropertySymbol;
	using SMRect = NationalInstruments.Core.SMRect;
	using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;

	using NationalInstruments.Restricted;

	/// <summary>
	/// Base class for the case structure
	/// </summary>
	public abstract class StackedStructure : NationalInstruments.SourceModel.Structure
	{
		private NestedDiagram _selectedDiagram;
		/// <summary>
		/// Default selector bounds, also serialized as the default of UserSelectorBounds, so a
		/// selector left at this rectangle matches the default value.
		/// </summary>
		private static readonly SMRect _defaultUserSelectorRect = new SMRect(29.4f, 0f, 81.2f, 15f);

		/// <summary>
		/// Gets or sets the user selector bounds.
		/// </summary>
		public SMRect UserSelectorRect { get; set; }

		/// <summary>
		/// The user selector bounds property symbol.
		/// </summary>
		public static readonly PropertySymbol UserSelectorBoundsPropertySymbol =
				Element.ExposeStaticProperty<StackedStructure>("UserSelectorBounds", obj => obj.UserSelectorRect, (obj, value) => obj.UserSelectorRect = (SMRect)value, PropertySerializers.SMRectSerializer, _defaultUserSelectorRect);
		/// <summary>
		/// The property symbol identifier for the Selected element of a Case Structure.
		/// </summary>
		public static readonly PropertySymbol SelectedDiagramIdReferencePropertySymbol =
				Element.ExposeStaticProperty<StackedStructure>("Selected", obj => obj.SelectedDiagram, (obj, value) => obj.SelectedDiagram = (NestedDiagram)value, PropertySerializers.NonObservingIdentifierReferenceSerializer, null);

		/// <summary>
		/// Links each tunnel of the given structure to the tunnel whose identifier was read for it.
		/// </summary>
		/// <param name="stackedStructure">The structure whose tunnels to link.</param>
		protected static void SetupStackedStructure(StackedStructure stackedStructure)
		{
			// Runs after parsing, when every tunnel exists, so a link can point at a tunnel that
			// appears later in Components. A tunnel whose parsed identifier matches none gets
			// LinkedTunnel set to null.
			foreach (StackedStructureTunnel tunnel in stackedStructure.StackedStructureTunnels)
			{
				if (tunnel != null)
				{
					tunnel.LinkedTunnel = stackedStructure.StackedStructureTunnels.FirstOrDefault(r => r.Identifier == tunnel.LinkedTunnelIdentifierFromParse.Identifier);
				}
			}
		}

		/// <inheritdoc/>
		public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
		{
			get
			{
				// Only the selected frame is visible. It yields null when there are no nested
				// diagrams.
				yield return SelectedDiagram;
			}
		}

		/// <summary>
		/// Gets the set of stacked structure tunnels.
		/// </summary>
		public IEnumerable<StackedStructureTunnel> StackedStructureTunnels => Components.OfType<StackedStructureTunnel>();

		/// <summary>
		/// Unlink all tunnels linked from the given tunnel.
		/// </summary>
		/// <param name="tunnel">The tunnel to unlink.</param>
		public void UnlinkTunnels(StackedStructureTunnel tunnel)
		{
			foreach (StackedStructureTunnel otherTunnel in StackedStructureTunnels)
			{
				// Clears links that point at the given tunnel; the tunnel's own LinkedTunnel is
				// left unchanged.
				if (otherTunnel.LinkedTunnel == tunnel)
				{
					otherTunnel.LinkedTunnel = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the selected diagram.
		/// </summary>
		public virtual NestedDiagram SelectedDiagram
		{
			get
			{
				// Lazily picks the first frame when nothing is selected yet, so after load the
				// first frame is shown until something else is chosen.
				if (_selectedDiagram == null && NestedDiagrams != null && NestedDiagrams.Any())
				{
					_selectedDiagram = NestedDiagrams.ElementAt(0);
				}
				return _selectedDiagram;
			}

			set
			{
				// Null assignments are ignored, so the selection can never be cleared through this
				// setter; this also keeps deserializing a missing Selected reference from wiping
				// the lazy default.
				if (value != null)
				{
					// The change is enlisted as non-persisted and visual, so undo restores the
					// selection without marking the document as edited by content. The field is
					// then set directly because enlisting only records the change.
					TransactionRecruiter.EnlistNonPersistedElementChange(this, "SelectedDiagram", _selectedDiagram, value, (v, _) => _selectedDiagram = v, TransactionHints.Visual);
					_selectedDiagram = value;
				}
			}
		}

		/// <summary>
		/// Gets the index of the selected diagram.
		/// </summary>
		public int SelectedIndex
		{
			// Index of the current frame among NestedDiagrams; with no frames SelectedDiagram is
			// null and the result comes from ListHelper.IndexOf on null.
			get { return ListHelper.IndexOf(NestedDiagrams, SelectedDiagram); }
		}

		/// <inheritdoc/>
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
		/// Removes the given nested diagram after ensuring sure the diagram is not the last diagram.
		/// </summary>
		/// <param name="diagram">The diagram to remove</param>
		/// <returns>True if removed, otherwise false.</returns>
		public bool RemoveNestedDiagram(StackedStructureDiagram diagram)
		{
			// The last remaining frame is never removed; the call returns false and nothing
			// changes.
			if (NestedDiagrams.HasMoreThan(1))
			{
				// Selection moves off the frame before removal so the selected diagram never
				// refers to a removed component.
				if (SelectedDiagram == diagram)
				{
					SelectedDiagram = NextDiagram;
				}
				bool success = RemoveComponent(diagram);
				if (success)
				{
					NestedDiagramRemoved(diagram);
					// Inner terminals of the removed frame are disconnected and removed from their
					// tunnels so no tunnel keeps an inner terminal for a frame that no longer
					// exists.
					foreach (Terminal terminal in diagram.Terminals)
					{
						terminal.ConnectedTerminal = null;
						// if the terminal is a tunnel that needs to be removed then do it now
						if (terminal.Owner is StackedStructureTunnel tunnel)
						{
							tunnel.RemoveInnerTerminal(terminal);
						}
					}
				}
				return success;
			}

			return false;
		}
		/// <summary>
		/// Called after a nested diagram has been successfully removed from the element.
		/// </summary>
		/// <param name="diagram">The removed diagram</param>
		protected virtual void NestedDiagramRemoved(NestedDiagram diagram)
		{

		}

		/// <summary>
		/// Creates wires between linked tunnels in the given diagram
		/// </summary>
		/// <param name="diagram">The newly-added diagram to wire the linked tunnels</param>
		protected virtual void WireLinkedTunnels(NestedDiagram diagram)
		{
			foreach (StackedStructureTunnel tunnel in StackedStructureTunnels)
			{
				if (tunnel.LinkedTunnel != null)
				{
					// First throws if a linked tunnel has no inner terminal on this diagram, so
					// both tunnels must already have inner terminals on the new frame before this
					// runs.
					BorderNodeTerminal linkedInnerTerminal = tunnel.LinkedTunnel.InnerTerminals.First(t => t.Diagram == diagram);
					BorderNodeTerminal innerTerminal = tunnel.InnerTerminals.First(t => t.Diagram == diagram);

					diagram.WireWithin(linkedInnerTerminal, innerTerminal);
				}
			}
		}

		/// <summary>
		/// Gets the rectangles to avoid.
		/// </summary>
		/// <param name="borderNode">The border node.</param>
		/// <returns>Enumerable containing non overlapping rectangles</returns>
		protected IEnumerable<SMRect> GetAvoidRects(BorderNode borderNode)
		{
			// The selector area always comes first, so border nodes are kept away from it as well
			// as from each other.
			var rects = new List<SMRect>()
			{
				UserSelectorRect
			};

			// The node being placed is excluded so it does not avoid its own bounds.
			rects.AddRange((from node in BorderNodes where node != borderNode select node.Bounds));
			return rects;
		}

		/// <summary>
		/// Making the default tunnel core
		/// </summary>
		/// <typeparam name="T">The tunnel type</typeparam>
		/// <param name="startDiagram">The start diagram</param>
		/// <param name="endDiagram">The end diagram</param>
		/// <param name="wire">The wire to compute stuff from</param>
		/// <returns>The new stacked structure tunnel</returns>
		protected StackedStructureTunnel MakeDefaultTunnelCore<T>(Diagram startDiagram, Diagram endDiagram, Wire wire) where T : StackedStructureTunnel, new()
		{
			// The diagrams and wire parameters are not used; the tunnel is made for all
			// RelatedDiagrams.
			return (StackedStructureTunnel)MakeTunnel<T>(RelatedDiagrams);
		}

		/// <summary>
		/// Reorders the specified diagram in the set of nested frames.
		/// </summary>
		/// <param name="diagram">The diagram to reorder.</param>
		/// <param name="index">The new index within the set of nested frames.</param>
		public void ReorderDiagrams(StackedStructureDiagram diagram, int index)
		{
			// index is a position within frames of the same type, not within all components.
			ComponentsForModify.MoveTyped(index, diagram);
		}
	}
}
