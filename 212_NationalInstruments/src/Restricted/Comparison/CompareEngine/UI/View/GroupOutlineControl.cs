/*
 * Draws the outline of one side of a compare group, bound to a OneSideGroupViewModel, and shows
 * that group's changed-object list as a popup adorner. Hovering marks the group and all its object
 * results as focused. Clicking the outline or the detail button selects the group through the view
 * model, and sets the shared AutoPopupObjectListForGroup preference to true. The popup list is a
 * GroupChangedObjectListControl hung on the PART_GroupDetailButton template part. Before the
 * template is applied, or when the template lacks that part, showing and hiding do nothing.
 * ShowChange, from IShowChangeControl, is the outside entry point; the view model's IsSelected and
 * ShowDetailChanges flags decide whether the list opens.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;
	using NationalInstruments.Comparison;
	using NationalInstruments.Comparison.View;
	using NationalInstruments.Comparison.ViewModel;
	using NationalInstruments.Core;
	using NationalInstruments.Design;
	using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
	using NationalInstruments.Restricted.Comparison.Shell;
	using NationalInstruments.Shell;

	/// <summary>
	/// A control that is bound to OneSideGroup. So it could reflect the status of the group.
	/// </summary>
	public class GroupOutlineControl : Control, IShowChangeControl
	{
		internal const double GroupBorderLeftOffset = 15.0;
        internal const double GroupBorderTopOffset = 15.0;
        internal const double FullOpacityValue = 1.0;
        internal const double HalfOpacityValue = 0.5;

        /// <summary>
        /// This stays null until OnApplyTemplate finds the part; each popup method checks for null
        /// first.
        /// </summary>
        private AdornerToggleButton _groupDetailButton;
		private readonly Document _document;
		private readonly AdornerLayer _adornerLayer;
		private OneSideGroupViewModel _viewModel;

		/// <summary>
		/// The setter pushes the view model into DataContext only when the instance changes, so the
		/// mouse handlers, which read DataContext, see the same object.
		/// </summary>
		private OneSideGroupViewModel ViewModel
		{
			get { return _viewModel; }
			set
			{
				if (_viewModel != value)
				{
					_viewModel = value;
					DataContext = value;
				}
			}
		}

		/// <summary>
		/// Initializes static members of the GroupOutlineControl class.
		/// </summary>
		static GroupOutlineControl()
		{
			// The control's own default style key makes it load its theme style, which is where
			// PART_GroupDetailButton comes from.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupOutlineControl),
				new FrameworkPropertyMetadata(typeof(GroupOutlineControl)));
		}

		/// <summary>
		/// Initializes a new instance of the GroupOutlineControl class.
		/// </summary>
		/// <param name="viewModel">Map the control to the viewModel property.</param>
		/// <param name="document">The current document.</param>
		/// <param name="adornerLayer">The adorner layer that hosts adorners.</param>
		public GroupOutlineControl(OneSideGroupViewModel viewModel, Document document, AdornerLayer adornerLayer)
		{
			// Assigning through the property instead of the field also sets DataContext.
			ViewModel = viewModel;
			_document = document;
			_adornerLayer = adornerLayer;
			Cursor = CompareViewDecorationUtilities.ClickableCursor;

			DesignerUIHelpers.SetForceCursor(this, true);

			MouseEnter += this.UIElement_OnMouseEnter;
			MouseLeave += this.UIElement_OnMouseLeave;
			MouseLeftButtonDown += this.UIElement_OnMouseLeftButtonDown;
		}

		/// <inheritdoc />
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// A missing part, or a part of another type, leaves the field null, and no handlers
			// are hooked.
			_groupDetailButton = GetTemplateChild("PART_GroupDetailButton") as AdornerToggleButton;

			if (_groupDetailButton != null)
			{
				_groupDetailButton.ForceMeasurePopupAdornerByAdornerControlSize = true;
				_groupDetailButton.AdornerPlacement = Shell.AdornerPlacementType.Custom;
				// Loaded is hooked here so that a control created while the view model already has
				// ShowDetailChanges set reopens its list once loaded.
				Loaded += this.GroupOutlineControl_Loaded;
				_groupDetailButton.Command = new RelayCommand(this.ShowGroupDetails);
				// When the button hides its adorner itself, ShowDetailChanges is cleared so the
				// view model agrees with what is on screen.
				_groupDetailButton.HideAdornerHandler += HideAdornerHandler;
			}
		}

		/// <summary>
		/// Shows the expander or popup list for one group.
		/// </summary>
		/// <param name="isShow">if true, show the change information.</param>
		public void ShowChange(bool isShow)
		{
			if (isShow)
			{
				// The list opens only for a selected group; an unselected group has its
				// ShowDetailChanges flag cleared instead.
				if (ViewModel.IsSelected)
				{
					ShowObjectModificationList();
				}
				else
				{
					ViewModel.ShowDetailChanges = false;
				}
			}
			else
			{
				HideObjectModificationList();
			}
		}

		/// <summary>
		/// Shows the modification list by using the specified changed info box.
		/// </summary>
		internal void ShowObjectModificationList()
		{
			// A new list control is built on every show, and GeneratePopupControl does its own
			// null check on the button.
			GeneratePopupControl();

			if (_groupDetailButton == null)
			{
				return;
			}

			// The arrange invalidation is queued on the UI at AboveNormal priority and not
			// awaited; if there is no host, manager or adorner layer, the null-conditional calls
			// skip it.
			_groupDetailButton.ShowAdorner();
			((IScheduledActivityManager)this.GetHost()?.GetSharedExportedValue<ScheduledActivityManager>())
				?.RunUIActivityAsync(AsyncTaskPriority.AboveNormal, @"Invalidate adorner arrange", () => _adornerLayer?.InvalidateArrange()).IgnoreAwait();
		}

		/// <summary>
		/// Hides the modification list (expander or popup) by using the specified changed info box.
		/// </summary>
		internal void HideObjectModificationList()
		{
			if (_groupDetailButton != null)
			{
				_groupDetailButton.HideAdorner();
				// Clearing AdornerControl drops the old list control, and the next show builds a
				// new one.
				_groupDetailButton.AdornerControl = null;
			}
		}

		/// <summary>
		/// Generate the popup control and init the datacontext.
		/// </summary>
		internal void GeneratePopupControl()
		{
			if (_groupDetailButton != null)
			{
				// The popup's upper-left corner sits at the button's right edge, level with its
				// top; for example, a button 20 wide gives the point (20, 0).
				_groupDetailButton.CustomAdornerUpperLeftPoint = new SMPoint(_groupDetailButton.ActualWidth, 0);
				// The list control gets the button's HideAdorner as its close callback, so closing
				// from inside the list goes through the button and fires HideAdornerHandler.
				_groupDetailButton.AdornerControl = new GroupChangedObjectListControl(_groupDetailButton,
					_document,
					_groupDetailButton.HideAdorner)
				{
					DataContext = ViewModel
				};
			}
		}

		private void ShowGroupDetails(object sender)
		{
			var viewConfiguration = _document.Host.GetSharedExportedValue<Comparison.ViewModel.Preferences.ICompareViewTemporaryConfiguration>();
			viewConfiguration.AutoPopupObjectListForGroup = true;
			GeneratePopupControl();
			ViewModel.ShowDetailsAfterHighlight = true;
			// ShowDetailsAfterHighlight is set before the user selection, so it is already in
			// place when the selection takes effect.
			ViewModel.SetIsSelectedByUser(true);
		}

		private void HideAdornerHandler(object sender, EventArgs args)
		{
			ViewModel.ShowDetailChanges = false;
		}

		private void GroupOutlineControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (ViewModel.ShowDetailChanges)
			{
				ShowObjectModificationList();
			}
		}

		private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
		{
			// The view model is taken from DataContext, so if DataContext is replaced with
			// something other than a group view model, hovering does nothing.
			if (DataContext is OneSideGroupViewModel viewModel)
			{
				viewModel.IsFocused = true;
				foreach (var oneSideObjectViewModel in viewModel.ObjectResults)
				{
					oneSideObjectViewModel.IsFocused = true;
				}
			}
		}

		private void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
		{
			if (DataContext is OneSideGroupViewModel viewModel)
			{
				viewModel.IsFocused = false;
				foreach (var oneSideObjectViewModel in viewModel.ObjectResults)
				{
					oneSideObjectViewModel.IsFocused = false;
				}
			}
		}

		private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var viewConfiguration = _document.Host.GetSharedExportedValue<Comparison.ViewModel.Preferences.ICompareViewTemporaryConfiguration>();
			viewConfiguration.AutoPopupObjectListForGroup = true;
			// Unlike the detail-button command, a click on the outline first clears IsSelected and
			// ShowDetailChanges, then selects the group as a user action.
			ViewModel.IsSelected = false;
			ViewModel.ShowDetailChanges = false;
			ViewModel.ShowDetailsAfterHighlight = true;
			ViewModel.SetIsSelectedByUser(true);
		}
	}
}
