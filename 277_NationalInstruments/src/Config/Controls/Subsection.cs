namespace NationalInstruments.Config.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    using NationalInstruments.Config.ObjectModel;
    using NationalInstruments.Config.Controls.Primitives;

    /// <summary>
    /// Represents a non-moveable visual layout segment within a view module
    /// </summary>
    /// <example>
    /// An example of a Subsection is the "Startup Behavior" and "Other settings" 
    /// subsections within the application settings view. These subsections consist
    /// of similar headers with collapsable controls underneath.
    /// 
    /// <para/>
    /// 
    /// Usage in XAML is as follows:
    /// 
    /// <para/>
    /// 
    /// &lt;Controls:Subsection Caption="Startup Behavior" Icon="Relative path to Icon" 
    /// Helper:AIRHelpTopic.Topic="Set_Application_Options_on_Startup.html&gt;
    /// 
    /// <para/>
    /// 
    /// .
    /// 
    /// <para/>
    /// 
    /// . Controls within the subsection
    /// 
    /// <para/>
    /// 
    /// .
    /// 
    /// <para/>
    /// 
    /// &lt;/Controls:Subsection&gt;
    /// 
    /// </example>
    [TemplatePart(Name = "MainContentPresenter", Type = typeof(ContentControl))]
    [TemplatePart(Name = "ExpanderButton", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "CollapsibleContentPresenter", Type = typeof(ContentControl))]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Expanded", GroupName = "ExpansionStates")]
    [TemplateVisualState(Name = "Collapsed", GroupName = "ExpansionStates")]
    public class Subsection : ContentControl
    {
        private ToggleButton _expanderButton;

        /// <summary>
        /// Initializes a new instance of the Subsection class.
        /// </summary>
        public Subsection()
        {
            DefaultStyleKey = typeof(Subsection);

            // The base class exposes no hook for IsEnabled changes here, so a notifier watches the
            // property and refreshes the CommonStates visual state, e.g. switching to Disabled.
            PropertyChangeNotifier isEnabledNotifier =
                new PropertyChangeNotifier(this, "IsEnabled");
            isEnabledNotifier.ValueChanged += IsEnabledNotifier_ValueChanged;
        }

        ///<summary>
        /// Gets or sets whether the mouse is hovering over this control.
        ///</summary>
        public bool IsMouseOver
        {
            get { return (bool)GetValue(IsMouseOverProperty); }
            set { SetValue(IsMouseOverProperty, value); }
        }

        ///<summary>
        /// Gets or sets the caption text for this instance of a Subsection class
        /// </summary>
        public string Caption
        {
            get
            {
                return (string)GetValue(CaptionProperty);
            }
            set
            {
                SetValue(CaptionProperty, value);
            }
        }

        ///<summary>
        /// Gets or sets the &lt;see cref="FrameworkElement"/> control representing the icon that is 
        /// displayed to the left of the visual caption text of this Subsection class.  
        ///</summary>
        public FrameworkElement Icon
        {
            get
            {
                return (FrameworkElement)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        ///<summary>
        /// Gets or sets the &lt;see cref="FrameworkElement"/> control representing a toolbox
        /// of this instance of a Subsection class
        ///</summary>
        public FrameworkElement ToolBox
        {
            get { return (FrameworkElement)GetValue(ToolBoxProperty); }
            set { SetValue(ToolBoxProperty, value); }
        }

        /// <summary>
        /// Gets or sets an additional text caption that can be shown on the right side of the expander button of the Subsection. 
        /// </summary>
        public string ExpanderText
        {
            get { return (string)GetValue(ExpanderTextProperty); }
            set { SetValue(ExpanderTextProperty, value); }
        }

        ///<summary>
        /// Gets or sets the additional text caption shown on the right side of the expander button,
        /// when the subsection is collapsed.
        ///</summary>
        public string ExpanderTextWhenCollapsed
        {
            get { return (string)GetValue(ExpanderTextWhenCollapsedProperty); }
            set { SetValue(ExpanderTextWhenCollapsedProperty, value); }
        }

        private static void ExpanderTextWhenCollapsedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Subsection subsection = sender as Subsection;
            if (subsection != null && !subsection.IsExpanded)
            {
                // Only the text for the current state is copied into ExpanderText. Setting
                // ExpanderTextWhenCollapsed while expanded is stored and takes effect on the next
                // collapse.
                subsection.ExpanderText = (string)e.NewValue;
            }
        }

        ///<summary>
        /// Gets or sets the additional text caption shown on the right side of the expander button,
        /// when the subsection is expanded.
        ///</summary>
        public string ExpanderTextWhenExpanded
        {
            get { return (string)GetValue(ExpanderTextWhenExpandedProperty); }
            set { SetValue(ExpanderTextWhenExpandedProperty, value); }
        }

        private static void ExpanderTextWhenExpandedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Subsection subsection = sender as Subsection;
            if (subsection != null && subsection.IsExpanded)
            {
                // This mirrors the collapsed handler: the text is copied only while the subsection
                // is expanded, so the two texts never overwrite each other out of turn.
                subsection.ExpanderText = (string)e.NewValue;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating if the Subsection has expanded it's 
        /// collapsible content or not. A value of True indicates that the content is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return (bool)GetValue(IsExpandedProperty);
            }
            set
            {
                SetValue(IsExpandedProperty, value);
            }
        }

        private static void OnIsExpandedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as cast is not null-checked here. The callback is registered only on
            // Subsection's own IsExpandedProperty, so the sender is expected to be a Subsection.
            Subsection ctl = sender as Subsection;
            bool value = (bool)e.NewValue;
            // IsExpanded can change before OnApplyTemplate has found the button, for example when
            // it is set in XAML. The ExpanderButton setter then copies IsExpanded onto the button,
            // so the two stay in step whichever comes first.
            if (ctl.ExpanderButton != null)
            {
                ctl.ExpanderButton.IsChecked = value;
            }
            if (value)
            {
                // An empty or null state text leaves ExpanderText at its previous value instead of
                // clearing it. A caller that only sets ExpanderText directly keeps that text
                // across toggles.
                if (!string.IsNullOrEmpty(ctl.ExpanderTextWhenExpanded))
                {
                    ctl.ExpanderText = ctl.ExpanderTextWhenExpanded;
                }
                // Only the ExpansionStates group changes here. The CommonStates group (Normal,
                // MouseOver, Disabled) is driven separately by ChangeVisualState, so each group
                // keeps its own state.
                ctl.GoToState(true, "Expanded");
            }
            else
            {
                if (!string.IsNullOrEmpty(ctl.ExpanderTextWhenCollapsed))
                {
                    ctl.ExpanderText = ctl.ExpanderTextWhenCollapsed;
                }
                ctl.GoToState(true, "Collapsed");
            }
        }

        ///<summary>Gets or sets the content of the collapsible subsection</summary>
        public object CollapsibleContent
        {
            get { return GetValue(CollapsibleContentProperty); }
            set { SetValue(CollapsibleContentProperty, value); }
        }

        private static void CollapsibleContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            Subsection ctl = obj as Subsection;
            if (ctl != null)
            {
                ctl.OnCollapsibleContentChanged(args);
            }
        }

        private void OnCollapsibleContentChanged(DependencyPropertyChangedEventArgs args)
        {
            // Content that is not a FrameworkElement, such as a plain string, is not tracked, and
            // ExpanderVisibility keeps its last value.
            FrameworkElement oldValue = args.OldValue as FrameworkElement;
            FrameworkElement newValue = args.NewValue as FrameworkElement;
            if (oldValue != null)
            {
                // Detach from the previous content so a replaced element no longer drives
                // ExpanderVisibility.
                oldValue.LayoutUpdated -= CollapsibleContent_LayoutUpdated;
            }
            if (newValue != null)
            {
                // The expander button follows the visibility of the content, e.g. Collapsed
                // content hides the button. It is read once here and then again on every layout
                // pass, because Visibility has no change event to subscribe to.
                ExpanderVisibility = newValue.Visibility;
                newValue.LayoutUpdated += CollapsibleContent_LayoutUpdated;
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the expander, following the visibility of the collapsible content.
        /// </summary>
        public Visibility ExpanderVisibility
        {
            get { return (Visibility)GetValue(ExpanderVisibilityProperty); }
            set { SetValue(ExpanderVisibilityProperty, value); }
        }

        private void CollapsibleContent_LayoutUpdated(object sender, System.EventArgs e)
        {
            FrameworkElement content = CollapsibleContent as FrameworkElement;
            if (content != null)
            {
                // This handler runs on every layout pass of the content. Setting a dependency
                // property to the same value raises no change, so repeated calls are cheap.
                ExpanderVisibility = content.Visibility;
            }
        }

        private ToggleButton ExpanderButton
        {
            get
            {
                return _expanderButton;
            }
            set
            {
                // The template may be applied more than once. Unhooking the old button keeps a
                // stale button from toggling this control.
                if (_expanderButton != null)
                {
                    _expanderButton.Click -= OnExpanderButtonClicked;
                }
                _expanderButton = value;
                if (_expanderButton != null)
                {
                    // The button's checked state is copied from IsExpanded, not the other way
                    // around. The property stays the single source of truth, and a template
                    // default for IsChecked is overridden.
                    _expanderButton.IsChecked = IsExpanded;
                    _expanderButton.Click += OnExpanderButtonClicked;
                }
            }
        }

        private void OnExpanderButtonClicked(object sender, RoutedEventArgs e)
        {
            // Clicking toggles the property, and the property callback then writes IsChecked back
            // to the button. This keeps the button consistent even if its own toggling differs.
            IsExpanded = !IsExpanded;
        }

        /// <summary>
        /// Gets or Sets the Expander Button Template
        /// </summary>
        public ControlTemplate ExpanderButtonTemplate
        {
            get { return (ControlTemplate)GetValue(ExpanderButtonTemplateProperty); }
            set { SetValue(ExpanderButtonTemplateProperty, value); }
        }

        /// <summary>
        ///     IsMouseOverProperty property
        /// </summary>
        public static readonly DependencyProperty IsMouseOverProperty =
                DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(Subsection), new PropertyMetadata(false));

        /// <summary> The dependency property that stores the caption for a Subsection </summary>
        public static readonly DependencyProperty CaptionProperty =
                DependencyProperty.Register("Caption", typeof(string), typeof(Subsection), new PropertyMetadata(null));

        /// <summary> This stores the icon to be displayed next to the caption for a Subsection </summary>
        public static readonly DependencyProperty IconProperty =
                DependencyProperty.Register("Icon", typeof(FrameworkElement), typeof(Subsection), new PropertyMetadata(null));

        /// <summary>This stores the toolbox to be displayed for a Subsection</summary>
        public static readonly DependencyProperty ToolBoxProperty =
                DependencyProperty.Register("ToolBox", typeof(FrameworkElement), typeof(Subsection), new PropertyMetadata(null));

        /// <summary> The dependency property that stores an additional caption for a Subsection </summary>
        public static readonly DependencyProperty ExpanderTextProperty =
                DependencyProperty.Register("ExpanderText", typeof(string), typeof(Subsection), new PropertyMetadata(null));

        /// <summary> The dependency property that stores an additional caption for a Subsection when collapsed</summary>
        public static readonly DependencyProperty ExpanderTextWhenCollapsedProperty =
                DependencyProperty.Register("ExpanderTextWhenCollapsed", typeof(string), typeof(Subsection), new PropertyMetadata(null, ExpanderTextWhenCollapsedPropertyChanged));

        /// <summary> The dependency property that stores an additional caption for a Subsection when expanded</summary>
        public static readonly DependencyProperty ExpanderTextWhenExpandedProperty =
                DependencyProperty.Register("ExpanderTextWhenExpanded", typeof(string), typeof(Subsection), new PropertyMetadata(null, ExpanderTextWhenExpandedPropertyChanged));

        /// <summary> The dependency property that determines if the collapsible section is expanded or not </summary>
        public static readonly DependencyProperty IsExpandedProperty =
                DependencyProperty.Register("IsExpanded", typeof(bool), typeof(Subsection), new PropertyMetadata(false, OnIsExpandedPropertyChanged));

        /// <summary>[Optional] The dependency property that stores the collapsible section content to be displayed within the Subsection</summary>
        public static readonly DependencyProperty CollapsibleContentProperty =
                DependencyProperty.Register("CollapsibleContent", typeof(object), typeof(Subsection), new PropertyMetadata(null, CollapsibleContentChanged));

        // Determines if the ToggleButton is visible or not.
        /// <summary>The dependency property that determines if the ToggleButton is visible or not.</summary>
        public static readonly DependencyProperty ExpanderVisibilityProperty =
                DependencyProperty.Register("ExpanderVisibility", typeof(Visibility), typeof(Subsection), new PropertyMetadata(Visibility.Visible));

        ///<summary>The dependency property that stores the template for the ExpanderButton</summary>
        public static readonly DependencyProperty ExpanderButtonTemplateProperty =
            DependencyProperty.Register("ExpanderButtonTemplate", typeof(ControlTemplate), typeof(Subsection), new PropertyMetadata(null));

        // Called whenever the property value of the control changes. 
        /// <summary> Property changed notifier event handler </summary>
        protected void IsEnabledNotifier_ValueChanged(object sender, System.EventArgs e)
        {
            ChangeVisualState(true);
        }

        // Called when the cursor enters the control.
        /// <summary> Overridable mouse enter event handler </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            // IsMouseOver is set before ChangeVisualState reads it, so the state chosen matches
            // the pointer position.
            IsMouseOver = true;
            ChangeVisualState(true);
        }

        // Called when the cursor leaves the control.
        /// <summary> Overridable mouse leave event handler </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            IsMouseOver = false;
            ChangeVisualState(true);
        }

        // Up & Left arrow collapses, Down and Right arrow expands.
        /// <summary> Key down event handler </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Keys that a child such as a text box has already handled are left alone. A disabled
            // subsection ignores the arrows entirely.
            if (!e.Handled && IsEnabled)
            {
                switch (e.Key)
                {
                    case Key.Left:
                    case Key.Up:
                        // Setting a value that is already current raises no property change, so
                        // pressing Left on a collapsed section has no visible effect. It still
                        // marks the key as handled.
                        IsExpanded = false;
                        e.Handled = true;
                        break;

                    case Key.Right:
                    case Key.Down:
                        IsExpanded = true;
                        e.Handled = true;
                        break;
                }
            }
        }

        // A utility function that changes the ControlState
        /// <summary> Go to control state utility method </summary>
        protected bool GoToState(bool useTransitions, string stateName)
        {
            // This returns false when the template defines no state with this name. Callers here
            // ignore that result.
            return VisualStateManager.GoToState(this, stateName, useTransitions);
        }

        /// <summary> Change visual state </summary>
        protected virtual void ChangeVisualState(bool useTransitions)
        {
            // The order sets priority: Disabled wins over MouseOver, and MouseOver wins over
            // Normal.
            if (!IsEnabled)
            {
                GoToState(useTransitions, "Disabled");
            }
            else if (IsMouseOver)
            {
                GoToState(useTransitions, "MouseOver");
            }
            else
            {
                GoToState(useTransitions, "Normal");
            }
        }

        // OnApplyTemplate is called before the first time layout 
        // occurs, to give you a chance to dig into your template
        // and grab references to the named parts of the control.
        /// <summary> Called when template is applied </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template without a ToggleButton named ExpanderButton yields null. The control
            // still works through the keyboard and the IsExpanded property, just without a button.
            ExpanderButton = GetTemplateChild("ExpanderButton") as ToggleButton;
            ChangeVisualState(false);
            GoToState(false, IsExpanded ? "Expanded" : "Collapsed");
        }
    }
}
