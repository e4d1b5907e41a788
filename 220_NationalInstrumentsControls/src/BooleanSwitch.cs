using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is a toggle switch with an on or off value whose orientation is set by <see cref="Direction"/>.
    /// </summary>
    [TemplatePart(Name = "PART_LayoutRoot", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_HorizontalSlider", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_VerticalSlider", Type = typeof(FrameworkElement))]
    public abstract class BooleanSwitch : BooleanContentButton
    {
        /// <summary>
        /// Identifies the <see cref="Direction"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register("Direction", typeof(SwitchDirection), typeof(BooleanSwitch), new PropertyMetadata(SwitchDirection.Vertical, DirectionChanged));

        /// <summary>
        /// The two slider parts are kept even while detached from the layout root, so switching
        /// direction can re-add them without a fresh template lookup.
        /// </summary>
        private FrameworkElement _horizontalPart;
        private FrameworkElement _verticalPart;
        /// <summary>
        /// Stays null until a template supplying PART_LayoutRoot as a Panel is applied.
        /// </summary>
        private Panel _layoutRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanSwitch"/> class.
        /// </summary>
        protected BooleanSwitch()
        {
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // The base template work runs first so the parts fetched below belong to the current
            // template.
            base.OnApplyTemplate();

            // A missing part or one of the wrong type comes back null through the casts, which
            // leaves direction changes with no visible effect.
            _layoutRoot = GetTemplateChild("PART_LayoutRoot") as Panel;
            _horizontalPart = GetTemplateChild("PART_HorizontalSlider") as FrameworkElement;
            _verticalPart = GetTemplateChild("PART_VerticalSlider") as FrameworkElement;

            // Applies the current Direction right away, because a value set before the template
            // existed had no parts to act on.
            OnDirectionChanged(Direction);
        }

        /// <summary>
        /// Gets or sets the orientation of the switch.
        /// </summary>
        /// <value>The direction.</value>
        [Category("Layout")]
        public SwitchDirection Direction
        {
            get { return (SwitchDirection)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        /// <summary>
        /// Static callback shared by every instance; the sender is the switch whose Direction
        /// changed.
        /// </summary>
        private static void DirectionChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var switchControl = (BooleanSwitch)sender;
            // Skips the layout work when the old and new values are equal.
            if ((SwitchDirection)args.OldValue != (SwitchDirection)args.NewValue)
            {
                switchControl.OnDirectionChanged((SwitchDirection)args.NewValue);
            }
        }

        /// <summary>
        /// Called when the direction for this switch changes.
        /// </summary>
        /// <param name="direction">The switch direction.</param>
        protected virtual void OnDirectionChanged(SwitchDirection direction)
        {
            // All three parts must be present; before a template is applied, or when one is
            // missing, this does nothing.
            if (_layoutRoot != null && _horizontalPart != null && _verticalPart != null)
            {
                if (direction == SwitchDirection.Horizontal)
                {
                    // The Contains check keeps the part from being added twice when the direction
                    // is applied again, for example by a second template apply.
                    if (!_layoutRoot.Children.Contains(_horizontalPart))
                    {
                        _layoutRoot.Children.Add(_horizontalPart);
                    }
                    // Removing a part that is not a child leaves the collection unchanged, so this
                    // is harmless when the vertical part is already gone.
                    _layoutRoot.Children.Remove(_verticalPart);
                }
                else
                {
                    // Vertical is the default as well as the fallback for any value other than
                    // Horizontal.
                    if (!_layoutRoot.Children.Contains(_verticalPart))
                    {
                        _layoutRoot.Children.Add(_verticalPart);
                    }
                    _layoutRoot.Children.Remove(_horizontalPart);
                }
            }
        }
    }
}
