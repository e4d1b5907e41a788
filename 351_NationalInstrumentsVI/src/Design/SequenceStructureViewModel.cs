using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// View model type for sequence structures.
	/// </summary>
	public abstract class SequenceStructureViewModel : StructureEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SequenceStructureViewModel"/> class.
		/// </summary>
		/// <param name="model"> The model. </param>
		protected SequenceStructureViewModel(SequenceStructure model)
			: base(model)
		{
		}

		/// <summary>
		/// Gets the visual representation for this view model.
		/// </summary>
		/// <value>The view.</value>
		public new SequenceStructureControl View
		{
			// AsType is used here instead of a cast.
			get { return base.View.AsType<SequenceStructureControl>(); }
		}

		/// <summary>
		/// Gets the model behind this view model.
		/// </summary>
		/// <value>The model.</value>
		public new SequenceStructure Model
		{
			get
			{
				return (SequenceStructure)base.Model;
			}
		}

		/// <summary>
		/// Gets the element behind this view model.
		/// </summary>
		/// <value>The element.</value>
		public new SequenceStructure SequenceStructure
		{
			get { return (SequenceStructure)base.Element; }
		}

		/// <summary>
		/// The currently selected diagram.  It may also be 0 or more in size, so allow null.
		/// </summary>
		private SequenceStructureDiagram _selectedDiagram;

		/// <summary>
		/// Gets or sets the selected diagram.
		/// </summary>
		/// <value>The selected diagram</value>
		public SequenceStructureDiagram SelectedDiagram
		{
			get
			{
				return _selectedDiagram;
			}

			set
			{
				// Notifies only on a real change; null is allowed when no diagram is selected.
				if (_selectedDiagram != value)
				{
					_selectedDiagram = value;
					NotifyPropertyChanged(nameof(SelectedDiagram));
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this view model is hard selected.
		/// This is the LV equivalent of <see cref="IDesignerElementViewModel.IsSelected"/>
		/// </summary>
		public bool HardSelected { get; set; }

		/// <summary>
		/// Provides no resize adorner for the current view model.
		/// </summary>
		/// <param name="softSelect">
		/// <c>true</c> if soft side, <c>false</c> if hard side
		/// </param>
		/// <returns>Always <c>null</c>.</returns>
		public override ResizeAdorner CreateResizeAdorner(bool softSelect)
		{
			// Returning null means no resize adorner is shown, whether soft or hard selected.
			return null;
		}

		/// <inheritdoc />
		public override string ViewTemplate => string.Empty;

		/// <summary>
		/// Overriding to get rid of the sequence structure selected outline (covers up the frame).
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get { yield break; }
		}

		/// <inheritdoc/>
		public override SMRect Bounds
		{
			get
			{
				return base.Bounds;
			}

			set
			{
				// A change in width or height triggers a resync of the inner diagram.
				bool sizeChanged = value.Width != this.Width || value.Height != this.Height;
				base.Bounds = value;

				// We can now bind the sequence structure's size to the diagrams.
				if (sizeChanged && this.NestedDiagrams.HasExactly(1))
				{
					SMThickness outerBorder = this.Structure.OuterBorderThickness;
					this.NestedDiagrams.First().Bounds = new SMRect(outerBorder.Left, outerBorder.Top, this.Width - outerBorder.Left - outerBorder.Right, this.Height - outerBorder.Top - outerBorder.Bottom);
				}
			}
		}

		/// <inheritdoc/>
		protected override void NotifyPropertyChanged(string name)
		{
			base.NotifyPropertyChanged(name);
			// Changing the border opacity affects how the border is drawn, so a repaint is forced.
			if (name == nameof(BorderOpacity))
			{
				InvalidateRender();
			}
		}

		/// <summary>
		/// Base rendering override.  In this case, we handle two separate rendering passes (one for the structure border,
		/// the other for each diagram) by using separate referent "proxies".  The default implementation
		/// <see cref="DesignerElementViewModel.RenderDataReferentProxy" /> doesn't cut it as there are potentially many
		/// <see cref="ViewElementParentViewModel"/> (sequence frames).
		/// </summary>
		public override void InvalidateRender()
		{
			base.InvalidateRender();
			// Each frame renders separately, so each one has to be invalidated too.
			foreach (ViewElementParentViewModel diagram in this.NestedDiagrams)
			{
				diagram.InvalidateRender();
			}
		}

		/// <inheritdoc/>
		public override void Placed(PlacementReleaseEventArgs args)
		{
			base.Placed(args);

			// Make sure to select the newly-placed structure afterwards (after the parent's placed event handler has done its work)
			// This needs to work similarly between the sequence structure and case structure.  It makes sense to select the top diagram, regardless of which
			// content we've dragged into the structure (fragment, CDI).
			Host.BeginInvoke(() =>
			{
				Select(DesignerSelectionMode.HardSelect, this.NestedDiagram.View, null, UIPosition.InvalidPosition);
			}, nameof(Placed));
		}

		/// <inheritdoc/>
		public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
		{
			// With no view, selection is reported as successful.
			return this.View == null || this.View.Select(mode, source, elementSelection, position);
		}

		/// <inheritdoc/>
		public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
		{
			if (this.View != null)
			{
				this.View.Deselect(wasHardSelected, deselectSoftSelectionOnly);
			}
		}
	}
}
