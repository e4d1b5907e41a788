using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{	
	/// <summary>
	/// ViewModel class for NationalInstruments.VI.SourceModel.StackedStructure.
	/// </summary>
	public abstract class StackedStructureViewModel : StructureEditor, IInteractiveTransactionOwner, ISearchablePresentation, IStackedStructureViewModel
    {
        #region Member Variables

        private static readonly DataGridLength _sizeToCellsColumnWidth = new DataGridLength(1, DataGridLengthUnitType.SizeToCells);
        private double _caseSelectorOpacity = 1;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Constructs a view model for a StackedStructure using the specified model
        /// </summary>
        protected StackedStructureViewModel(StackedStructure model)
            : base(model)
        {

        }

		#endregion Constructors

		#region StructureEditor Implementation

		/// <inheritdoc />
		public new StackedStructure Model
        {
            get { return (StackedStructure)base.Model; }
        }

        /// <summary>
        /// Gets if the frame can be deleted
        /// </summary>
        public bool CanDeleteFrame
        {
            // At least one frame must remain, so with one frame or none deletion is refused.
            get { return Model.NestedDiagrams.Count() > 1; }
        }

        /// <inheritdoc />
        public abstract string Pattern { get; set; }

        /// <inheritdoc />
        public abstract IEnumerable<string> Patterns { get; }

        /// <summary>
        /// Deletes the selected case.
        /// </summary>
        public void DeleteSelectedCase()
        {
            // SelectedDiagram is null when no view model matches the model's selected frame, and
            // this line then throws.
            DeleteDiagram((StackedStructureDiagram)SelectedDiagram.Model);
        }

        /// <inheritdoc />
        public virtual void DeleteDiagram(StackedStructureDiagram diagram)
        {
            //NOTE If it becomes necessary to change the mechanism of case deletion this overrideable method should replace DeleteSelectedCase!!
            using (IActiveTransaction transaction = this.TransactionManager.BeginTransaction("Delete Case Diagram"))
            {
                // The removal runs inside one transaction, so it is undone as a single step. If
                // the method exits before Commit, the transaction is disposed uncommitted.
                Model.RemoveNestedDiagram(diagram);
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public abstract void AddDiagram();

        /// <inheritdoc />
        public abstract bool FinishEdit();

        /// <summary>
        /// Overrides the default render data for the structure border.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Changes are made directly to the object returned by ForegroundImageData before
                // it is yielded.
                NineGridData specialBorder = ForegroundImageData;
                // A 10-unit slice on each edge keeps the corners fixed while only the borders
                // stretch to the size of the structure.
                specialBorder.Slicing = new SMThickness(10);
                specialBorder.Opacity = BorderOpacity;
                specialBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                specialBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                specialBorder.SlicingStretchMode = SlicingStretchMode.None;
                yield return specialBorder;
            }
        }

        public override string ViewTemplate
        {
            get { return string.Empty; }
        }

        /// <inheritdoc/>
        public override ViewElementParentViewModel NestedDiagram
        {
            // The nested diagram exposed to the base class is always the frame that is shown, so
            // it changes whenever the selection does.
            get { return SelectedDiagram; }
        }

        /// <summary>
        /// Determines if the StackedStructure has associated diagrams that do not contain connectables
        /// </summary>
        public bool HasEmptyDiagrams
        {
            get
            {
                // A single frame is never reported as empty, even when it holds no connectables,
                // since it cannot be deleted.
                if (Model.NestedDiagrams.Count() > 1)
                {
                    return Model.NestedDiagrams.Any(d => !d.Connectables.Any());
                }
                return false;
            }
        }

        /// <inheritdoc />
        public ViewElementParentViewModel SelectedDiagram
        {
            get
            {
                // Null when no frame view model wraps the frame the model has selected.
                return NestedDiagrams.FirstOrDefault(diagram => diagram.Element == Model.SelectedDiagram);
            }
            set
            {
                // A null value is ignored, so the selection always stays on some frame.
                if (value != null)
                {
                    // The cast gives null when the model is not a NestedDiagram, and SelectDiagram
                    // is then called with null.
                    SelectDiagram(value.Model as NestedDiagram);
                }
            }
        }
        #endregion StructureEditor Implementation

        #region IStackedStructureViewModel Implementation

        IEnumerable<ViewElementParentViewModel> IStackedStructureViewModel.Diagrams
        {
            get { return NestedDiagrams; }
        }

        /// <inheritdoc />
        public SMRect UserSelectorRect
        {
            get
            {
                return Model.UserSelectorRect;
            }
            set
            {
                Model.UserSelectorRect = value;
            }
        }

        /// <inheritdoc />
        public virtual TextAlignment CaseLabelAlignment
        {
            get { return TextAlignment.Left; }
        }

        /// <remarks>
        /// Use the largest column width initially, so that it takes care of the sizing and
        /// then users can customize the sizes for each column
        /// </remarks>
        public virtual DataGridLength CaseIsDefaultColumnWidth
        {
            // One static SizeToCells width is shared by every instance and never changes.
            get { return _sizeToCellsColumnWidth; }
        }

        public double CaseSelectorOpacity
        {
            // The selector is never more opaque than the structure. For example, a stored 1 with
            // structure Opacity 0.4 gives 0.4.
            get { return Math.Min(_caseSelectorOpacity, Opacity); }
            set
            {
                // Only a real change raises the notification, so setting the same value again does
                // not redraw.
                if (_caseSelectorOpacity != value)
                {
                    _caseSelectorOpacity = value;
                    NotifyPropertyChanged("CaseSelectorOpacity");
                }
            }
        }
        public virtual Brush SelectorTypeBrush
        {
            get {return PlatformBrushes.Highlight; }
        }

        #endregion IStackedStructureViewModel Implementation

        #region IInteractiveTransactionOwner Implementation
        /// <summary>
        /// Sets the specified diagram as the selected diagram for the container
        /// This is a user initiated action which will be undoable
        /// </summary>
        public void SelectDiagram(NestedDiagram diagram)
        {
            // Pending edits in the edit control are completed before the frame changes, so an
            // unfinished edit is applied to the frame it started in rather than to the newly shown
            // one.
            if (EditControl != null && EditControl.EditControl != null)
            {
                EditControl.EditControl.CompletePendingOperations(false);
            }
            // Use Transact instead of TransactNoReturn to make sure the property change handler is processed synchronously.
            TransactionManager.Transact(
                "Select diagram",
                TransactionPurpose.AddRemoveCase,
                () => Model.SelectedDiagram = diagram);
        }

        /// <summary>
        /// Sets the next diagram as the selected diagram using Model commands/transactions
        /// </summary>
        public void ViewNextDiagram()
        {
            SelectDiagram(Model.NextDiagram);
        }

        /// <summary>
        /// Sets the previous diagram as the selected diagram using Model commands/transactions
        /// </summary>
        public void ViewPreviousDiagram()
        {
            SelectDiagram(Model.PreviousDiagram);
        }

        /// <inheritdoc/>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <inheritdoc/>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            //Any text tool operation should be concatenated with structure selection.
            //To attempt to guarantee that behavior whenever a text tool transaction starts
            //with the same transaction manager to force transaction into structure.
            if (newTransaction is TextToolViewModel)
            {
                // The text tool's edit joins the current selection transaction, so both are undone
                // together.
                return TransactionTransferPolicy.ImmediatelyTransfer;
            }

            // Any other new transaction commits this one first instead of queueing behind it.
            return TransactionTransferPolicy.Never;
        }

        #endregion IInteractiveTransactionOwner Implementation

        #region ISearchablePresentation

        /// <inheritdoc/>
        public virtual bool EditsModelElement(Element modelElement)
        {
            return Model.IsAncestorOf(modelElement);
        }

        /// <inheritdoc/>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var vIFindOptions = options.QueryService<VIFindOptions>().FirstOrDefault();

            // A null VIFindOptions counts as permission to switch, so the frame changes unless the
            // caller supplies options with both Show and SwitchToFrame false.
            if (options.Show || vIFindOptions == null || vIFindOptions.SwitchToFrame)
            {
                NestedDiagram foundNestedDiagram = null;
                // The walk runs from the element outward and overwrites foundNestedDiagram at each
                // step, so when it reaches Model the variable holds the ancestor just inside the
                // structure, which is one of its own frames. Frames of structures nested deeper
                // are overwritten on the way out.
                foreach (Element ancestor in modelElement.GetSelfAndAncestors())
                {
                    if (ancestor == Model)
                    {
                        break; // We have gone outside the stacked sequence, if a nested diagram was the parent it would have been returned.
                    }
                    foundNestedDiagram = ancestor as NestedDiagram;
                }

                // Stays null when the element is Model itself, or when Model is not among its
                // ancestors and the last ancestor reached is not a NestedDiagram.
                if (foundNestedDiagram != null)
                {
                    SelectDiagram(foundNestedDiagram);
                }
            }
        }

        #endregion ISearchablePresentation

        #region SourceModel/ViewModel Implementation

        /// <inheritdoc />
        protected override void AddElement(Element element)
        {
            // Frames of the structure are watched once it is added and stop being watched once it
            // is removed, which keeps frame notifications reaching ModelPropertyChanged only while
            // the structure is present.
            base.AddElement(element);
            // Frames added to the model after this call are not registered by this method.
            WatchDiagrams((StackedStructure)element);
        }

        /// <inheritdoc />
        protected override void RemoveElement(Element element)
        {
            base.RemoveElement(element);
            StopWatchingDiagrams((StackedStructure)element);
        }

        private void WatchDiagrams(StackedStructure model)
        {
            foreach (var element in model.NestedDiagrams)
            {
                this.NotificationManager.AddObserver(element, this);
            }
        }

        private void StopWatchingDiagrams(StackedStructure model)
        {
            foreach (var element in model.NestedDiagrams)
            {
                this.NotificationManager.RemoveObserver(element, this);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            //Don't do anything if we are reacting to changes to this models diagrams.
            if (modelElement.State != ElementState.Active)
                return;

            // Each border node of the structure draws part of the frame selector, so every one
            // whose view model exists is redrawn when the shown frame changes.
            if (propertyName == "SelectedDiagram")
            {
                this.NotifyPropertyChanged("SelectedDiagram");
                foreach (BorderNode border in Model.BorderNodes)
                {
                    // Without an edit control no border node view models can be looked up, and the
                    // loop does nothing.
                    if (EditControl != null)
                    {
                        BorderNodeViewModel borderNodeViewModel =
                            EditControl.TryGetViewModelForModel(border) as BorderNodeViewModel;
                        if (borderNodeViewModel != null)
                        {
                            //Invalidate the selector contents
                            borderNodeViewModel.InvalidateRender();
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // The border takes BorderOpacity while it is drawn, so a new value only shows after a
            // redraw.
            if (name == "BorderOpacity")
            {
                //Ensure color changes.
                InvalidateRender();
            }
        }

        #endregion SourceModel/ViewModel Implementation

        #region Color Tables

        /// <summary>
        /// Gets an IColorResolver that should be used when rendering the diagram selector in its default state.
        /// </summary>
        public virtual IColorResolver DefaultSelectorColorTable
        {
            get
            {
                // A fresh table is built on every read, so changes made to one returned table do
                // not carry over to the next read.
                SimpleColorResolver table = new SimpleColorResolver();
                table.AddBrush("Border", PlatformBrush.FromArgb(255, (byte)0xc0, (byte)0xc4, (byte)0xc7));
                table.AddBrush("BackgroundOuter", PlatformBrushes.White);
                table.AddBrush("BackgroundInner", PlatformBrush.FromArgb(255, (byte)0xe5, (byte)0xe5, (byte)0xe5));
                table.AddBrush("Arrow", PlatformBrush.FromArgb(255, (byte)0x66, (byte)0x66, (byte)0x66));
                return table;
            }
        }

        /// <summary>
        /// Gets an IColorResolver that should be used when rendering the diagram selector in its mouse over state.
        /// </summary>
        public virtual IColorResolver MouseOverSelectorColorTable
        {
            get
            {
                SimpleColorResolver table = new SimpleColorResolver();
                table.AddBrush("Border", PlatformBrush.FromArgb(255, (byte)0xc0, (byte)0xc4, (byte)0xc7));
                table.AddBrush("BackgroundOuter", PlatformBrushes.White);
                table.AddBrush("BackgroundInner", PlatformBrushes.White);
                // The arrow follows SelectorTypeBrush, so a subclass that overrides that brush
                // also changes the hover arrow.
                table.AddBrush("Arrow", SelectorTypeBrush);
                return table;
            }
        }

        /// <summary>
        /// Gets an IColorResolver that should be used when rendering the diagram selector while the mouse is down.
        /// </summary>
        public IColorResolver MouseDownSelectorColorTable
        {
            get
            {
                // While the mouse is down the border and both backgrounds take the selector brush,
                // and a white arrow keeps it visible against them.
                SimpleColorResolver table = new SimpleColorResolver();
                table.AddBrush("Border", SelectorTypeBrush);
                table.AddBrush("BackgroundOuter", SelectorTypeBrush);
                table.AddBrush("BackgroundInner",SelectorTypeBrush);
                table.AddBrush("Arrow", PlatformBrushes.White);
                return table;
            }
        }

        /// <summary>
        /// Gets the brush to use for the combo box to select a structure case
        /// </summary>
        public virtual System.Windows.Media.Brush ComboBoxOuterBorderBrush
        {
            get
            {
                // The same colour as the selector border in the default and hover tables, so the
                // combo box outline matches the selector.
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0xc0, 0xc4, 0xc7));
            }
        }
        /// <summary>
        /// Gets the brush to use for the combo box to select a structure case
        /// </summary>
        public virtual System.Windows.Media.Brush ComboBoxInnerBorderBrush
        {
            get
            {
                // Null when the resource is missing or is not a Brush.
                return Application.Current.Resources["NITrueWhiteBrush"] as System.Windows.Media.Brush;
            }
        }

        /// <summary>
        /// Gets the brush to use for the combo box to select a structure case
        /// </summary>
        public virtual System.Windows.Media.Brush ComboBoxBackgroundBrush
        {
            get
            {
                // Null when the resource is missing or is not a Brush.
                return Application.Current.Resources["GrayNodeInnerBorderBrush"] as System.Windows.Media.Brush;
            }
        }
        #endregion Color Tables
    }
}
