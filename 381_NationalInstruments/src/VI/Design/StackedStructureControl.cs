using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel;
using System.Diagnostics;
using CorWindows = System.Windows;
using CorWindowsControls = System.Windows.Controls;
using CorWindowsInput = System.Windows.Input;
using CorWindowsMedia = System.Windows.Media;
namespace NationalInstruments.VI.Design
{
/// <summary>
/// Base class for stacked structures like DDO and disable structure
/// </summary>
public abstract class StackedStructureControl : DiagramControl, ITextEditable, NationalInstruments.Core.IChainedService, NationalInstruments.Core.IWeightedService
{
	/// <summary>
	/// Create an instance of StackedStructureControl.
	/// </summary>
	protected internal StackedStructureControl()
	{
		// Subscribes SizeChanged, Loaded and Unloaded once per instance; the template-dependent
		// wiring waits for OnApplyTemplate because the PART_ elements do not exist yet.
		PlatformInit();
	}

	#region Dependency Properties

	/// <summary>
	/// Dependency property that indicate the case is disabled to run
	/// </summary>
	public static readonly CorWindows.DependencyProperty IsInvalidProperty = CorWindows.DependencyProperty.RegisterAttached("IsInvalid", typeof(bool), typeof(StackedStructureControl), new CorWindows.PropertyMetadata(false));

	/// <summary>
	/// Get the value of Is Invalid Dependency Property;
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	public static bool GetIsInvalid(CorWindows.DependencyObject obj)
	{
		return ((bool)(obj.GetValue(IsInvalidProperty)));
	}

	/// <summary>
	/// Set the value of Is Invalid Dependency Property
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="value"></param>
	public static void SetIsInvalid(CorWindows.DependencyObject obj, bool value)
	{
		obj.SetValue(IsInvalidProperty, value);
	}
	#endregion
	new public StackedStructureViewModel ViewModel
	{
		get => (StackedStructureViewModel)base.ViewModel;
	}

	/// <summary>
	/// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call System.Windows.Controls.Control.ApplyTemplate().
	/// In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
	/// </summary>
	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		PlatformOnApplyTemplate();
	}

	/// <summary>
	/// Called whenever a property on view model changes. The function is derived from the base
	/// class which is called when a property changes.
	/// </summary>
	/// <param name="e">an instance of <see cref="PropertyChangedEventArgs"/> containing the
	/// name of the property that has changed.</param>
	protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
	{
		base.OnViewModelPropertyChanged(e);
		// Only a change of the visible subdiagram or of the subdiagram list can change the caption
		// text or the widest label, so other property changes skip the text measuring.
		if (e.PropertyName == "SelectedDiagram" || e.PropertyName == "Diagrams")
		{
			UpdatePattern();
			UpdateSelectorWidth();
		}
	}

	private double _desiredSelectorWidth;

	/// <summary>
	/// This function updates the width of the selector.
	/// </summary>
	protected virtual void UpdateSelectorWidth()
	{
		// The 1.0 tolerance also means a first computed width of 1.0 or less is never applied,
		// since the cached width starts at 0.
		double newDesiredSelectorWidth = CalculateSelectorWidth();
		// Want to give tolerance to the width of selector. This avoids updating the width with small changes. 
		if (Math.Abs(_desiredSelectorWidth - newDesiredSelectorWidth) > 1.0)
		{
			// Assumes the template has been applied; before OnApplyTemplate the selector grid is
			// null and this line throws.
			_userSelector.Width = newDesiredSelectorWidth;
			_desiredSelectorWidth = newDesiredSelectorWidth;
		}
	}

	/// <summary>
	/// Protected function to handle unloaded
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void HandleUnloaded(object sender, CorWindows.RoutedEventArgs e)
	{
		PlatformOnUnloaded(sender, e);
		// Setting null detaches the TransactionEnded handler from the hooked manager, so an
		// unloaded control is not kept alive by the manager's event.
		this.HookedTransactionManager = null;
		if (this.Model.TransactionManager != null)
		{
			// Second detach aimed at the model's current manager, which may differ from the hooked
			// one; removing a handler that is not attached does nothing.
			Model.TransactionManager.TransactionEnded -= new EventHandler<TransactionEventArgs>(TransactionManager_TransactionEnded);
		}
	}

	/// <summary>
	/// Protected function to handle loaded and recompute the new pattern to reset the caption when we
	/// relaod.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void HandleLoaded(object sender, CorWindows.RoutedEventArgs e)
	{
		PlatformOnLoaded(sender, e);
		if (this.Model.TransactionManager != null)
		{
			// Refreshes the caption and width on every load, because model changes made while the
			// control was unloaded were not observed.
			UpdatePattern();
			UpdateSelectorWidth();
			// Hooking replaces any earlier subscription, so repeated Loaded events leave exactly
			// one handler attached.
			HookedTransactionManager = Model.TransactionManager;
		}
	}

	/// <summary>
	/// Protected Property to get if the structure is in text editing mode.
	/// </summary>
	protected bool InTextEdit { get; set; }

	/// <summary>
	/// This property returns a pointer to the stackedStructure class.
	/// </summary>
	public NationalInstruments.VI.SourceModel.StackedStructure Model
	{
		get => (NationalInstruments.VI.SourceModel.StackedStructure)base.Model;
	}

	private void TransactionManager_TransactionEnded(object sender, TransactionEventArgs e)
	{
		// A transaction ending while a text edit is pending closes the edit, so the caption is
		// rebuilt from the model instead of staying cleared.
		if (InTextEdit && this.Model.TransactionManager != null)
		{
			InTextEdit = false;
			UpdatePattern();
		}
	}

	private ITransactionManager _hookedTransactionManager;

	/// <summary>
	/// The transaction manager whose TransactionEnded event is currently listened to.
	/// </summary>
	private ITransactionManager HookedTransactionManager
	{
		get => _hookedTransactionManager;
		set
		{
			// Always detach before attaching so that assigning the same manager twice never
			// doubles the subscription.
			if (_hookedTransactionManager != null)
			{
				_hookedTransactionManager.TransactionEnded -= new EventHandler<TransactionEventArgs>(TransactionManager_TransactionEnded);
			}
			_hookedTransactionManager = value;
			if (_hookedTransactionManager != null)
			{
				_hookedTransactionManager.TransactionEnded += new EventHandler<TransactionEventArgs>(TransactionManager_TransactionEnded);
			}
		}
	}

	/// <summary>
	/// Protected function to return the selector object
	/// </summary>
	protected CorWindowsControls.Grid UserSelector
	{
		get
		{
			return _userSelector;
		}
	}

	private CorWindowsControls.TextBlock _caseText;

	/// <summary>
	/// Protectedd property as a reference to editable text on the structure
	/// </summary>
	protected CorWindowsControls.TextBlock SelectorText
	{
		get => _caseText;
		set => _caseText = value;
	}

	private CorWindowsControls.Primitives.ButtonBase _previous;
	private CorWindowsControls.Primitives.ButtonBase _next;
	private CorWindowsControls.Grid _userSelector;
	private CorWindowsControls.Grid _selectorGrid;

	/// <summary>
	/// Function to update the pattern shown on the selector; implemented by the derived structure controls.
	/// </summary>
	protected abstract void UpdatePattern();

	/// <summary>
	/// Internal reference to the combo box of the selector.
	/// </summary>
	internal CorWindowsControls.ComboBox ComboBox { get; set; }

	/// <summary>
	/// Base Platform specific initialization called by the constructor of this class
	/// </summary>
	private void PlatformInit()
	{
		DefaultStyleKey = typeof(StackedStructureControl);

		// Keeps the structure above siblings in the same panel that have a lower ZIndex.
		CorWindows.Controls.Panel.SetZIndex(this, 10);
		this.SizeChanged += new CorWindows.SizeChangedEventHandler(this.HandleSizeChanged);
		this.Loaded += new CorWindows.RoutedEventHandler(this.HandleLoaded);
		this.Unloaded += new CorWindows.RoutedEventHandler(this.HandleUnloaded);
	}

	/// <summary>
	/// For StackedStructure ref: bug #570715
	/// </summary>
	protected override bool AllowChildHitTest
	{
		get
		{
			return true;
		}
	}

	private void PlatformOnLoaded(object sender, CorWindows.RoutedEventArgs e)
	{
	}

	private void PlatformOnUnloaded(object sender, CorWindows.RoutedEventArgs e)
	{
	}

	/// <summary>
	/// Platform specific handling of applying the style, including adding event listeners.
	/// </summary>
	private void PlatformOnApplyTemplate()
	{
		// Only apply style once
		if (_userSelector != null)
		{
			// OnApplyTemplate can run more than once; without this guard every handler below would
			// be subscribed again and fire several times.
			return;
		}
		// Width is recomputed on resize because CalculateSelectorWidth caps the selector at the
		// control's ActualWidth.
		SizeChanged += (sender, args) =>
			{
				UpdateSelectorWidth();
			};
		// This get the pointer to the user selector grid
		_userSelector = ((CorWindowsControls.Grid)GetTemplateChild("PART_UserSelector"));
		_userSelector.Cursor = CorWindowsInput.Cursors.Arrow;
		_userSelector.SizeChanged += new CorWindows.SizeChangedEventHandler(this.HandleSelectorSizeChanged);
		_userSelector.Cursor = CorWindowsInput.Cursors.Arrow;
		// Keeps the selector hit-testable while debugging tools run, so its buttons remain usable
		// then.
		NationalInstruments.MocCommon.Design.DebuggingToolViewModel.SetIsRuntimeHitTestVisible((NationalInstruments.Core.PlatformVisual)(CorWindows.DependencyObject)_userSelector, true);
		this.MouseWheel += new CorWindowsInput.MouseWheelEventHandler(this.HandleMouseWheel);
		_userSelector.MouseLeave += new CorWindowsInput.MouseEventHandler(this.OnMouseLeaveSelector);

		this.SelectorText = ((CorWindowsControls.TextBlock)(GetTemplateChild("PART_SelectorText")));
		SelectorText.MouseEnter += new CorWindowsInput.MouseEventHandler(OnMouseEnterCaseText);

		_selectorGrid = ((CorWindowsControls.Grid)(GetTemplateChild("PART_SelectorGrid")));

		// This gets the Previous and Next buttons
		_previous = ((CorWindowsControls.Primitives.ButtonBase)(GetTemplateChild("PART_Previous")));
		_previous.Click += new CorWindows.RoutedEventHandler(this.HandlePreviousDiagram);
		_next = ((CorWindowsControls.Primitives.ButtonBase)(GetTemplateChild("PART_Next")));
		_next.Click += new CorWindows.RoutedEventHandler(this.HandleNextDiagram);

		// This gets the ComboBox typically only used in disable structure
		ComboBox = ((CorWindowsControls.ComboBox)(GetTemplateChild("PART_ComboBox")));
		// The template must provide every PART_ element cast here; a missing part leaves a null
		// and the next member access throws.
		ComboBox.KeyDown += new CorWindowsInput.KeyEventHandler(this.OnKeyDownComboBox);

		// Now compute the pattern
		UpdatePattern();
	}

	private void OnMouseEnterCaseText(object sender, CorWindowsInput.MouseEventArgs e)
	{
		CorWindowsControls.TextBlock textBlock = (CorWindowsControls.TextBlock)sender;

		DesignerEditControlViewModel designer = DesignerEditControl.GetDesigner(this);
		if (!EnableCaseEditing || (designer != null && designer.EditControl.IsReadOnly))
		{
			// Without hit testing the text no longer takes clicks, so they reach the selector
			// beneath; OnMouseLeaveSelector turns it back on when editing is allowed.
			textBlock.Cursor = null;
			textBlock.IsHitTestVisible = false;
		}
		else
		{
			textBlock.IsHitTestVisible = true;
			textBlock.Cursor = CorWindowsInput.Cursors.IBeam;
		}
	}

	/// <summary>
	/// This determines whether or not case editing is enabled.
	/// </summary>
	protected virtual bool EnableCaseEditing
	{
		get
		{
			return true;
		}
	}

	private void OnMouseLeaveSelector(object sender, CorWindowsInput.MouseEventArgs e)
	{
		if (EnableCaseEditing)
		{
			SelectorText.IsHitTestVisible = true;
		}
	}

	private void OnKeyDownComboBox(object sender, CorWindowsInput.KeyEventArgs e)
	{
		// Routes the key through the control's own key handling first, then stops it bubbling
		// further while the drop-down is open so list navigation keys stay in the list.
		base.OnKeyDown(e);

		if (ComboBox.IsDropDownOpen)
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Function to handle the mouse wheel when no ControlKey pressed. Need to use + and - sign to do this recongination
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="args"></param>
	private void HandleMouseWheel(object sender, CorWindowsInput.MouseWheelEventArgs args)
	{
		// True when the wheel is over this structure itself and not over a nested element.
		bool isSelectorOverlapped = this.ViewModel.EditControl.GetCurrentHitTest(new NationalInstruments.Core.UIPosition(this, args)).OverSelectableViewModel == this.ViewModel;
		// Needs the option key plus either Shift or the pointer over this structure; the
		// non-short-circuit | evaluates both operands, though both are plain bools here.
		if (NationalInstruments.Core.KeyboardHelpers.IsOptionKeyDown() && (NationalInstruments.Core.KeyboardHelpers.IsShiftKeyDown() | isSelectorOverlapped))
		{
			// Wheel up (positive delta) goes to the previous subdiagram, wheel down to the next.
			if (args.Delta > 0)
			{
				ViewModel.ViewPreviousDiagram();
			}
			else
			{
				ViewModel.ViewNextDiagram();
			}
			// Marked handled so the same wheel step does not also scroll an enclosing view.
			args.Handled = true;
		}
	}

	/// <summary>
	/// Function to returns struture's selector visual.
	/// </summary>
	internal NationalInstruments.Core.PlatformVisual SelectorVisual
	{
		get
		{
			return _selectorGrid;
		}
	}


	/// <summary>
	/// platform code that View the previous diagram by assing event handler
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void HandlePreviousDiagram(object sender, CorWindows.RoutedEventArgs e)
	{
		ViewModel.ViewPreviousDiagram();
	}

	/// <summary>
	/// platform code that View the next diagram by assigning event handler
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void HandleNextDiagram(object sender, CorWindows.RoutedEventArgs e)
	{
		ViewModel.ViewNextDiagram();
	}

	/// <summary>
	/// Protected function to update the size of the selector bound.
	/// </summary>
	/// <param name="sender">Pointer to the selector wheel sender</param>
	/// <param name="e"></param>
	private void HandleSizeChanged(object sender, CorWindows.SizeChangedEventArgs e)
	{
		UpdateSelectorBounds();
	}

	/// <summary>
	/// Process when size of the selector changed(widen the selector wheel)
	/// </summary>
	/// <param name="sender">Pointer to the selector wheel when size changed</param>
	/// <param name="e"></param>
	private void HandleSelectorSizeChanged(object sender, CorWindows.SizeChangedEventArgs e)
	{
		UpdateSelectorBounds();
	}

	/// <summary>
	/// This function gets the selector's rect, and shows if the curor is within(mouse wheel) that rect area.
	/// </summary>
	private void UpdateSelectorBounds()
	{
		// The rect is in this control's coordinates, so the view model can test pointer positions
		// against it without its own conversion.
		CorWindows.Rect selectorRect = new CorWindows.Rect(_userSelector.TranslatePoint(new CorWindows.Point(), this), new CorWindows.Size(_userSelector.ActualWidth,
			_userSelector.ActualHeight));
		ViewModel.UserSelectorRect = (NationalInstruments.Core.SMRect)selectorRect;
	}

	/// <summary>
	/// Select the whole string of text when we double click the text on the selector wheel
	///  </summary>
	internal void FocusText()
	{
		// Auto start editing the text
		NationalInstruments.Design.TextToolViewModel tool = NationalInstruments.Design.TextToolViewModel.GetTextTool(this.ViewModel.EditControl);
		if (tool != null)
		{
			tool.EditText((NationalInstruments.Core.PlatformVisual)(CorWindows.DependencyObject)SelectorText);
		}
	}

	/// <see cref="Core.IWeightedService"/>
	public double GetWeight<T>()
	{
		// Fixed weight and never-handled answers let other services of the same kind also take
		// part.
		return 0.5;
	}

	/// <see cref="Core.IChainedService"/>
	public bool GetHandled<T>()
	{
		return false;
	}
	///<inheritdoc cref="CanEditText"/> 
	public bool CanEditText(NationalInstruments.Core.PlatformVisual source)
	{
		// Edits are accepted for the selector text or any element inside it.
		return source == (NationalInstruments.Core.PlatformVisual)SelectorText || SelectorText.IsAncestorOf((CorWindows.DependencyObject)source);
	}

	/// <summary>
	/// Set up to go into edit mode
	/// </summary>
	private void StartEdit()
	{
		// Clears the displayed runs so the text editor shows only its own content; UpdatePattern
		// rebuilds them when the edit ends.
		SelectorText.Inlines.Clear();
		InTextEdit = true;
	}
	
	/// <inheritdoc cref="EditText(NationalInstruments.Core.PlatformVisual,TextEditorNavigation)"/> 
	public NationalInstruments.Core.PlatformVisual EditText(NationalInstruments.Core.PlatformVisual source, NationalInstruments.SourceModel.TextEditorNavigation navigate)
	{
		if (EnableCaseEditing)
		{
			// Only a click-start or whole-word start begins an edit; every other navigation
			// returns NullVisual, meaning no editable visual.
			if (navigate == NationalInstruments.SourceModel.TextEditorNavigation.TextToolInitialChar || navigate == NationalInstruments.SourceModel.TextEditorNavigation.TextToolWholeWord)
			{
				// If the user clicked somewhere, or bring the textTool by spacebar, start pending
				this.StartEdit();
				return (NationalInstruments.Core.PlatformVisual)SelectorText;
			}
		}
		return NationalInstruments.Core.PlatformVisual.NullVisual;
	}

	/// <inheritdoc cref="EditText(NationalInstruments.Core.PlatformVisual)"/> 
	public NationalInstruments.Core.PlatformVisual EditText(NationalInstruments.Core.PlatformVisual source)
	{
		StartEdit();
		return (NationalInstruments.Core.PlatformVisual)SelectorText;
	}

	/// <inheritdoc cref="CustomizeTextBox(NationalInstruments.Core.PlatformVisual)"/> 
	public void CustomizeTextBox(NationalInstruments.Core.PlatformVisual box)
	{
		((CorWindowsControls.TextBox)box.Visual).MaxWidth = this.ActualWidth - 50.0;
	}

	/// <inheritdoc cref="FinishEdit(NationalInstruments.Core.PlatformVisual,TextEntryEditResult)"/> 
	public bool FinishEdit(NationalInstruments.Core.PlatformVisual source, NationalInstruments.SourceModel.TextEntryEditResult result)
	{
		// Cleared before UpdatePattern, otherwise UpdatePattern would treat the edit as still in
		// progress and skip the rebuild.
		InTextEdit = false;
		bool commitTextEdit = false;
		if (result != NationalInstruments.SourceModel.TextEntryEditResult.Canceled)
		{
			// A canceled edit never commits; other results let the view model decide whether
			// anything changes.
			commitTextEdit = this.ViewModel.FinishEdit();
		}
		UpdatePattern();
		return commitTextEdit;
	}

	/// <inheritdoc cref="GetText(NationalInstruments.Core.PlatformVisual)"/> 
	public string GetText(NationalInstruments.Core.PlatformVisual source)
	{
		return ViewModel.Pattern;
	}

	/// <inheritdoc cref="SetText(NationalInstruments.Core.PlatformVisual,string)"/> 
	public void SetText(NationalInstruments.Core.PlatformVisual source, string value)
	{
		ViewModel.Pattern = value;
	}

	/// <inheritdoc cref="HighlightStartPosition" /> 
	public NationalInstruments.Design.TextEntryStartPosition HighlightStartPosition
	{
		get
		{
			return NationalInstruments.Design.TextEntryStartPosition.CaretAtStart;
		}
	}
	

	/// <summary>
	/// This function Computes the width of the text because we want the selector width to be strecthable
	/// </summary>
	/// <returns></returns>
	private double CalculateSelectorWidth()
	{
		double resultWidth = 0.0;
		// The selector is sized to the widest label among all subdiagrams, so switching
		// subdiagrams does not resize it.
		foreach (string pattern in ViewModel.Patterns)
		{
			CorWindowsMedia.FormattedText tempFormattedText = new CorWindowsMedia.FormattedText(pattern,
				System.Globalization.CultureInfo.CurrentUICulture,
				CorWindows.FlowDirection.LeftToRight,
				new CorWindowsMedia.Typeface(new CorWindowsMedia.FontFamily(NationalInstruments.Resources.LocalizedResources.DiagramFontFamily).ToString()),
				11.0,
				CorWindowsMedia.Brushes.Black,
				null,
				CorWindowsMedia.TextOptions.GetTextFormattingMode(this));
			resultWidth = Math.Max(tempFormattedText.Width, resultWidth);
		}
		// Adds 60 units for the buttons and padding; a widest label of 40 gives 100, and if there
		// are no patterns the width is just 60.
		resultWidth += 60.0;

		// Never wider than the structure itself; before layout ActualWidth is 0, which caps the
		// result at 0.
		if (resultWidth > ActualWidth)
		{
			resultWidth = ActualWidth;
		}
		return resultWidth;

	}

	/// <see cref="Core.IService.IsSelectable(Core.PlatformVisual)"/>
	public virtual bool IsSelectable(NationalInstruments.Core.PlatformVisual source)
	{
		// Clicks inside the selector do not select the structure, so the buttons and text can be
		// used without changing the selection.
		return source == NationalInstruments.Core.PlatformVisual.NullVisual ||
			!source.IsDescendantOf(this._userSelector);
	}

}//end of the class
}
