using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Common view model base for all sequence structure diagram implementations.
	/// </summary>
	public abstract class SequenceStructureDiagramViewModel : ViewElementParentViewModel
	{
		/// <summary>
		/// The nested diagram behind this view model.
		/// </summary>
		private readonly NestedDiagram _diagram;

		/// <summary>
		/// Initializes a new instance of <see cref="SequenceStructureDiagramViewModel"/>.
		/// </summary>
		/// <param name="diagram">The model behind the view model.</param>
		protected SequenceStructureDiagramViewModel(NestedDiagram diagram)
			: base(diagram)
		{
			this._diagram = diagram;

			// The owner must be a SequenceStructure, or this cast throws during construction.
			SequenceStructure structure = (SequenceStructure)_diagram.Owner;

			// Observe model changes that need to be reflected in the view:
			NotificationManager.AddObserver(structure, this);
		}

		/// <summary>
		/// Gets the structure view model that contains this.
		/// </summary>
		public new SequenceStructureViewModel ParentViewModel
		{
			get { return (SequenceStructureViewModel)base.ParentViewModel; }
			set { base.ParentViewModel = value; }
		}

		/// <inheritdoc/>
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
			// Adding or removing a frame can change this frame's position, and with it the margin
			// and slicing, so render and margin are refreshed.
			if (owner == _diagram.Owner)
			{
				this.InvalidateRender();
				this.NotifyPropertyChanged(nameof(Margin));
			}
		}

		/// <inheritdoc/>
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			base.ComponentRemoved(owner, oldComponent, transactionItem);
			if (owner == _diagram.Owner)
			{
				this.InvalidateRender();
				this.NotifyPropertyChanged(nameof(Margin));
			}
		}

		/// <inheritdoc/>
		public override bool Resizable
		{
			get { return true; }
		}

		/// <summary>
		/// Enum delineating where this particular diagram is within the set of diagram bodies in the structure view model.
		/// </summary>
		protected enum DiagramPosition
		{
			/// <summary>
			/// The diagram occupies the left part of the sequence structure.
			/// </summary>
			Left,

			/// <summary>
			/// The diagram occupies the right part of the structure.
			/// </summary>
			Right,

			/// <summary>
			/// The diagram occupies the middle part of the structure.
			/// </summary>
			Middle,

			/// <summary>
			/// The diagram is the only part of the structure.
			/// </summary>
			Only
		}

		/// <summary>
		/// Gets where this particular diagram is within the set of diagram bodies.
		/// </summary>
		/// <remarks>
		/// Useful for presentation logic specific to where in the structure the diagram is.  For example, taking
		/// left and right diagrams as a cmpletely different rendering case as opposed to middle.
		/// </remarks>
		protected DiagramPosition Position
		{
			get
			{
				SequenceStructure structure = (SequenceStructure)_diagram.Owner;
				// A single frame counts as Only, never as both Left and Right.
				if (structure.NestedDiagrams.Count() == 1)
				{
					return DiagramPosition.Only;
				}

				// The index comes from the structure's frame order: the first frame is Left, the
				// last is Right, and anything between is Middle.
				int index = structure.NestedDiagrams.IndexOf(this._diagram);
				if (index == 0)
				{
					return DiagramPosition.Left;
				}

				if (index == structure.NestedDiagrams.Count() - 1)
				{
					return DiagramPosition.Right;
				}

				return DiagramPosition.Middle;
			}
		}

		/// <summary>
		/// Gets the thickness for this diagram in the structure.  Used for diagram margins.
		/// All told, there should be four of these on the TD level.
		/// </summary>
		public Thickness Margin
		{
			get
			{
				// The sides facing a neighbouring frame are thinner (2 on the right, 3 on the
				// left) than the outer sides (5). Top and bottom are always 10.
				switch (Position)
				{
					case DiagramPosition.Left:
						{
							return new Thickness(5, 10, 2, 10);
						}

					case DiagramPosition.Right:
						{
							return new Thickness(3, 10, 5, 10);
						}

					case DiagramPosition.Middle:
						{
							return new Thickness(3, 10, 2, 10);
						}

					case DiagramPosition.Only:
					default:
						{
							return new Thickness(5, 10, 5, 10);
						}
				}
			}
		}

		/// <summary>
		/// Gets the slicing for this diagram, as a nine-patch.
		/// </summary>
		protected Thickness GetSlicing()
		{
			// These are nine-patch insets for the frame border. Only the left and right insets
			// depend on the position; top and bottom are always 18.
			switch (Position)
			{
				case DiagramPosition.Left:
					{
						return new Thickness(10, 18, 4, 18);
					}

				case DiagramPosition.Right:
					{
						return new Thickness(5, 18, 10, 18);
					}

				case DiagramPosition.Middle:
					{
						return new Thickness(5, 18, 4, 18);
					}

				case DiagramPosition.Only:
				default:
					{
						return new Thickness(10, 18, 10, 18);
					}
			}
		}

		/// <inheritdoc />
		public override void InvalidateRender()
		{
			base.InvalidateRender();
			// With no view yet, there is no frame to repaint.
			if (!View.IsEmpty)
			{
				SequenceStructureFrame frame = VisualTreeWalker.FindSelfOrAncestorOfType<SequenceStructureFrame>(View);
				if (frame != null)
				{
					// The frame draws the border, so it has to be invalidated as well as this view
					// model.
					frame.InvalidateVisual(); // When we're dirtied, we need to simply invalidate the frame so it gets an OnRender.
				}
			}
		}
	}
}
