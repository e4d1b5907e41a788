using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control for getting password input from the user
    /// </summary>
    [System.ComponentModel.DefaultProperty("Password")]
    [TemplatePart(Name = "PART_RenderedTextElement", Type = typeof(RenderedTextElement))]
    public class LVPasswordBox : Control
    {
        /// <summary>
        /// Specifies the string to display as a password
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register("Password", typeof(string), typeof(LVPasswordBox),
            new PropertyMetadata(null, PasswordChangedShim));

        /// <summary>
        /// Specifies the character to display in place of the typed text
        /// </summary>
        public static readonly DependencyProperty MaskCharacterProperty =
            DependencyProperty.Register("MaskCharacter", typeof(char), typeof(LVPasswordBox), new PropertyMetadata('•'));

        /// <summary>
        /// Specifies if the control is read only
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(LVPasswordBox), new PropertyMetadata(false));

        static LVPasswordBox()
        {
            // Without this override the control would pick up the inherited style instead of its
            // own themed template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVPasswordBox), new FrameworkPropertyMetadata(typeof(LVPasswordBox)));
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This stays null when the template has no PART_RenderedTextElement, and layout then
            // falls back to the base Control behavior.
            _privateBackingFieldForProperty_RenderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;
        }

        /// <summary>
        /// Gets or Sets the string to display as a password
        /// </summary>
        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        /// <summary>
        /// This runs for every Password change, including the first set away from the default of
        /// null.
        /// </summary>
        private static void PasswordChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVPasswordBox)d).OnPasswordChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Gets or Sets the character to display in place of the typed text.
        /// </summary>
        public char MaskCharacter
        {
            get { return (char)GetValue(MaskCharacterProperty); }
            set { SetValue(MaskCharacterProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the IsReadOnly Property.
        /// </summary>
        /// <remarks>
        /// Setting this value to read-only let your password text be read via Automation and scripting, but not changed by the users.
        /// </remarks>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        private RenderedTextElement _privateBackingFieldForProperty_RenderedTextElement;
        private RenderedTextElement RenderedTextElement
        {
            get
            {
                return _privateBackingFieldForProperty_RenderedTextElement;
            }
        }

        /// <summary>
        /// Provides notification that the password has changed
        ///</summary>
        public event EventHandler<ValueChangedEventArgs<string>> PasswordChanged;

        /// <summary>
        /// Called when PasswordChanged has changed
        /// </summary>
        /// <param name="e">Provides information about the event</param>
        protected virtual void OnPasswordChanged(ValueChangedEventArgs<string> e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

            EventHandler<ValueChangedEventArgs<string>> handler = PasswordChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Every change is reported as Programmatic, whether it came from code, a binding or a
        /// style.
        /// </summary>
        private void OnPasswordChanged(string oldValue, string newValue)
        {
            OnPasswordChanged(new ValueChangedEventArgs<string>(oldValue, newValue, PropertyChangeSource.Programmatic));
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size constraint)
        {
            // The base result is kept only when the template has no text element. Otherwise the
            // guideline layout supplies the size.
            Size result = base.MeasureOverride(constraint);

            if (RenderedTextElement != null)
            {
                // Background images are passed in so their nine-grid margins count toward the
                // desired size along the guidelines.
                result = GetLayout(GetRenderDataForLayout(), RenderedTextElement.ToEnumerable(), constraint).MeasureAll();
            }

            return result;
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size result = arrangeBounds;
            if (RenderedTextElement != null)
            {
                // Arranging only positions the text element, so no render data is needed here. The
                // images are drawn in OnRender.
                GetLayout(Enumerable.Empty<NineGridData>(), RenderedTextElement.ToEnumerable(), arrangeBounds).ArrangeAll();
            }
            else
            {
                result = base.ArrangeOverride(arrangeBounds);
            }

            return result;
        }

        /// <inheritdoc/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // With the full template the visuals come from the template's own elements, so nothing
            // is drawn here.
            if (!this.ShouldRenderFastTemplate())
            {
                return;
            }

            List<NineGridData> toRender = GetRenderDataForLayout();
            // With no background images there is nothing to draw, and building a layout would be
            // wasted work.
            if (toRender.Any())
            {
                GetLayout(toRender, Enumerable.Empty<FrameworkElement>(), RenderSize).RenderAll(this, drawingContext);
            }
        }

        /// <inheritdoc />
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Keyboard focus events also reach this control when a descendant takes focus. The
            // IsKeyboardFocused check below acts only when the control itself holds focus.
            base.OnGotKeyboardFocus(e);

            // If this control is not read-only, pass the focus on to the template, backward when entered with a backtab from inside it.
            if (IsKeyboardFocused && !IsReadOnly)
            {
                // Shift+Tab from a descendant lands here on its way out. Moving Next would push
                // focus straight back inside and trap it.
                FocusNavigationDirection direction = e.KeyboardDevice.IsKeyDown(Key.Tab) && KeyboardHelpers.IsShiftKeyDown() && IsAncestorOf(e.OldFocus.AssertType<DependencyObject>())
                    ? FocusNavigationDirection.Previous
                    : FocusNavigationDirection.Next;

                MoveFocus(new TraversalRequest(direction));
            }
        }

        private GuidelineLayout GetLayout(IEnumerable<NineGridData> renderData, IEnumerable<FrameworkElement> frameworkElements, Size size)
        {
            return GuidelineLayout.BeginLayout(renderData,
                frameworkElements,
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
                size);
        }

        private List<NineGridData> GetRenderDataForLayout()
        {
            // A new list is built on each call, so callers may change it freely.
            List<NineGridData> toRender = new List<NineGridData>();

            RenderDataCollection backgroundImage = CommonRenderProperties.GetBackgroundImage(this);
            if (backgroundImage == null)
            {
                // No background image gives an empty list, and OnRender then draws nothing.
                return toRender;
            }

            backgroundImage.DataSource.SafeForEach<NineGridData>(toRender.Add);
            return toRender;
        }
    }
}
