using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeasurementStudioExtensions = NationalInstruments.Restricted.CommonExtensions;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an individual element in a NationalInstruments.Controls.ArrayEditor.
    /// </summary>
    [TemplateVisualState(Name = AllocatedStateName, GroupName = AllocatedGroupName)]
    [TemplateVisualState(Name = UnallocatedInactiveStateName, GroupName = AllocatedGroupName)]
    [TemplateVisualState(Name = UnallocatedActiveStateName, GroupName = AllocatedGroupName)]
    public class ArrayElement : Control
    {
        private const string AllocatedStateName = "Allocated";
        private const string UnallocatedInactiveStateName = "UnallocatedInactive";
        private const string UnallocatedActiveStateName = "UnallocatedActive";
        private const string AllocatedGroupName = "AllocationStates";

        private bool _editMode;

        /// <summary>
        /// Identifies the NationalInstruments.Controls.Primitives.ArrayElement.ElementData property.
        /// </summary>
        public static readonly DependencyProperty ElementDataProperty = DependencyProperty.Register(
            "ElementData",
            typeof(ArrayElementDataWrapper),
            typeof(ArrayElement),
            new PropertyMetadata(null, ElementDataChangedShim));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.Primitives.ArrayElement.ElementTemplate property.
        /// </summary>
        public static readonly DependencyProperty ElementTemplateProperty = DependencyProperty.Register(
            "ElementTemplate",
            typeof(DataTemplate),
            typeof(ArrayElement),
            new PropertyMetadata(null));

        /// <summary>
        /// Silverlight has no read-only dependency property keys, so this ordinary registration
        /// stands in for one; only the IsAllocated setter (internal: 013's array cell loader sets it) writes through it.
        /// </summary>
        private static readonly DependencyProperty IsAllocatedPropertyKey = DependencyProperty.Register(
            "IsAllocated",
            typeof(bool),
            typeof(ArrayElement),
            new PropertyMetadata(false, IsAllocatedChangedShim));

        /// <summary>
        /// Readers use this alias while writes go through the key field; both refer to the same
        /// registered property.
        /// </summary>
        internal static readonly DependencyProperty IsAllocatedProperty = IsAllocatedPropertyKey;

        /// <summary>
        /// Kept empty so the static field initializers run under an explicit type constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ArrayElement()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ArrayElement class. 
        /// </summary>
        public ArrayElement()
        {
            // Both lines come before InitializeInstance so the default style and tab behavior are
            // set before any handler is attached.
            DefaultStyleKey = typeof(ArrayElement);
            // The element itself never takes tab focus; focus lands on the TextBox inside its
            // template, and EndEdit briefly overrides this.
            IsTabStop = false;
            InitializeInstance();
        }

        private void InitializeInstance()
        {
            KeyEventHandler keyDownHandler = OnKeyDown;
            // The true flag makes the handler run even when the inner TextBox has already marked
            // the key event handled, which a TextBox does for most typing.
            AddHandler(KeyDownEvent, keyDownHandler, true);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Don't go into edit mode in ReadOnly mode
            var textBox = e.OriginalSource as TextBox;
            // Only keys typed into an editable TextBox change edit mode; keys from any other
            // source, or from a read-only box, leave the state untouched.
            if (textBox == null || textBox.IsReadOnly)
            {
                return;
            }

            // Escape leaves edit mode without allocating, because OnLostFocus only allocates while
            // _editMode is true.
            if (e.Key == Key.Escape)
            {
                _editMode = false;
            }
            else if (!IgnoreKey(e.Key))
            {
                // Any key other than Escape and the navigation keys counts as an edit, including
                // keys that change no text.
                _editMode = true;
            }

            GoToState(true);
        }

        /// <summary>
        /// Invoked whenever an unhandled NationalInstruments.Controls.Primitives.ArrayElement.LostFocus
        /// event reaches this element in its route.
        /// </summary>
        /// <param name="e">
        /// The System.Windows.RoutedEventArgs that contains the event data.
        /// </param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Leaving focus after an edit is what allocates the element; with no ElementData there
            // is nothing to mark, and the edit is dropped.
            if (_editMode && ElementData != null)
            {
                ElementData.IsAllocated = true;
            }

            // Cleared after the allocation check so the next focus session starts outside edit
            // mode.
            _editMode = false;

            base.OnLostFocus(e);

            // Called after base.OnLostFocus so the visual state reflects both the new allocation
            // and the cleared edit flag.
            GoToState(true);
        }

        /// <summary>
        /// Invoked whenever the effective value of the NationalInstruments.Controls.Primitives.ArrayElement.ElementData
        /// property changes.
        /// </summary>
        /// <param name="oldValue">Old effective value for NationalInstruments.Controls.Primitives.ArrayElement.ElementData</param>
        /// <param name="newValue">New effective value for NationalInstruments.Controls.Primitives.ArrayElement.ElementData</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "ArrayElement owns ElementData.")]
        private void OnElementDataChanged(ArrayElementDataWrapper oldValue, ArrayElementDataWrapper newValue)
        {
            // Unsubscribing from the old wrapper keeps it from pushing IsAllocated changes into an
            // element that no longer shows it.
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= OnElementDataPropertyChanged;
            }

            if (newValue != null)
            {
                newValue.PropertyChanged += OnElementDataPropertyChanged;
                // Copied once here; later changes arrive through OnElementDataPropertyChanged.
                IsAllocated = newValue.IsAllocated;
            }
            else
            {
                // A null wrapper always shows as unallocated.
                IsAllocated = false;
            }
        }

        internal bool IsEditing
        {
            get { return _editMode; }
        }

        /// <summary>
        /// Ends an edit by taking focus onto this element, which raises LostFocus on the inner
        /// TextBox and runs the allocation logic in OnLostFocus.
        /// </summary>
        internal void EndEdit()
        {
            if (IsEditing)
            {
                // only move focus if necessary
                bool isTabStop = IsTabStop;
                // Focus succeeds only on a tab stop, so IsTabStop is raised just for this call and
                // then restored.
                IsTabStop = true;
                Focus();
                IsTabStop = isTabStop;
            }
        }

        /// <summary>
        /// Invoked whenever the effective value of the NationalInstruments.Controls.Primitives.ArrayElement.IsAllocated
        /// property changes.
        /// </summary>
        private void OnIsAllocatedChanged()
        {
            GoToState(true);
        }

        private void OnElementDataPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsAllocated")
            {
                // Reads ElementData rather than the sender; this stays correct because
                // OnElementDataChanged unsubscribes each old wrapper when it is replaced.
                IsAllocated = ElementData.IsAllocated;
            }
        }

        /// <summary>
        /// Returns a string representation of this element.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            return MeasurementStudioExtensions.FormatWithCurrentCulture("{0}: ElementData={{{1}}}",
                GetType().Name, ElementData);
        }

        /// <summary>
        /// Navigation keys move the caret or focus without editing, so they neither start nor end
        /// edit mode.
        /// </summary>
        private static bool IgnoreKey(Key key)
        {
            switch (key)
            {
                case Key.Tab:
                case Key.End:
                case Key.Right:
                case Key.Up:
                case Key.Left:
                case Key.PageUp:
                case Key.Down:
                case Key.Home:
                case Key.PageDown:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or
        /// internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest
        /// terms, this means the method is called just before a UI element displays in an
        /// application. For more information, see Remarks.        
        ///</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // No transition on the first template application, so the element appears directly in
            // its current state.
            GoToState(false);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "useTransitions", Justification = "TODO: update WPF to use VisualStateManager")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO: update WPF to use VisualStateManager")]
        private void GoToState(bool useTransitions)
        {
            // Allocated takes priority over edit mode; the active and inactive states only
            // distinguish unallocated elements.
            if (IsAllocated)
            {
                VisualStateManager.GoToState(this, AllocatedStateName, useTransitions);
            }
            else if (_editMode)
            {
                VisualStateManager.GoToState(this, UnallocatedActiveStateName, useTransitions);
            }
            else
            {
                VisualStateManager.GoToState(this, UnallocatedInactiveStateName, useTransitions);
            }
        }

        /// <summary>
        /// Gets or sets the element wrapper.
        /// </summary>
        public ArrayElementDataWrapper ElementData
        {
            get { return (ArrayElementDataWrapper)GetValue(ElementDataProperty); }
            set { SetValue(ElementDataProperty, value); }
        }

        private static void ElementDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (ArrayElement)d;
            source.OnElementDataChanged((ArrayElementDataWrapper)e.OldValue, (ArrayElementDataWrapper)e.NewValue);
        }

        /// <summary>
        /// Gets a value indicating whether this array element has been allocated.
        /// </summary>
        public bool IsAllocated
        {
            get { return (bool)GetValue(IsAllocatedProperty); }
            internal set { SetValue(IsAllocatedPropertyKey, value); }
        }

        private static void IsAllocatedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (ArrayElement)d;
            source.OnIsAllocatedChanged();
        }

        /// <summary>
        /// Gets or sets the NationalInstruments.Controls.Primitives.ArrayElement's content template.
        /// </summary>
        public DataTemplate ElementTemplate
        {
            get { return (DataTemplate)GetValue(ElementTemplateProperty); }
            set { SetValue(ElementTemplateProperty, value); }
        }
    }
}
