/*
 * Connects the template parts of a stacked structure to its view model and to text editing. The
 * template is hooked once: the selector grid, caption text, previous and next buttons and combo
 * box. After that, button clicks and Option+Shift wheel turns page through diagrams via the view
 * model. Size changes of the control or the selector push the selector's rectangle into the view
 * model. Clicks edit the caption only inside it; they select the structure unless they land on the
 * selector of an unselected structure.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;



namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Represents the UI of a stacked structure including event structures.
	/// </summary>
	public abstract partial class StackedStructureControl
	{
        /// <summary>
        /// Gets a value indicating whether this instance can hit test its children.
        /// </summary>
        protected override bool AllowChildHitTest
        {
            get
            {
                // Returning true lets the selector, buttons and combo box inside the template
                // receive mouse input.
                return true;
            }
        }

        private void PlatformOnLoaded(object sender, RoutedEventArgs e)
        {
        }


        private void PlatformOnUnloaded(object sender, RoutedEventArgs e)
        {
        }


        private void PlatformOnApplyTemplate()
        {
            // This guard makes the hookup run once, since applying the template again would add
            // duplicate handlers and another SizeChanged lambda.
            if (_userSelector != null)
            {
                return;
            }
            // Resizing the control reruns the width calculation, whose result is capped at the
            // control's ActualWidth.
            SizeChanged += (sender, args) => UpdateSelectorWidth();

            _userSelector = (Grid)GetTemplateChild("PART_UserSelector");
            _userSelector.Cursor = Cursors.Arrow;
            _userSelector.SizeChanged += HandleSelectorSizeChanged;

            _userSelector.Cursor = Cursors.Arrow;
            DebuggingToolViewModel.SetIsRuntimeHitTestVisible(_userSelector, true);
            MouseWheel += HandleMouseWheel;
            _userSelector.MouseLeave += OnMouseLeaveSelector;

            SelectorText = (TextBlock)GetTemplateChild("PART_SelectorText");
            SelectorText.MouseEnter += OnMouseEnterCaseText;
            _selectorGrid = (Grid)GetTemplateChild("PART_SelectorGrid");

            _previous = (ButtonBase)GetTemplateChild("PART_Previous");
            _previous.Click += HandlePreviousDiagram;
            _next = (ButtonBase)GetTemplateChild("PART_Next");
            _next.Click += HandleNextDiagram;

            ComboBox = (ComboBox)GetTemplateChild("PART_ComboBox");
            ComboBox.KeyDown += OnKeyDownComboBox;

            // Ok, initialize the pattern now.
            UpdatePattern();
        }
        private void OnMouseEnterCaseText(object sender, MouseEventArgs e)
        {
            TextBlock caseText = (TextBlock)sender;
            var viewModel = DesignerEditControl.GetDesigner(this);
            // Editing is off when the subclass disables it or the designer's edit control is
            // read-only. The caption then stops taking hits and loses the I-beam, so clicks pass
            // through to the selector. A missing designer counts as editable.
            if (!EnableCaseEditing || (viewModel != null && viewModel.EditControl.IsReadOnly))
            {
                caseText.Cursor = null;
                caseText.IsHitTestVisible = false;
            }
            else
            {
                caseText.IsHitTestVisible = true;
                caseText.Cursor = Cursors.IBeam;
            }
        }

        protected virtual bool EnableCaseEditing => true;

        private void OnMouseLeaveSelector(object sender, MouseEventArgs e)
        {
            // This restores caption hit testing that OnMouseEnterCaseText may have turned off, so
            // the read-only check runs again on the next entry.
            if (EnableCaseEditing)
            {
                SelectorText.IsHitTestVisible = true;
            }
        }

        private void OnKeyDownComboBox(object sender, KeyEventArgs e)
        {
            // The control's own key handling runs first. The key is then marked handled while the
            // drop-down is open, so it stays with the combo box list.
            base.OnKeyDown(e);
            if (ComboBox.IsDropDownOpen)
            {
                e.Handled = true;
            }
        }

        private void HandleMouseWheel(object sender, MouseWheelEventArgs args)
        {
            // Handle option + shift + mouse wheel for scrolling structure frame[s].
            if (KeyboardHelpers.IsOptionKeyDown() && KeyboardHelpers.IsShiftKeyDown())
            {
                // A positive delta, from turning the wheel away from the user, shows the previous
                // diagram; zero or a negative delta shows the next.
                if (args.Delta > 0)
                {
                    ViewModel.ViewPreviousDiagram();
                }
                else
                {
                    ViewModel.ViewNextDiagram();
                }
                args.Handled = true;
            }
        }

        internal PlatformVisual SelectorVisual
        {
            get { return _selectorGrid; }
        }

        private void HandleNextDiagram(object sender, RoutedEventArgs e)
        {
            ViewModel.ViewNextDiagram();
        }

        private void HandlePreviousDiagram(object sender, RoutedEventArgs e)
        {
            ViewModel.ViewPreviousDiagram();
        }

        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateSelectorBounds();
        }

        private void HandleSelectorSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateSelectorBounds();
        }

        // Keep the view model's UserSelector rect valid. If this were done
        // using bindings (this would have been nice), we'd get into layout loops.
        private void UpdateSelectorBounds()
        {
            // TranslatePoint maps the selector's top-left corner into this control's coordinates.
            // For example, a selector at offset (20, 0) sized 120 by 18 yields the rect (20, 0,
            // 120, 18).
            Rect userSelectorRect = new Rect(_userSelector.TranslatePoint(new Point(), this), new Size(_userSelector.ActualWidth, _userSelector.ActualHeight));
            ViewModel.UserSelectorRect = (SMRect)userSelectorRect;
        }

        internal void FocusText()
        {
            TextToolViewModel tool = TextToolViewModel.GetTextTool(ViewModel.EditControl);
            if (tool != null)
            {
                tool.EditText(Model);
            }
        }

        /// <summary>
        /// When being asked for either ITextEditable.Cut, Copy, or SelectAll, we deliver the weight
        /// that is in between the TextBox and the base plugin (structure frame). So the selector acts
        /// like a text element here
        /// </summary>
        public double GetWeight<T>()
        {
            return 0.5;
        }

        public bool GetHandled<T>()
        {
            return false;
        }

        public bool CanEditText(PlatformVisual source)
        {
            // Text is editable only when the hit visual is the caption itself or lies inside it.
            return source == (PlatformVisual) SelectorText || SelectorText.IsAncestorOf((DependencyObject) source);
        }

        /// <summary>
        /// Really start an edit for this text element
        /// </summary>
        private void StartEdit()
        {
            // Clearing the inlines empties the caption. FinishEdit, or a transaction ending, later
            // clears InTextEdit and calls UpdatePattern to refill it.
            SelectorText.Inlines.Clear();
            InTextEdit = true;
        }

        public virtual bool IsSelectable(PlatformVisual source)
        {
            // Selection happens when there is no source visual, when the structure is already
            // selected, or when the hit is outside the selector.
            return source == PlatformVisual.NullVisual || ViewModel.IsSelected || !source.IsDescendantOf(_userSelector);
        }
	}
}
