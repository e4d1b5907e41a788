using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class to support context menus.
    /// </summary>
    public static class ContextMenuSupport
    {
        /// <summary>
        /// Tunneled routed event for when we are about to build a context menu
        /// </summary>
        public static readonly RoutedEvent PreviewCreateContextMenuEvent = EventManager.RegisterRoutedEvent(
            "PreviewCreateContextMenu", RoutingStrategy.Tunnel, 
            typeof(EventHandler<CreateContextMenuRoutedEventArgs>),
            typeof(ContextMenuSupport));

        /// <summary>
        /// Bubbled routed event for when we are about to build a context menu
        /// </summary>
        public static readonly RoutedEvent CreateContextMenuEvent = EventManager.RegisterRoutedEvent(
            "CreateContextMenu", RoutingStrategy.Bubble,
            typeof(EventHandler<CreateContextMenuRoutedEventArgs>),
            typeof(ContextMenuSupport));

        /// <summary>
        /// AddPreviewCreateContextMenuHandler
        /// </summary>
        public static void AddPreviewCreateContextMenuHandler(PlatformVisual target, RoutedEventHandler handler)
        {
            target.AddHandler(PreviewCreateContextMenuEvent, handler);
        }
        /// <summary>
        /// RemovePreviewCreateContextMenuHandler
        /// </summary>
        public static void RemovePreviewCreateContextMenuHandler(PlatformVisual target, RoutedEventHandler handler)
        {
            target.RemoveHandler(PreviewCreateContextMenuEvent, handler);
        }
        /// <summary>
        /// AddCreateContextMenuHandler
        /// </summary>
        public static void AddCreateContextMenuHandler(PlatformVisual target, RoutedEventHandler handler)
        {
            target.AddHandler(CreateContextMenuEvent, handler);
        }
        /// <summary>
        /// RemoveCreateContextMenuHandler
        /// </summary>
        public static void RemoveCreateContextMenuHandler(PlatformVisual target, RoutedEventHandler handler)
        {
            target.RemoveHandler(CreateContextMenuEvent, handler);
        }

        /// <summary>
        /// RoutedContextMenu property
        /// </summary>
        public static readonly DependencyProperty IsRoutedContextMenuSupportEnabledProperty =
            DependencyProperty.RegisterAttached("IsRoutedContextMenuSupportEnabled", typeof(bool), typeof(ContextMenuSupport),
                new UIPropertyMetadata(false, OnEnabled));

        // this is pretty much attached property "internal metadata"
        private static readonly DependencyProperty _contextMenuRootBehaviorProperty =
            DependencyProperty.RegisterAttached("ContextMenuRootBehavior", typeof(ContextMenuRootBehavior), typeof(ContextMenuSupport));

        /// <summary>
        /// Creates a context menu for this input element based on mouse-right button.
        /// </summary>
        public static bool CreateContextMenu(MouseButtonEventArgs e)
        {
            // Uses the original source of the click so the menu targets the innermost element that
            // was hit.
            return CreateContextMenu(e, UIHelpers.GetOriginalSource(e));
        }

        /// <summary>
        /// Creates a context menu for this input element based on mouse-right button.
        /// </summary>
        public static bool CreateContextMenu(MouseButtonEventArgs e, PlatformVisual visual)
        {
            return CreateContextMenu(new CreateContextMenuRoutedEventArgs(
                visual, new UIPosition(visual, e)));
        }

        /// <summary>
        /// Creates a context menu for this input element based on key-up.
        /// </summary>
        public static bool CreateContextMenu(KeyEventArgs e, PlatformVisual source)
        {
            // A keyboard request has no pointer position, so it is marked as not coming from a
            // right-click.
            return CreateContextMenu(new CreateContextMenuRoutedEventArgs(source, UIPosition.InvalidPosition)
                              {FromRightClick=false}
                );
        }

        /// <summary>
        /// Creates a context menu for this input element based on mouse-right button.
        /// </summary>
        public static bool CreateContextMenu(PlatformVisual source, UIPosition position)
        {
            return CreateContextMenu(new CreateContextMenuRoutedEventArgs(source, position));
        }

        /// <summary>
        /// Creates a context menu for this input element. Raises the routed PreviewCreateContextMenu event then 
        /// the routed CreateContextMenu event.
        /// </summary>
        /// <param name="args">The event data for creating a context menu</param>
        /// <returns>True if a context menu was created, false otherwise.</returns>
        public static bool CreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
           IEnumerable<ICommandSourceEx> commands;
            return CreateContextMenuImp(args, out commands);
        }

        /// <summary>
        /// Creates a context menu for this input element. Raises the routed PreviewCreateContextMenu event then 
        /// the routed CreateContextMenu event.
        /// </summary>
        /// <param name="args">The event data for creating a context menu.</param>
        /// <param name="createdCommands">The list of commands that were created.  This is used by the GDSUI feature to be able
        /// to dispose of the non-returned commands</param>
        /// <returns>True if a context menu was created, false otherwise.</returns>
        public static bool CreateContextMenuImp(CreateContextMenuRoutedEventArgs args, out IEnumerable<ICommandSourceEx> createdCommands)
        {
            try
            {
                PlatformVisual source = PlatformVisual.CastToVisual(args.Source);
                // Cleared for keyboard requests so that later readers of the click position do not
                // pick up a stale mouse location.
                PlatformMouse.MouseRightButtonDownPosition
                    = args.FromRightClick?args.Position:UIPosition.InvalidPosition;
                // The same args object is reused for both events, so values set by preview
                // handlers are seen by bubble handlers.
                args.RoutedEvent = PreviewCreateContextMenuEvent;
                source.RaiseEvent(args);
                // Handling the preview event skips the bubble phase but still displays the menu
                // below.
                if (!args.Handled)
                {
                    args.RoutedEvent = CreateContextMenuEvent;
                    source.RaiseEvent(args);
                }
                // When a multi-selection is blocked, the method returns false with no commands
                // created.
                if (!ShouldPreventMultipleSelectionContextMenu(args))
                {
                    if (args.ViewModelSource != null )
                    {
                        // The view found for the view model becomes the menu's anchor instead of
                        // the element that raised the events.
                        source = ViewModelHelpers.FindView(args.ViewModelSource);
                    }

                    PopupMenuManager menuManager = args.MenuManager;
                    // A menu manager supplied by a handler is used as is; otherwise a new one is
                    // built for the source and selection.
                    if (menuManager == null)
                        menuManager = new PopupMenuManager(source,
                                                                  args.Selection);
                    menuManager.AddContextMenuCommands(args.CommandVisualFactoryPairs);
                    bool toReturn = menuManager.DisplayPopup(source, args);
                    createdCommands = menuManager.CommandSources;
                    return toReturn;
                }
            }
            catch (Exception e)
            when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Errors are logged rather than thrown, so a failed menu simply reports that
                // nothing was shown.
                Log.ReportErrorInternal(0x5F91C776, e);
            }
            createdCommands = Enumerable.Empty<ICommandSourceEx>();
            return false;
        }

        /// <summary>
        /// Test whether the context menu should be pevented due to multiple selection.
        /// </summary>
        public static bool ShouldPreventMultipleSelectionContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Count enumerates the whole selection; the selection must not be null.
            return !args.AllowMultipleSelectionContextMenu && args.Selection.Count() > 1;
        }

        /// <summary>
        /// Getter method for IsRoutedContextMenuSupportEnabledProperty dependency property
        /// </summary>
        public static bool GetIsRoutedContextMenuSupportEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRoutedContextMenuSupportEnabledProperty);
        }

        /// <summary>
        /// Setter method for IsRoutedContextMenuSupportEnabledProperty dependency property
        /// </summary>
        public static void SetIsRoutedContextMenuSupportEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRoutedContextMenuSupportEnabledProperty, value);
        }

        private static void OnEnabled(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var value = (bool)e.NewValue;

            if (d is not null)
            {
                // Setting true twice attaches a second behavior and overwrites the stored one,
                // which then cannot be detached.
                if (value)
                {
                    var behavior = new ContextMenuRootBehavior();
                    behavior.Attach(PlatformVisual.CastToVisual(d));
                    d.SetValue(_contextMenuRootBehaviorProperty, behavior);
                }
                else
                {
                    var behavior = d.GetValue(_contextMenuRootBehaviorProperty) as ContextMenuRootBehavior;
                    if (behavior is not null)
                    {
                        behavior.Detach(PlatformVisual.CastToVisual(d));
                        d.SetValue(_contextMenuRootBehaviorProperty, null);
                    }
                }
            }
        }

        #region Class ContextMenuRootBehavior

        private class ContextMenuRootBehavior
        {
            public ContextMenuRootBehavior()
            {
            }

            public void Attach(PlatformVisual visual)
            {
                // Attaching on the mouse button up event matches the usual timing of context menus
                // and leaves mouse-down to other handlers.
                visual.AsFrameworkElement.MouseRightButtonUp += HandleMouseRightButtonUp;
                visual.AsFrameworkElement.KeyDown += HandleKeyDown;
                visual.AsFrameworkElement.KeyUp += HandleKeyUp;
            }

            public void Detach(PlatformVisual visual)
            {
                visual.AsFrameworkElement.MouseRightButtonUp -= HandleMouseRightButtonUp;
                visual.AsFrameworkElement.KeyDown -= HandleKeyDown;
                visual.AsFrameworkElement.KeyUp -= HandleKeyUp;
            }

            void HandleKeyUp(object sender, KeyEventArgs e)
            {
                // The Apps key is handled on key-up rather than key-down.
                if (e.Key == Key.Apps)
                {
                    e.Handled = CreateContextMenu(e, PlatformVisual.CastToVisual(UIHelpers.GetOriginalSource(e)));
                }
            }

            void HandleKeyDown(object sender, KeyEventArgs e)
            {
                // Shift+F10 is handled through SystemKey, because WPF reports F10 as a system key.
                if (e.SystemKey == Key.F10 && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = CreateContextMenu(e, PlatformVisual.CastToVisual(UIHelpers.GetOriginalSource(e)));
                }
            }

            void HandleMouseRightButtonUp(object sender, MouseButtonEventArgs e)
            {
                PlatformVisual visual = UIHelpers.GetOriginalSource(e);
                e.Handled = CreateContextMenu(visual,
                                              new UIPosition(visual, e));
            }
        }

        #endregion
    }
}
