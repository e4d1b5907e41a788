using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    ///     Swaps the template of a control to an interactive template while the mouse is over the control or the
    ///     control has focus, and back to its normal template afterwards.
    /// </summary>
    public class InteractiveTemplateBehavior
    {
        #region Instance Fields

        private Control _targetControl;
        private bool _switchingToFast;
        private ControlTemplate _normalTemplate;
        private bool _inInteractive;
        private bool _isLogicalFocusWithin;
        private bool _forceInteractiveTemplate;

        #endregion

        #region Template Management

        /// <summary>
        ///     Identifies the  <see cref="DependencyProperty" />.
        /// </summary>
        public static readonly DependencyProperty InteractiveTemplateManagerProperty = DependencyProperty.RegisterAttached(
            "InteractiveTemplateManager", typeof(InteractiveTemplateBehavior), typeof(InteractiveTemplateBehavior));

        /// <summary>
        ///     Identifies the  <see cref="DependencyProperty" />.
        /// </summary>
        public static readonly DependencyProperty ForceInteractiveTemplateProperty =
            DependencyProperty.RegisterAttached(
                "ForceInteractiveTemplate", typeof(bool), typeof(InteractiveTemplateBehavior),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits,
                    HandleForceInteractiveTemplateChanged));

        /// <summary>
        ///     Identifies the  <see cref="DependencyProperty" />.
        /// </summary>
        public static readonly DependencyProperty InteractiveTemplateProperty = DependencyProperty.RegisterAttached(
            "InteractiveTemplate", typeof(ControlTemplate), typeof(InteractiveTemplateBehavior),
            new FrameworkPropertyMetadata(null, HandleInteractiveTemplateChanged));

        /// <summary>
        ///     Object element.
        /// </summary>
        /// <param name="element">The control.</param>
        public static InteractiveTemplateBehavior GetInteractiveTemplateManager(DependencyObject element)
        {
            return element.GetValue(InteractiveTemplateManagerProperty) as InteractiveTemplateBehavior;
        }

        /// <summary>
        ///     Object element.
        /// </summary>
        /// <param name="element">The control.</param>
        /// <param name="manager">The <see cref="InteractiveTemplateBehavior" />.</param>
        public static void SetInteractiveTemplateManager(DependencyObject element,
            InteractiveTemplateBehavior manager)
        {
            element.SetValue(InteractiveTemplateManagerProperty, manager);
        }

        /// <summary>
        ///     Gets whether to force the use of the interactive template.
        /// </summary>
        /// <param name="element">The control.</param>
        public static bool GetForceInteractiveTemplate(DependencyObject element)
        {
            return (bool)element.GetValue(ForceInteractiveTemplateProperty);
        }

        /// <summary>
        ///     Sets whether to force the use of the interactive template.
        /// </summary>
        /// <param name="element">The control.</param>
        /// <param name="forceInteractiveTemplate">
        ///     Whether or not to force the use of the interactive template. <b>true</b>
        ///     indicates to force the interactive template.
        /// </param>
        /// <remarks>
        ///     It is recommended that this is only used on controls that are always visible, and not on controls that are
        ///     used to indicate something temporarily.
        /// </remarks>
        public static void SetForceInteractiveTemplate(DependencyObject element, bool forceInteractiveTemplate)
        {
            element.SetValue(ForceInteractiveTemplateProperty, forceInteractiveTemplate);
        }

        /// <summary>
        /// Setting a template creates at most one behavior for each control. Clearing it unhooks
        /// that behavior's handlers and removes the behavior.
        /// </summary>
        private static void HandleInteractiveTemplateChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var targetControl = sender as Control;
            if (targetControl == null)
            {
                return;
            }

            if (e.NewValue != null)
            {
                if (GetInteractiveTemplateManager(targetControl) == null)
                {
                    SetInteractiveTemplateManager(targetControl, new InteractiveTemplateBehavior(targetControl));
                }
            }
            else
            {
                var manager = GetInteractiveTemplateManager(targetControl);
                if (manager != null && manager._inInteractive)
                {
                    manager._inInteractive = false;
                    targetControl.Template = manager._normalTemplate;
                }

                RemoveEventHandlers(targetControl);

                SetInteractiveTemplateManager(targetControl, null);
            }

            targetControl.InvalidateVisual();
        }

        /// <summary>
        /// Unhooks every handler the constructor attached, and clears the logical-focus flag so a
        /// detached behavior does not count as focused.
        /// </summary>
        private static void RemoveEventHandlers(Control control)
        {
            var interactiveTemplateBehavior = GetInteractiveTemplateManager(control);
            if (interactiveTemplateBehavior == null)
            {
                return;
            }

            control.MouseEnter -=
                interactiveTemplateBehavior.TrySwapTemplates;
            control.MouseLeave -=
                interactiveTemplateBehavior.TrySwapTemplates;
            control.GotFocus -=
                interactiveTemplateBehavior.GotFocus;
            control.LostFocus -=
                interactiveTemplateBehavior.LostFocus;
            control.GotKeyboardFocus -=
                interactiveTemplateBehavior.TrySwapTemplates;
            control.LostKeyboardFocus -=
                interactiveTemplateBehavior.TrySwapTemplates;
            interactiveTemplateBehavior._isLogicalFocusWithin = false;
        }

        /// <summary>
        /// Logical focus is tracked separately because it can sit inside the control without
        /// IsFocused or keyboard focus being set.
        /// </summary>
        private void GotFocus(object sender, RoutedEventArgs e)
        {
            _isLogicalFocusWithin = true;
            TrySwapTemplates(sender, e);
        }

        private void LostFocus(object sender, RoutedEventArgs e)
        {
            _isLogicalFocusWithin = false; TrySwapTemplates(sender, e);
        }

        /// <summary>
        /// The property inherits, so a value set on an ancestor reaches descendant controls, and
        /// each Control gets a behavior created on demand.
        /// </summary>
        private static void HandleForceInteractiveTemplateChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as Control;
            if (control == null)
                return;

            var value = (bool)e.NewValue;
            var manager = GetInteractiveTemplateManager(control);
            if (manager == null)
            {
                manager = new InteractiveTemplateBehavior(control);
                SetInteractiveTemplateManager(control, manager);
            }

            // Setting false only stops forcing. The normal template comes back on the next swap
            // check.
            manager.ForceInteractiveTemplate = value;
        }

        /// <summary>
        ///     Gets the interactive template of the element.
        /// </summary>
        /// <param name="element">The control.</param>
        public ControlTemplate GetInteractiveTemplate(DependencyObject element)
        {
            return element.GetValue(InteractiveTemplateProperty) as ControlTemplate;
        }

        /// <summary>
        ///     Property that sets the mouse over interactive template for the object element.
        /// </summary>
        /// <param name="element">The control.</param>
        /// <param name="template">The <see cref="ControlTemplate" />.</param>
        public static void SetInteractiveTemplate(DependencyObject element, ControlTemplate template)
        {
            element.SetValue(InteractiveTemplateProperty, template);
        }

        #endregion

        #region Public Methods

        #region Constructor, Destructor, Initialization

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="targetControl">The target control.</param>
        /// <seealso cref="Control" />
        public InteractiveTemplateBehavior(Control targetControl)
        {
            // Each template swap is driven by input events. The constructor does no swap of its
            // own.
            _targetControl = targetControl;
            Dispatcher = _targetControl.Dispatcher;
            _targetControl.MouseEnter += TrySwapTemplates;
            _targetControl.MouseLeave += TrySwapTemplates;
            _targetControl.GotFocus += GotFocus;
            _targetControl.LostFocus += LostFocus;
            _targetControl.GotKeyboardFocus += TrySwapTemplates;
            _targetControl.LostKeyboardFocus += TrySwapTemplates;
        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets if the <see cref="TrySwapTemplate" /> as switched to <code>InteractiveTemplate</code>.
        /// </summary>
        public bool IsInInteractiveMode => _inInteractive;

        /// <summary>
        ///     Gets or sets whether the interactive template will be forced visible.
        /// </summary>
        public bool ForceInteractiveTemplate
        {
            get => _forceInteractiveTemplate;

            set
            {
                _forceInteractiveTemplate = value;

                if (_forceInteractiveTemplate)
                {
                    SwitchToInteractiveTemplate();
                }
            }
        }

        /// <summary>
        ///     Gets the <see cref="Dispatcher" /> that this template behavior is bound to.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        #endregion

        #region Interactive Template Swapping

        /// <summary>
        /// Takes EventArgs so one method can handle both the mouse and the focus routed events.
        /// </summary>
        private void TrySwapTemplates(object sender, EventArgs e)
        {
            TrySwapTemplate();
        }

        /// <summary>
        ///     Figures out if we need to swap whichever template is active (fast and interactive) by calling
        ///     <see cref="SwitchToInteractiveTemplate" /> or <see cref="SwitchToFastTemplate" /> as appropriate.
        /// </summary>
        public void TrySwapTemplate()
        {
            var shouldBeInteractive = GetShouldBeInteractive();
            // Switching back is only tried from interactive mode. It is deferred and checked again
            // before it is applied.
            if (_inInteractive && !shouldBeInteractive)
            {
                // Handles the mouse leaving
                SwitchToFastTemplate();
            }
            else if (shouldBeInteractive)
            {
                SwitchToInteractiveTemplate();
            }
        }

        /// <summary>
        /// Any focus, hover or force keeps the interactive template. An IInteractiveTemplateOwner
        /// can also hold it while it reports that it cannot switch yet.
        /// </summary>
        private bool GetShouldBeInteractive()
        {
            var owner = _targetControl as IInteractiveTemplateOwner;
            return _forceInteractiveTemplate
                   || _targetControl.IsKeyboardFocusWithin
                   || _targetControl.IsFocused
                   || _isLogicalFocusWithin
                   || _targetControl.IsMouseOver
                   || (owner != null && !owner.CanSwitchToFastTemplateNow);
        }

        /// <summary>
        ///     Switch to the interactive template. The template will be retrieved from
        ///     <see cref="InteractiveTemplateProperty" /> if it is set, otherwise the template is not changed.
        /// </summary>
        private void SwitchToInteractiveTemplate()
        {
            if (_inInteractive)
            {
                return;
            }

            // The normal template is saved before the null check, so it is updated even when no
            // interactive template is set.
            _normalTemplate = _targetControl.Template;
            var newTemplate = GetInteractiveTemplate(_targetControl);
            if (newTemplate == null)
            {
                return;
            }

            // Update the flag
            _inInteractive = true;

            // Invalidating visual cascades to Control's that inherit the template which need to swap their template too
            // (e.g. Link stroke colors)
            _targetControl.InvalidateVisual();
            _targetControl.Template = newTemplate;
            _targetControl.ApplyTemplate();

            // Update the layout right away if there are pending input events.
            if (ApplicationEventManagerHelpers.AreInputEventsPending)
            {
                _targetControl.UpdateLayout();
            }
        }

        /// <summary>
        /// The _switchingToFast flag keeps each behavior in the queue at most once until it is
        /// processed.
        /// </summary>
        private void SwitchToFastTemplate()
        {
            if (_switchingToFast || _forceInteractiveTemplate)
            {
                return;
            }

            _switchingToFast = true;

            // We enqueue the behavior into a list of templates to switch and defer our processing
            _templatesToSwitch.Enqueue(this);

            // If re were previously empty schedule processing
            if (_templatesToSwitch.Count == 1)
            {
                // Only the first item queued schedules the drain. Later items are picked up by the
                // chained calls in ProcessSwitchToFastTemplate.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, (Action<object>)(_ => ProcessSwitchToFastTemplate()), null);
            }
        }

        /// <summary>
        ///     Switches one pending behavior back to its normal template and schedules the next one while switches
        ///     are pending.
        /// </summary>
        private static void ProcessSwitchToFastTemplate()
        {
            if (_templatesToSwitch.Count == 0)
            {
                return;
            }

            // Dequeue the template
            var behavior = _templatesToSwitch.Dequeue();
            behavior.DoSwitchToFastTemplate();

            // Keep going if switch backs are pending
            if (_templatesToSwitch.Count != 0)
            {
                behavior.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,
                    (Action<object>)(_ => ProcessSwitchToFastTemplate()), null);
            }
        }

        private void DoSwitchToFastTemplate()
        {
            // Cleared first so a later mouse leave can queue this behavior again.
            _switchingToFast = false;

            // Controls that are unloaded, already back to normal, or interactive again since being
            // queued keep their current template.
            if (!_targetControl.IsLoaded)
            {
                return;
            }

            if (!_inInteractive)
            {
                return;
            }

            // we seem to be being asked to back off.
            if (GetShouldBeInteractive())
            {
                return;
            }

            // Update the flag
            _inInteractive = false;
            _targetControl.Template = _normalTemplate;
            _targetControl.InvalidateVisual();
        }

        // PRQA S 4600 ++
        private static Queue<InteractiveTemplateBehavior> _templatesToSwitch = new Queue<InteractiveTemplateBehavior>();
        // PRQA S 4600 --

        #endregion
    } // PRQA S 4230
}
