using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>View model for a for loop maximum</summary>
	public class LoopMaxViewModel : BorderNodeViewModel, IForwardSelection, IChainedService, IWeightedService, ICustomizeTerminalVisuals
	{
		/// <summary>Initializes a new instance of the <see cref="LoopMaxViewModel"/> class.</summary>
		/// <param name="element">The loop max model.</param>
		public LoopMaxViewModel(LoopMax element)
			: base(element)
		{
		}

		/// <summary>Called when the visual this visual is part of is added to the visual tree.</summary>
		public override void PostAddedToVisualTree()
		{
			// Listen to properties change on the parent view model.
			if (base.ParentViewModel.ParentViewModel is ForLoopEditor forLoopEditor)
			{
				// Only a for loop editor grandparent is subscribed; inside any other structure the
				// icon never changes, so no handler is attached.
				forLoopEditor.PropertyChanged += ParentViewModelOnPropertyChanged;
			}

			base.PostAddedToVisualTree();
		}

		/// <summary>Perform cleanup after the model is detached.</summary>
		/// <param name="modelElement">The detached model element.</param>
		/// <returns><see langword="true" /> if processing of the event should continue normally, otherwise <see langword="false" />.</returns>
		public override bool ModelDetached(NationalInstruments.SourceModel.Element modelElement)
		{
			// No longer listen to properties change on the parent view model.
			if (base.ParentViewModel.ParentViewModel is ForLoopEditor forLoopEditor)
			{
				// Unsubscribing here keeps the for loop editor from holding this view model alive
				// after the model is detached; it relies on the same grandparent as at
				// subscription time.
				forLoopEditor.PropertyChanged -= ParentViewModelOnPropertyChanged;
			}

			return base.ModelDetached(modelElement);
		}

		/// <summary>Determines whether the specified platform visual element is selectable by the user.</summary>
		/// <returns><see langword="true" /> if the specified platform visual element is selectable by the user; otherwise, false.</returns>
		/// <param name="source">The platform visual to perform the test on.</param>
		public override bool IsSelectable(PlatformVisual source)
		{
			// Clicks never select this terminal itself; SelectionTargetViewModel forwards them to
			// the loop.
			return false;
		}

		/// <summary>Returns a value indicating if this node can be moved.</summary>
		/// <value>If <see langword="true" />, this node can be moved.</value>
		public override bool Moveable
		{
			// The count terminal stays pinned to its place on the loop border.
			get { return false; }
		}

		/// <summary>Returns an enumerator for all the rendering commands that should always be drawn as part of this element when rendering its subvisuals.</summary>
		/// <value>An enumerator of rendering commands for data value wire points.</value>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				string uriReference;
				// The icon depends on whether the for loop also has a conditional terminal, so it
				// must be rebuilt when that changes; see ParentViewModelOnPropertyChanged.
				if (ParentViewModel.ParentViewModel is ForLoopEditor forLoopEditor
					&& forLoopEditor.HasConditionalTerminal)
				{
					uriReference = "NTerminalCondition";
				}
				else
				{
					uriReference = "NTerminal";
				}
				var imageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(MocCommonResource), $"Resources/Diagram/StructureTerminals/{uriReference}");
				var nTerminalImageRenderData = new ViewModelImageData(this)
				{
					ImageUri = imageUri,
					Margin = new Thickness(-1, -1, 0, 0),
				};
				yield return nTerminalImageRenderData;
			}
		}

		/// <summary>Handles general context menu request processing.</summary>
		/// <param name="args">UI event arguments.</param>
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			// Set after the base call so menu items are built for this terminal rather than
			// whatever the base assigned.
			args.ViewModelSource = this;
		}

		/// <summary>The parent view model PropertyChanged event handler.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
		private void ParentViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Invalidate render when the condition property changes.
			if (propertyChangedEventArgs.PropertyName == ForLoopEditor.ConditionPropertyName)
			{
				// Only the condition property affects the drawn icon; other property changes are
				// ignored to avoid needless redraws.
				InvalidateRender();
			}
		}

		//IForwardSelection
		/// <summary>Gets the view model which should be selected when a click is done on this.</summary>
		public IViewElementViewModel SelectionTargetViewModel
		{
			// Returns null if the structure has no view model in this edit control.
			get { return (IViewElementViewModel)EditControl.TryGetViewModelForModel(Tunnel.Structure); }
		}

		#region ICustomizeTerminalVisuals

		/// <summary>Gets a value indicating whether terminal names should be shown.</summary>
		/// <value><see langword="true" /> if ShouldShowName should return true by default.</value>
		public bool ShouldShowTerminalNames
		{
			get { return true; }
		}

		/// <summary>Determines whether the default value of the terminal should be displayed.</summary>
		/// <param name="terminal">The terminal.</param>
		/// <returns><see langword="true" /> to display the default value of the terminal; otherwise, <see langword="false" />.</returns>
		public bool ShouldShowDefaultValue(Terminal terminal)
		{
			return false;
		}

		/// <summary>Creates the visual that should be used in place of a terminal that is visible on the structure diagram face and has no visual representation assigned to it.</summary>
		/// <param name="terminal">The terminal.</param>
		/// <returns>A terminal visual.</returns>
		public PlatformVisual CreateTerminalVisual(Terminal terminal)
		{
			// No substitute visual is created for terminals, so nothing extra is drawn for them.
			return PlatformVisual.NullVisual;
		}

		/// <summary>Creates the visual that should be used in place of a wire target/source that is visible on the structure diagram face.</summary>
		/// <param name="joint">The wire joint.</param>
		/// <returns>A wire visual.</returns>
		public PlatformVisual CreateWireVisual(WireJoint joint)
		{
			// No substitute visual is created for wire joints either.
			return PlatformVisual.NullVisual;
		}
		#endregion
	}
}
