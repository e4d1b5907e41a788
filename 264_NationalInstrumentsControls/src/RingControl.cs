/*
 * Ring selector built from template parts. A text block shows the current name, next and previous
 * repeat buttons step Index by one without wrapping, and clicking the grid opens a popup menu of
 * all names. The popup is offset vertically so that the current item sits over the grid's centre.
 * Visual states follow the enabled state and mouse hover. RingControl adds a RingInfo dictionary:
 * changing it keeps the old position where possible, and null clears the selector.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

namespace NationalInstruments.Controls
{
    [TemplatePart(Name = RingGridName, Type = typeof(Grid))]
    [TemplatePart(Name = NextRepeatButtonName, Type = typeof(RepeatButton))]
    [TemplatePart(Name = PrevRepeatButtonName, Type = typeof (RepeatButton))]
    [TemplatePart(Name = RingTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = RingPopupName, Type = typeof(RingPopupMenu))]
    [DefaultProperty("Value")]
    public class RingControlBase<T> : LVSelector<T>
    {
        /// <summary>
        /// Template parts. They are null until OnApplyTemplate runs.
        /// </summary>
        private TextBlock _ringText;
        private RepeatButton _nextRepeatButton;
        private RepeatButton _prevRepeatButton;
        private Grid _ringGrid;
        private RingPopupMenu _ringPopup;
        private const string RingTextBlockName = "PART_RingTextBlock";
        private const string NextRepeatButtonName = "PART_NextRepeatButton";
        private const string PrevRepeatButtonName = "PART_PrevRepeatButton"; 
        private const string RingGridName = "ringGrid";
        private const string RingPopupName = "ringPopup";



        public RingControlBase()
        {
            Initialize();
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are owned by the control.")]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _ringText = GetTemplateChild(RingTextBlockName) as TextBlock;
            // Shows the current name when Index was set in range before the template arrived.
            if (RingNames != null && RingNames.Count > 0 && Index >= 0 && Index < RingNames.Count)
            {
                _ringText.Text = RingNames[Index];
            }
            this._nextRepeatButton = this.GetTemplateChild(NextRepeatButtonName) as RepeatButton;
            this._prevRepeatButton = this.GetTemplateChild(PrevRepeatButtonName) as RepeatButton;
            this._ringGrid = this.GetTemplateChild(RingGridName) as Grid;
            // Must follow the _ringGrid lookup, because the grid becomes the popup's PopupFrom.
            SetupPopupMenu();
            // Needs _ringPopup, which SetupPopupMenu has just assigned.
            if (RingNames != null)
            {
                CreateMenuFromNames();
            }
            if (this._nextRepeatButton != null)
            {
                this._nextRepeatButton.Click += NextOnClick;
            }
            if (this._prevRepeatButton != null)
            {
                this._prevRepeatButton.Click += PrevOnClick;
            }
            if (this._ringGrid != null)
            {
                this._ringGrid.MouseLeftButtonUp += RingGrid_MouseLeftButtonUp;
                this._ringGrid.MouseEnter += RingGrid_MouseEnter;
                this._ringGrid.MouseLeave += RingGrid_MouseLeave;
            }

            IsEnabledChanged += RingControlBase_IsEnabledChanged;
        }

        /// <summary>
        /// The state names must match the visual states defined in the control template.
        /// </summary>
        void RingControlBase_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToState(this, "Normal", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "Disabled", true);
            }
        }

        void RingGrid_MouseLeave(object sender, MouseEventArgs e)
        {

            VisualStateManager.GoToState(this, "Normal", true);
        }

        void RingGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState(this, "MouseOver", true);
        }

        private void NextOnClick(object sender, RoutedEventArgs args)
        {
            // No wrap-around: with three names at Index 2, the click does nothing.
            if (RingNames != null && Index < (RingNames.Count - 1))
            {
                this.Index = this.Index + 1;
                _ringText.Text = RingNames[Index];
            }
        }

        /// <summary>
        /// Stops at the first entry: at Index 0 the click does nothing.
        /// </summary>
        private void PrevOnClick(object sender, RoutedEventArgs args)
        {
            if (RingNames != null && Index > 0)
            {
                this.Index = this.Index - 1;
                _ringText.Text = RingNames[Index];
            }
        }

        /// <summary>
        /// Unlike the combo version, an empty dictionary gives Index -1. For a null dictionary the
        /// text is cleared here, because an Index of -1 never reaches OnIndexSet.
        /// </summary>
        public void UpdateMenu(RingDict dictionary)
        {
            var names = new System.Collections.Generic.List<string>();
            if (dictionary != null)
            {
                foreach (var pair in dictionary.Keys)
                {
                    names.Add(pair);
                }
            }
            else if (_ringText != null)
            {
                _ringText.Text = String.Empty;
            }

            this.RingNames = new ReadOnlyCollection<string>(names);
            // Three keys give 0. No keys give -1, which the Index setter stores as -1 anyway.
            Index = names.Count > 0 ? 0 : -1;

            CreateMenuFromNames();
        }

        /// <summary>
        /// Normally receives only in-range indexes from OnIndexChanged. RingControl also calls it
        /// directly, after UpdateMenu has set RingNames.
        /// </summary>
        protected override void OnIndexSet(int newIndex)
        {
            if (_ringText != null)
            {
                if (newIndex >= 0 && newIndex < RingNames.Count)
                {
                    _ringText.Text = RingNames[newIndex];
                }
                else
                {
                    _ringText.Text = string.Empty;
                }
            }
        }

        public void Initialize()
        {

        }
        #region Popup Menu

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Popup is owned by the control.")]
        private void SetupPopupMenu()
        {
            // When the template is applied again, the handlers are detached from the previous
            // popup and it is disposed before the new part is looked up.
            if (_ringPopup != null)
            {
                _ringPopup.ItemClick -= RingPopup_ItemClick;
                _ringPopup._popGrid.SizeChanged -= PopGrid_SizeChanged;
                _ringPopup.PopupFrom = null;
                _ringPopup.Dispose();
            }

            _ringPopup = GetTemplateChild("ringPopup") as RingPopupMenu;
            if (_ringPopup != null)
            {
                _ringPopup.ItemClick += RingPopup_ItemClick;

                _ringPopup._popGrid.SizeChanged += PopGrid_SizeChanged;
                _ringPopup.PopupFrom = _ringGrid;
            }
        }

        private void CreateMenuFromNames()
        {
            if (this.RingNames != null && _ringPopup != null)
            {
                // Each item's Id is its position (0, 1, 2, and so on) and its Heading is the name.
                // A null ParentId puts every item at the top level.
                int j = 0;
                var itemChildren = new List<RingPopupMenuItem>();
                foreach (string i in this.RingNames)
                {
                    var child = new RingPopupMenuItem();
                    child.Heading = i;
                    child.ParentId = null;
                    child.Id = j++;

                    itemChildren.Add(child);
                }

                _ringPopup.SetMenuItems(itemChildren);
            }
        }

        /// <summary>
        /// Maps the clicked heading back to a position by linear search. Headings come from
        /// dictionary keys, so at most one name matches. The popup is closed whether or not a match
        /// is found.
        /// </summary>
        private void RingPopup_ItemClick(object sender, RingPopupMenuItemClickEventArgs e)
        {
            var itemHeading = e.Item.Heading;
            int i = 0;
            foreach (var name in RingNames)
            {
                if (name == itemHeading)
                {
                    Index = i;
                    _ringText.Text = itemHeading;
                    break;
                }
                ++i;
            }
            _ringPopup._popMenu.IsOpen = false;
        }

        /// <summary>
        /// Offsets the popup so that the current item's row is centred on the parent. Example:
        /// popup height 100 with 5 names gives rows of 20. With parent height 30 and Index 2, the
        /// offset is -40 + 15 - 10 = -35, which moves row 2's centre at 50 to 15, the parent's
        /// centre.
        /// </summary>
        private void PopGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {

            Popup popup = _ringPopup._popMenu;
            FrameworkElement parent = _ringPopup.Parent as FrameworkElement;
            double popWidth = e.NewSize.Width;
            double popHeight = e.NewSize.Height;
            // Divides by at least 1, so an empty or null name list gives the whole height instead
            // of a division by zero.
            double itemHeight = popHeight / (this.RingNames != null && this.RingNames.Count > 0 ? this.RingNames.Count : 1);
            double parentWidth = parent.ActualWidth;
            double parentHeight = parent.ActualHeight;

            popup.HorizontalOffset = 0;
            popup.VerticalOffset = -(this.Index * itemHeight) + parentHeight / 2.0 - itemHeight / 2.0;
        }

        /// <summary>
        /// Opens the popup. Choosing an item closes it again in RingPopup_ItemClick.
        /// </summary>
        private void RingGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this._ringPopup._popMenu.IsOpen = true;
        }

        #endregion
    }

    /// <summary>
    /// Ring selector filled from a RingInfo dictionary. It tries to keep the previous position
    /// after the dictionary changes.
    /// </summary>
    public class RingControl : RingControlBase<int>, IRingValues
    {
        public RingControl()
        {
            this.DefaultStyleKey = typeof(RingControl);
        }

        #region RingInfo

        public static readonly DependencyProperty RingInfoProperty = DependencyProperty.Register("RingInfo",
            typeof(RingDict),
            typeof(RingControl),
            new PropertyMetadata(RingInfoChangedCallback));


        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for side effect of updating menu")]
        public RingDict RingInfo
        {
            get { return (RingDict) GetValue(RingInfoProperty); }
            set { SetValue(RingInfoProperty, value); }
        }

        private static void RingInfoChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var controller = (RingControl) obj;
            controller.OnRingInfoChanged((RingDict) e.NewValue);
        }

        public void OnRingInfoChanged(RingDict newValue)
        {
            if (newValue != null)
            {
                int oldIndex = Index;
                // Clamps the old position to the new key count: Index 5 with four keys gives 3,
                // and no keys gives 0.
                if (oldIndex >= newValue.Keys.Count)
                {
                    if (newValue.Keys.Count > 0)
                    {
                        oldIndex = newValue.Keys.Count - 1;
                    }
                    else
                    {
                        oldIndex = 0;
                    }
                }

                RingValues = newValue;

                // UpdateMenu resets Index to 0 for a non-empty dictionary, so the saved position
                // is applied again afterwards.
                UpdateMenu(newValue);

                if (oldIndex > 0)
                {
                    // Index is 0 after UpdateMenu, so a saved position above 0 is a change and
                    // runs OnIndexChanged.
                    Index = oldIndex;
                }
                else if (newValue.Keys.Count > 0)
                {
                    // Position 0: UpdateMenu's Index = 0 may not have changed anything, so the
                    // text block is refreshed directly.
                    OnIndexSet(Index);
                }
            }
            else
            {
                RingValues = null;
                UpdateMenu(null);
                Index = -1;
                // RingValues is null, so the Value callback does not search and Index stays -1.
                Value = -1;
            }
        }
        #endregion
    }
}
