/*
 * Serves as the base view model for structures that hold several nested diagrams and show only the
 * selected one. Selection goes through the model's SelectedDiagram. SelectDiagram first finishes
 * pending edit-control work, then sets the selection in a non-user transaction. DeleteDiagram
 * removes a frame in its own transaction. When its element is added or removed, the view model
 * starts or stops observing each nested diagram. A SelectedDiagram change is raised to bindings
 * and makes border nodes redraw. The class also supplies the border render data and color tables
 * for the selector in its normal, mouse-over and pressed states. Subclasses supply the patterns,
 * AddDiagram and FinishEdit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.DfirRuntimeInterop;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Abstract base class for all stacked structures view models.
	/// </summary>
	public abstract class StackedStructureViewModel : StructureEditor, IInteractiveTransactionOwner, ISearchablePresentation, IStackedStructureViewModel
	{
		protected StackedStructureViewModel(StackedStructure model) : base(model)
		{
		}

		/// <summary>
		/// Gets the StackedStructure represented in this view.
		/// </summary>
		public StackedStructure Model
		{
			get { return (StackedStructure)base.Model; }
		}

		/// <summary>
		/// When true, indicates that the "Delete selected frame" command should be enabled.
		/// Usually, stacked structures that contain only a single diagram should return 
		/// 'false' for this property.
		/// </summary>
		public bool CanDeleteFrame
		{
			// Count() enumerates the nested diagrams. The result is true only with two or more
			// diagrams, so deleting a frame can never leave the structure with none.
			get { return Model.NestedDiagrams.Count() > 1; }
		}

		/// <summary>
		///  Delete Selected Case
		/// </summary>
		public void DeleteSelectedCase()
		{
			// This needs SelectedDiagram to resolve to a view model. Its model is cast to
			// StackedStructureDiagram before deletion.
			DeleteDiagram((StackedStructureDiagram)SelectedDiagram.Model);
		}

		/// <summary>
		/// Deletes the given diagram.
		/// </summary>
		/// <param name="diagram"> The diagram to delete. </param>
		public virtual void DeleteDiagram(StackedStructureDiagram diagram)
		{
            // The removal and its commit share one named transaction. The method is virtual, so
            // subclasses can add steps around the removal.
            using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Delete Case Diagram", TransactionPurpose.Other))
			{
				Model.RemoveNestedDiagram(diagram);
				transaction.Commit();
			}
		}

		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// Adjusts the nine-grid data returned by the base ForegroundImageData to stretch
				// over the whole structure, using a slicing thickness of 10.
				NineGridData borderRenderData = base.ForegroundImageData;
				borderRenderData.Slicing = new SMThickness(10.0f);
                ((RenderData)borderRenderData).Opacity = this.BorderOpacity;
                ((RenderData)borderRenderData).HorizontalAlignment = HorizontalAlignment.Stretch;
                ((RenderData)borderRenderData).VerticalAlignment = VerticalAlignment.Stretch;
				borderRenderData.SlicingStretchMode = SlicingStretchMode.StretchFillShrinkToFit;
				// The border is the only item yielded.
				yield return borderRenderData;
			}
		} // End of RenderData.

		public override string ViewTemplate
		{
			get { return string.Empty; }
		}

		public override ViewElementParentViewModel NestedDiagram
		{
			// The presented nested diagram is always the selected frame's view model, or null if
			// none matches.
			get { return SelectedDiagram; }
		}

        public bool HasEmptyDiagrams
        {
            get
            {
                // With zero or one diagram this is false even when that diagram is empty. With
                // three diagrams of which one has no connectables, it is true.
                if (Model.NestedDiagrams.Count() <= 1)
                    return false;

                return Model.NestedDiagrams.Any(d => !(d).Connectables.Any());
            }
        }

        #region IStackedStructureViewModel Members

        public abstract string Pattern
        {
            get;
            set;
        }

        public abstract IEnumerable<string> Patterns { get; }
        
        public ViewElementParentViewModel SelectedDiagram
        {
            get
            {
                // Matches view models to the model's selection by element reference and returns
                // null when none match.
                return this.NestedDiagrams.FirstOrDefault(diagram => diagram.Element == this.Model.SelectedDiagram);
            }
            set
            {
                // A null value is ignored, so the selection cannot be cleared through this setter.
                if (value != null)
                {
                    this.SelectDiagram(value.Model as NestedDiagram);
                }
            }
        }

        /// <summary>
        /// The interface sees the same NestedDiagrams collection.
        /// </summary>
        IEnumerable<ViewElementParentViewModel> IStackedStructureViewModel.Diagrams
        {
            get
            {
                return this.NestedDiagrams;
            }
        }

        #endregion

        /// <summary>
        /// Reads and writes the model's UserSelectorRect directly, with no transaction or
        /// notification here.
        /// </summary>
        public SMRect UserSelectorRect
        {
            get { return Model.UserSelectorRect; }
            set { Model.UserSelectorRect = value; }
        }

        #region Selector UI stuff
        /// <summary>
        /// A single static SizeToCells width is shared by all instances.
        /// </summary>
        private static readonly DataGridLength _sizeToCellsColumnWidth = new DataGridLength(1.0, DataGridLengthUnitType.SizeToCells);

        public virtual TextAlignment CaseLabelAlignment
        {
            get
            {
                return TextAlignment.Center;
            }
        }

        public virtual DataGridLength CaseIsDefaultColumnWidth
        {
            get
            {
                return _sizeToCellsColumnWidth;
            }
        }

        private double _caseSelectorOpacity = 1;
        public double CaseSelectorOpacity
        {
            // The effective opacity never exceeds the view model's own Opacity. A field value of 1
            // with Opacity 0.4 gives 0.4.
            get { return Math.Min(_caseSelectorOpacity, Opacity); }
            set
            {
                // An unchanged value raises no notification.
                if (_caseSelectorOpacity != value)
                {
                    _caseSelectorOpacity = value;
                    NotifyPropertyChanged("CaseSelectorOpacity");
                }
            }
        }

        public virtual Brush SelectorTypeBrush
        {
            get { return (Brush)PlatformBrushes.Highlight; }
        }

        /// <summary>
        /// A new resolver is built on each read. It uses the keys Border, BackgroundOuter,
        /// BackgroundInner and Arrow with fixed colors.
        /// </summary>
        public IColorResolver DefaultSelectorColorTable
        {
            get
            {
                var defaultSelector = new SimpleColorResolver();
                defaultSelector.AddBrush("Border", PlatformBrush.FromArgb(255, 192, 196, 199));
                defaultSelector.AddBrush("BackgroundOuter", PlatformBrushes.White);
                defaultSelector.AddBrush("BackgroundInner", PlatformBrush.FromArgb(255, 229, 229, 229));
                defaultSelector.AddBrush("Arrow", PlatformBrush.FromArgb(255, 102, 102, 102));
                return defaultSelector;
            }
        }

        /// <summary>
        /// Only the arrow takes SelectorTypeBrush here, so a subclass overriding that brush changes
        /// the mouse-over arrow color.
        /// </summary>
        public IColorResolver MouseOverSelectorColorTable
        {
            get
            {
                var overSelector = new SimpleColorResolver();
                overSelector.AddBrush("Border", PlatformBrush.FromArgb(255, 192, 196, 199));
                overSelector.AddBrush("BackgroundOuter", PlatformBrushes.White);
                overSelector.AddBrush("BackgroundInner", PlatformBrushes.White);
                overSelector.AddBrush("Arrow", (PlatformBrush)SelectorTypeBrush);
                return overSelector;
            }
        }

        /// <summary>
        /// In the pressed state, border and both backgrounds use SelectorTypeBrush and the arrow
        /// turns white.
        /// </summary>
        public IColorResolver MouseDownSelectorColorTable
        {
            get
            {
                var selector = new SimpleColorResolver();
                selector.AddBrush("Border", (PlatformBrush)SelectorTypeBrush);
                selector.AddBrush("BackgroundOuter", (PlatformBrush)SelectorTypeBrush);
                selector.AddBrush("BackgroundInner", (PlatformBrush)SelectorTypeBrush);
                selector.AddBrush("Arrow", PlatformBrushes.White);
                return selector;
            }
        }
        #endregion

        public void SelectDiagram(NestedDiagram diagram)
        {
            // Pending operations in the edit control are completed before the frame switches,
            // while the old frame is still selected.
            if (EditControl != null && EditControl.EditControl != null)
            {
                EditControl.EditControl.CompletePendingOperations(false);
            }
            // The selection change runs as a NonUser transaction.
            TransactionManager.Transact("Select diagram", TransactionPurpose.NonUser, true, false,() =>
            {
                Model.SelectedDiagram = diagram;
            });
        }

        public void ViewNextDiagram()
        {
            // Which diagram counts as next, including at the last frame, is decided by the model's
            // NextDiagram.
            SelectDiagram(this.Model.NextDiagram);
        }

        public void ViewPreviousDiagram()
        {
            SelectDiagram(this.Model.PreviousDiagram);
        }

        #region IInteractiveTransactionOwner Members

        /// <summary>
        /// Nothing is done here on completion or cancel.
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {
        }

        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // A text tool's transaction transfers only if it occurred inside the structure; every
            // other owner's transaction always transfers.
            if (newTransaction is TextToolViewModel)
            {
                return TransactionTransferPolicy.TransferOnlyIfOccurredInsideStructure;
            }
            return TransactionTransferPolicy.TransferAlways;
        }

        #endregion

        public virtual bool EditsModelElement(Element modelElement)
        {
            // This edits every element that the structure's model is an ancestor of.
            return Model.IsAncestorOf(modelElement);
        }

        #region UI

        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // Takes the first VIFindOptions service, or null if there is none.
            var viOptions = options.QueryService<VIFindOptions>().FirstOrDefault();
            // The frame switches when Show is requested, when no VI options exist, or when
            // SwitchToFrame is set.
            if (options.Show || viOptions == null || viOptions.SwitchToFrame)
            {
                NestedDiagram nestedDiagram = null;
                // Walks upward from the element. Each step overwrites nestedDiagram, so at the
                // break it holds the ancestor just below Model, or null if that ancestor is not a
                // NestedDiagram. For example, the chain element, D, S2, F, Model ends with F.
                foreach (var ancestor in modelElement.GetSelfAndAncestors())
                {
                    if (ancestor == Model)
                        break;
                    nestedDiagram = ancestor as NestedDiagram;
                }
                // Without a matching frame the selection is left as it is.
                if (nestedDiagram != null)
                {
                    SelectDiagram(nestedDiagram);
                }
            }
        }
        #endregion

        #region Model Hooks

        protected override void AddElement(Element element)
        {
            base.AddElement(element);

            // Observers are added for the nested diagrams that exist at the time the element is
            // added.
            WatchDiagrams((StackedStructure)element);
        }

        protected override void RemoveElement(Element element)
        {
            base.RemoveElement(element);

            // Mirrors WatchDiagrams for the diagrams present at removal.
            StopWatchingDiagrams((StackedStructure)element);
        }

        private void WatchDiagrams(StackedStructure model)
        {
            foreach (var diagram in model.NestedDiagrams)
            {
                NotificationManager.AddObserver(diagram, this);
            }
        }

        private void StopWatchingDiagrams(StackedStructure model)
        {
            foreach (var diagram in model.NestedDiagrams)
            {
                NotificationManager.RemoveObserver(diagram, this);
            }
        }

        #endregion

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Notifications from elements that are not Registered are ignored after the base
            // handling.
            if (modelElement.State != ElementState.Registered)
                return;

            if (propertyName == "SelectedDiagram")
            {
                // SelectedDiagram is raised again, so bindings re-read the view model matching the
                // new frame.
                NotifyPropertyChanged("SelectedDiagram");

	            foreach (var node in Model.BorderNodes)
	            {
                    // Border nodes are redrawn only through view models the edit control can find.
                    // Nodes with no BorderNodeViewModel are skipped.
                    if(EditControl != null)
                    {
                        var borderNode = EditControl.TryGetViewModelForModel(node) as BorderNodeViewModel;
                        if (borderNode != null) borderNode.InvalidateRender();
                    }
	            }
            }
        }

        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // RenderData reads BorderOpacity, so a change to it must redraw the structure.
            if (name == "BorderOpacity")
                this.InvalidateRender();
        }

        #region IStackedStructureViewModel Members

        public abstract void AddDiagram();

        public abstract bool FinishEdit();

        #endregion
    }
}
