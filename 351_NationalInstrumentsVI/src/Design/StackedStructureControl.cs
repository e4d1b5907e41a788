using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Base class of Stacked Structure controls
	/// </summary>
	public abstract partial class StackedStructureControl
        : DiagramControl,
          ITextEditable,
          IChainedService,
          IWeightedService
    {
        #region Constructor/Destructor/Initializer

        protected internal StackedStructureControl()
        {
            // Size, Loaded and Unloaded handlers are attached here, before any template exists.
            // The template parts are wired later in OnApplyTemplate.
            PlatformInitialize();
        }

		#endregion

	    private double _desiredSelectorWidth;
	    private ITransactionManager _hookedTransactionManager;
	    private TextBlock _caseText;
	    private ButtonBase _previous;
	    private ButtonBase _next;
	    private Grid _userSelector;
	    private Grid _selectorGrid;

	    #region View Model

		/// <summary>
		/// Structured text editor view model.
		/// </summary>
		public StackedStructureViewModel ViewModel
		{
			get
			{
				return (StackedStructureViewModel)base.ViewModel;
			}
		}

		#endregion

        #region Overrides

	    public override void OnApplyTemplate()
	    {
	        base.OnApplyTemplate();
	        PlatformOnApplyTemplate();
	    }

	    /// <summary>
		/// When a property in the view model changes, update the patterns because
        /// this corresponds to some new grounds for pattern determination.
		/// </summary>
        protected override void OnViewModelPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);

            // Only a change of selected frame or of the frame list alters the label or the longest
            // pattern.
            if (e.PropertyName == "SelectedDiagram" || e.PropertyName == "Diagrams")
            {
                this.UpdatePattern();
                this.UpdateSelectorWidth();
            }
        }

        protected virtual void UpdateSelectorWidth()
        {
            // This requires the template to have been applied, because _userSelector is used
            // without a null check.
            var desiredWidthValue = CalculateSelectorWidth();

            // Some widths may be changed automatically by WPF's layout, and in these cases we would not
            // like to change them. So we cache the last set width so that when that comes back around
            // we set it again.
            if (Math.Abs(_desiredSelectorWidth - desiredWidthValue) > 1)
            {
                _userSelector.Width = desiredWidthValue;
                _desiredSelectorWidth = desiredWidthValue;
            }
        }

        protected virtual void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            PlatformOnUnloaded(sender, e);
            // Assigning null detaches the handler from whichever manager was hooked. That may
            // differ from Model.TransactionManager if the structure was reparented.
            HookedTransactionManager = null;
            
            if (Model.TransactionManager != null)
            {
                Model.TransactionManager.TransactionEnded -= this.TransactionManager_TransactionEnded;
            }
        }

        protected virtual void HandleLoaded(object sender, RoutedEventArgs e)
        {
            PlatformOnLoaded(sender, e);

            // Hook up the post processing transaction if it is possible to. Then, we need to keep
            // this around because we need to unhook the transaction that we actually hooked up
            // in case the structure reparents, then the callback for the transaction will be wrong.
            if (Model.TransactionManager != null)
            {
                // Without a transaction manager, the pattern and width are not refreshed on load.
                // A later change to SelectedDiagram or Diagrams still refreshes them.
                this.UpdatePattern();
                this.UpdateSelectorWidth();
                HookedTransactionManager = Model.TransactionManager;
            }
        }

		#endregion

        /// <summary>
        /// Gets or sets a value indicating whether the structure is in text edit.
        /// </summary>
        protected bool InTextEdit
        {
            get;
            set;
        }
        
        /// <summary>
        /// Structured text editor interface.
        /// </summary>
        public StackedStructure Model
        {
            get
            {
                return (StackedStructure)base.ViewModel?.Element;
            }
        }

        /// <summary>
        /// When editing the selector text, and the undo or redo occurs, we end the edit.
        /// </summary>
        private void TransactionManager_TransactionEnded(object sender, TransactionEventArgs e)
        {
            // Any ended transaction closes an open label edit, not only an undo or redo.
            if (this.InTextEdit && Model.TransactionManager != null)
            {
                this.InTextEdit = false;
                this.UpdatePattern();
            }
        }

        /// <summary>
        /// Property for the transaction use the post layout macro
        /// </summary>
        private ITransactionManager HookedTransactionManager
        {
            get
            {
                return _hookedTransactionManager;
            }
            set
            {
                // The old manager is always detached before the new one is attached, so swapping
                // managers never leaves two subscriptions. Assigning the same manager again
                // detaches it and then reattaches it once.
                if (_hookedTransactionManager != null)
                {
                    _hookedTransactionManager.TransactionEnded -= this.TransactionManager_TransactionEnded;
                }

                _hookedTransactionManager = value;

                if (_hookedTransactionManager != null)
                {
                    _hookedTransactionManager.TransactionEnded += this.TransactionManager_TransactionEnded;
                }
            }
        }


        /// <summary>
		/// Update the pattern for this control.
		/// </summary>
		protected abstract void UpdatePattern();

        /// <summary>
		/// The selector text element.
		/// </summary>
		public TextBlock SelectorText
		{
			get
			{
                return _caseText;
			}
            protected set
            {
                _caseText = value;
            }
		}

		/// <summary>
		/// The user selector part.
		/// </summary>
		protected Grid UserSelector
		{
			get
			{
				return _userSelector;
			}
		}

		internal System.Windows.Controls.ComboBox ComboBox { get; set; }


		/// <summary>
		/// Indicates whether some element in structure is invalid
		/// </summary>
		public static bool GetIsInvalid(DependencyObject obj)
		{
			return (bool)obj.GetValue(StackedStructureControl.IsInvalidProperty);
		}

		/// <summary>
		/// Sets a flag that indicates some element in the structure is invalid.
		/// </summary>
		public static void SetIsInvalid(DependencyObject obj, bool value)
		{
			obj.SetValue(StackedStructureControl.IsInvalidProperty, value);
		}

		#region INIWeightApplicationHandler Members

        /// <summary>
        /// When asked to be edited, if we edit it we usually do - so if this is coming from a context
        /// menu, we edit the text element
        /// </summary>
        public PlatformVisual EditText(Core.PlatformVisual source, TextEditorNavigation navigate)
		{
		    if (EnableCaseEditing)
		    {
		        // Only a double-click or the Enter key starts an edit. Any other navigation, or
		        // disabled editing, returns NullVisual and no editor opens.
		        if (navigate == TextEditorNavigation.DoubleClick || navigate == TextEditorNavigation.Enter)
		        {
		            StartEdit();
		            return SelectorText;
		        }
		    }

		    return PlatformVisual.NullVisual;
		}

		/// <summary>
		/// Edits this text element
		/// </summary>
		public PlatformVisual EditText(Core.PlatformVisual source)
		{
			// Unlike the overload that takes navigation, this one starts an edit whatever
			// EnableCaseEditing returns.
			StartEdit();
			return this.SelectorText;
		}

        /// <summary>
        /// Changes the length of the text box to match the length of the text element.
        /// </summary>
        public void CustomizeTextBox(PlatformVisual box)
		{            
            TextBox box1 = (TextBox)box.Visual;
            // The edit box is kept 50 narrower than the structure. For example, a structure 300
            // wide gives a box at most 250 wide.
            box1.MaxWidth = this.ActualWidth - 50;
        }

        /// <summary>
        /// Configures the text that will be displayed for this selector.
        /// If the editor is ended because of an escape, we do not have any changes to submit.
        /// If the editor is ended because of a loss of focus/enter, we have some changes to handle.
        /// </summary>
        /// <param name="source">The visual source from which the finish edit was called</param>
        /// <param name="result">How did the edit end?</param>
        /// <returns>True is the undo has been handled, false otherwise</returns>
        public bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
		{
			// InTextEdit is cleared first so that UpdatePattern below rebuilds the label, even
			// when the edit was cancelled.
			this.InTextEdit = false;

            bool handled = false;
		    // A cancelled edit submits nothing, and the method returns false.
		    if (result != TextEntryEditResult.Cancel)
            {
                handled = this.ViewModel.FinishEdit();
            }
            this.UpdatePattern();

		    return handled;
		}

        /// <summary>
        ///  Selector Text Element where the user can invoke editing.
        /// </summary>
        public string GetText(PlatformVisual source)
		{
			return ViewModel.Pattern;
		}

        /// <summary>
        /// Set pattern of the stacked structure.
        /// </summary>
        public void SetText(PlatformVisual source, string value)
		{
			ViewModel.Pattern = value;
		}

        public TextEntryStartPosition HighlightStartPosition
        {
            get { return TextEntryStartPosition.SelectAllText; }
        }

        #endregion

        private double CalculateSelectorWidth()
        {
            var maxTextSize = 0d;
            foreach (var pattern in ViewModel.Patterns)
            {
                // Each pattern is measured in the diagram font at size 11. The widest one sets the
                // selector width.
                FormattedText formattedText = new FormattedText(pattern, CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight, new Typeface(new FontFamily(StockDiagramGeometries.DiagramFontFamilyName).ToString()), 11, Brushes.Black,
                    null, TextOptions.GetTextFormattingMode(this));
                maxTextSize = Math.Max(formattedText.Width, maxTextSize);
            }

            // A fixed 60 is added to the widest label, and the result is capped at ActualWidth.
            // For example, a widest label of 80 gives 140, which becomes 120 in a structure 120
            // wide. With no patterns, the result is 60.
            maxTextSize += 60;
            if (maxTextSize > ActualWidth)
                maxTextSize = ActualWidth;
            return maxTextSize;
        }
	}
}
