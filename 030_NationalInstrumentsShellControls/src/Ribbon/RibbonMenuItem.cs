using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Divelements.SandRibbon;
using NationalInstruments.Core;
using NationalInstruments.Core.ValueConverters;
using System.Windows.Data;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A menu item with radio button behavior, to be used in a Gallery popup or
    /// as a standalone in SplitButton or SplitToggleButton.
    /// </summary>
    /// <remarks>
    /// Refererence: http://msdn.microsoft.com/en-us/library/ms743701.aspx
    /// </remarks>
    public class RibbonMenuItem : Divelements.SandRibbon.MenuItem, ICheckableCommandParameter
    {
        /// <summary>
        /// Held in a plain field, not a dependency property, so Command cannot be data-bound.
        /// </summary>
        ICommand _command;
        EventHandler _canExecuteEventHandler;
        TextBlock _textContent;

        /// <summary>
        /// Create a simple binding on a specified propertyPath, using IsEqualConverter.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static RibbonMenuItem Create(string text, string propertyPath, object value)
        {
            return Create(text, propertyPath, null, value);
        }

        // This static method creates a radio button-like item for use in
        // a RibbonMenuButton, that uses a data binding to
        // synchronize a global AND/OR state and visibility/collapse of elements.
        public static RibbonMenuItem Create(string text, string propertyPath, ImageSource imageSource, object value)
        {
            // IsChecked is two-way bound through IsEqualConverter with value as its parameter.
            // Activation sets IsChecked true, which hands true back through the converter.
            RibbonMenuItem menu = new RibbonMenuItem();
            Binding isEqualBinding = new Binding(propertyPath);
            isEqualBinding.Converter = new IsEqualConverter();
            isEqualBinding.ConverterParameter = value;
            isEqualBinding.Mode = BindingMode.TwoWay;
            menu.SetBinding(Divelements.SandRibbon.MenuItem.IsCheckedProperty, isEqualBinding);
            menu.Image = imageSource;
            menu.Text = text;
            menu.Activate += AutoCheck_Activate;
            return menu;
        }

        public RibbonMenuItem()
        {
            DefaultStyleKey = typeof(RibbonMenuItem);
            // An explicitly set Style takes precedence over the default style looked up by
            // DefaultStyleKey.
            Style = ThemeHelpers.GetThemeStyle(typeof(Divelements.SandRibbon.MenuItem));
            // Only Large makes Command prefer LargeImageSource. Size must be set before Command
            // for that choice to apply.
            Size = RibbonItemSize.Medium;
            _textContent = new TextBlock();
            // The label follows Text even while Content holds a popup, because UpdateContent shows
            // this TextBlock in that case.
            _textContent.SetBinding(TextBlock.TextProperty, new Binding("Text") { Source = this });
            Content = _textContent;
        }

        public RibbonItemSize Size { get; set; }

        #region Click Event

        /// <summary>
        /// Identifies the <see cref="RibbonMenuItem.Click"/> event.
        /// </summary>
        public static readonly RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RibbonMenuItem));

        /// <summary>
        /// Occurs when this menu item is activated.  This is a routed event.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        #endregion

        #region Popup and Items Properties

        /// <summary>
        /// Returns an instance of RibbonPopup.
        /// </summary>
        public RibbonPopup Popup
        {
            get
            {
                // The popup is created lazily when Content is empty or holds the default text
                // label. Any other Content makes Popup, and therefore Items, null.
                if (Content == null || Content == _textContent)
                {
                    Content = new RibbonPopup();
                }
                return Content as RibbonPopup;
            }
        }

        /// <summary>
        /// Gets the <see cref="ItemCollection"/> that contains the popup's items.
        /// </summary>
        public ItemCollection Items
        {
            get
            {
                if (Popup != null)
                {
                    return Popup.Items;
                }
                return null;
            }
        }

        #endregion

        private static void AutoCheck_Activate(object sender, ActivateEventArgs e)
        {
            RibbonMenuItem item = sender as RibbonMenuItem;
            item.IsChecked = true;
        }

        protected override void OnActivate(ActivateEventArgs e)
        {
            // First do the RoutedEvent
            base.OnActivate(e);

            // Order: the base activation, then the routed Click, then the command. A RoutedCommand
            // gets this item as target, while any other ICommand gets only the parameter.
            RaiseEvent(new RoutedUIEventArgs(ClickEvent, this));

            // Now execute the command (if any)
            RoutedCommand rcmd = Command as RoutedCommand;
            if (rcmd != null)
            {
                rcmd.Execute(CommandParameter, this);
            }
            else if (Command != null)
            {
                Command.Execute(CommandParameter);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateContent(Content);
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // The presenter is updated before the base handler runs. Before the template exists,
            // the lookup finds nothing and OnApplyTemplate repeats the update.
            UpdateContent(newContent);
            base.OnContentChanged(oldContent, newContent);
        }

        void UpdateContent(object newContent)
        {
            ContentPresenter contentHost = (ContentPresenter)GetTemplateChild("ContentPresenter");
            if (contentHost != null)
            {
                // A popup held in Content is never rendered inline. The presenter shows the text
                // label in its place.
                if (newContent is RibbonPopup)
                {
                    // Revert to our default content.
                    contentHost.Content = _textContent;
                }
                else
                {
                    // Assume they want their own content in the template.
                    contentHost.Content = newContent;
                }
            }
        }

        #region Convenience Properties

        /// <summary>
        /// Gets/Sets a string label to display for this item.
        /// </summary>
        public string Header
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Gets/sets the command associated to this IMenuItem or ActivateEventArgs.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                if (_command != null)
                {
                    _command.CanExecuteChanged -= _canExecuteEventHandler;
                    _canExecuteEventHandler = null;
                }
                _command = value;
                if (_command != null)
                {
                    _canExecuteEventHandler = CanExecuteChanged;
                    _command.CanExecuteChanged += _canExecuteEventHandler;
                    UpdateCanExecute();

                    // Initialize ourselves based on our command.
                    RibbonCommand rc = _command as RibbonCommand;
                    if (rc != null)
                    {
                        // A non-null LabelTitle, even an empty one, overrides Text. "xxx" is used
                        // only when Text is also empty.
                        if (rc.LabelTitle != null)
                        {
                            //Always Display the LabelTitle if the RibbonCommand doesn't have Null LabelTitle.
                            Text = rc.LabelTitle;
                        }
                        else if (string.IsNullOrEmpty(Text))
                        {
                            // Set it to something to indicate it is not set.
                            Text = "xxx";
                        }
                        // Image priority is large (only at Large size), then small, then the
                        // placeholder, and the placeholder only when no image is set yet.
                        if (rc.LargeImageSource != null && (Size == RibbonItemSize.Large))
                        {
                            Image = rc.LargeImageSource;
                        }
                        else if (rc.SmallImageSource != null)
                        {
                            Image = rc.SmallImageSource;
                        }
                        else if (Image == null)
                        {
                            Image = ResourceHelpers.LoadBitmapImage(this,
                                "UserInterface/Images/placeholder_16x16.png");
                        }
                    }
                }
            }
        }
        #endregion

        #region CanExecuteChanged Code

        void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        private void UpdateCanExecute()
        {
            // CanExecute receives this item rather than CommandParameter. This runs when a command
            // is assigned and on CanExecuteChanged.
            IsEnabled = Command.CanExecute(this);
        }

        /// <summary>
        /// Lets the item act as its own checkable parameter. Both members forward to the existing
        /// properties.
        /// </summary>
        object ICheckableCommandParameter.Parameter
        {
            get
            {
                return CommandParameter;
            }
            set
            {
                CommandParameter = value;
            }
        }

        bool ICheckableCommandParameter.IsChecked
        {
            get
            {
                return IsChecked;
            }
            set
            {
                IsChecked = value;
            }
        }

        #endregion
    }
}
