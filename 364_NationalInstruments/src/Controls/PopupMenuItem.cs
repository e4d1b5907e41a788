using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A menu item that supports opening a popup when clicked with nested items.
    /// </summary>
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Control needs to couple to many types")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Control needs to inherit from many types")]
    public class PopupMenuItem : MenuItem, ICommandSourceParent, ICommandSourceEx
    {
        private Popup _popup;

        #region Dependency Properties

        /// <summary>
        /// Identifies the RecognizesAccessKeys dependency property.
        /// </summary>
        public static readonly DependencyProperty RecognizesAccessKeysProperty = DependencyProperty.Register("RecognizesAccessKeys", typeof(bool), typeof(PopupMenuItem), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the HighlightCheckedStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightCheckedStyleProperty = DependencyProperty.Register("HighlightCheckedStyle", typeof(bool), typeof(PopupMenuItem), new PropertyMetadata(true));

        #endregion

        #region Property Accessors
        /// <summary>
        /// Gets or sets whether or not the header text recognizes access keys.  Default value is true.
        /// </summary>
        public bool RecognizesAccessKeys
        {
            get { return (bool)GetValue(RecognizesAccessKeysProperty); }
            set { SetValue(RecognizesAccessKeysProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the item shows an icon (351's event type menu headers show none). Default value is true.
        /// </summary>
        public bool ShowIcon { get; set; } = true;

        /// <summary>
        /// Gets or sets whether or not to use the highlighted checked style.
        /// </summary>
        public bool HighlightCheckedStyle
        {
            get { return (bool)GetValue(HighlightCheckedStyleProperty); }
            set { SetValue(HighlightCheckedStyleProperty, value); }
        }
        #endregion

        #region Construction

        static PopupMenuItem()
        {
            CommandProperty.OverrideMetadata(typeof(PopupMenuItem), new FrameworkPropertyMetadata(BaseCommandParameter.HandleCommandChanged));
            CommandParameterProperty.OverrideMetadata(typeof(PopupMenuItem), new FrameworkPropertyMetadata(BaseCommandParameter.HandleCommandParameterChanged));
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PopupMenuItem() : this(false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="highlightStyle">Whether or not to use the highlighted checked style.  False should be used if
        /// the template that contains the item renders the checked item state.</param>
        public PopupMenuItem(bool highlightStyle)
        {
            // Each item owns its own ItemsEnumerableCommandParameter. All the bindings below read
            // through CommandParameter, so it must exist before they are set.
            CommandParameter = new ItemsEnumerableCommandParameter();
            // These bindings use paths on this element's own CommandParameter. Replacing
            // CommandParameter later, as Detach does with null, leaves the bindings in place, and
            // they resolve against the new object.
            BindCommandParameter();
            // The constructor sets this locally, so it overrides the registered default of true.
            // The parameterless constructor passes false, so items created by Create or the
            // factory start without the highlighted style.
            HighlightCheckedStyle = highlightStyle; 
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
		public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _popup = GetTemplateChild("PART_Popup") as Popup;
            if (_popup != null)
            {
                // The item stays open on click only when the template supplies PART_Popup, so
                // clicking it opens the nested popup instead of closing the menu.
                StaysOpenOnClick = true;
            }
        }

        /// <summary>Invoked when an unhandled <see cref="E:System.Windows.Input.Keyboard.KeyDown"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                FocusNavigationDirection focusDirection = e.Key == Key.Up ? FocusNavigationDirection.Up : FocusNavigationDirection.Down;
                // If focus navigation would land on this same item, marking the key handled stops
                // the move from being retried over and over.
                if (PredictFocus(focusDirection) == this)
                {
                    // We are already the predicted focus leaving this as something other than Null or Last can cause infinite loops
                    e.Handled = true;
                }
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Binds the data for the children items.
        /// </summary>
        public void BindCommandParameter()
        {
            // The child items are the parameter's Items. Each one is shown through a new
            // PopupMenuItem made by the converter, so nesting continues to any depth.
            var dataBind = new Binding("CommandParameter.Items")
            {
                Converter = new CommandToCommandSourceConverter(cp => new PopupMenuItem()),
                Source = this
            };

            SetBinding(ItemsSourceProperty, dataBind);

            // TwoWay lets edits to Header flow back into the parameter's label.
            dataBind = new Binding("CommandParameter.LabelTitle")
            {
                Source = this,
                Mode = BindingMode.TwoWay,
            };
            SetBinding(HeaderProperty, dataBind);

            dataBind = new Binding("CommandParameter.SmallImageSource")
            {
                Source = this,
                Mode = BindingMode.OneWay,
                Converter = new ImageSourceToSmallImageConverter()
            };
            SetBinding(IconProperty, dataBind);

            // The converter maps the nullable checked state to a plain bool for
            // MenuItem.IsChecked, and two-way lets user toggles reach the parameter.
            dataBind = new Binding("CommandParameter.IsChecked")
            {
                Source = this,
                Mode = BindingMode.TwoWay,
                Converter = new NullableToBooleanConverter()
            };
            SetBinding(IsCheckedProperty, dataBind);
            
            // Visible is turned into Visibility by the standard converter, which gives Collapsed
            // for false, so a hidden item takes no space.
            dataBind = new Binding("CommandParameter.Visible")
            {
                Source = this,
                Converter = new BooleanToVisibilityConverter()
            };
            SetBinding(VisibilityProperty, dataBind);

            dataBind = new Binding("CommandParameter.RecognizesAccessKeys")
            {
                Source = this
            };
            SetBinding(RecognizesAccessKeysProperty, dataBind);
        }
        #endregion Public Methods
        #region Command Registry
        /// <summary>
        /// Creates a new <see cref="PopupMenuItem"/> with the <see cref="ICommand"/> set.
        /// </summary>
        /// <param name="command">the command interface to map to a <see cref="PopupMenuItem"/></param>
        /// <returns>Will return a newly instantiated <see cref="PopupMenuItem"/></returns>
        public static PopupMenuItem Create(ICommandEx command)
        {
            return new PopupMenuItem
            {
                Command = command
            };
        }

        /// <summary>
        /// Creates a new <see cref="PopupMenuItem"/> with the <see cref="ICommand"/> set.
        /// </summary>
        /// <param name="command">the command interface to map to a <see cref="PopupMenuItem"/></param>
        /// <param name="commandParameter">the command param</param>
        /// <returns>Will return a newly instantiated <see cref="PopupMenuItem"/></returns>
        public static PopupMenuItem Create(ICommandEx command, object commandParameter)
        {
            var popupMenuItem = new PopupMenuItem
            {
                Command = command
            };
            ((BaseCommandParameter)popupMenuItem.CommandParameter).Parameter = commandParameter;
            return popupMenuItem;
        }
        #endregion
        #region Public Methods
        public void AddItem(ICommandSourceEx item)
        {
            Items.Add(item);
        }

        public void InsertItem(ICommandSourceEx item, int insertIndex) =>
            Items.Insert(insertIndex, item);

        public void RemoveItem(ICommandSourceEx item) =>
            Items.Remove(item);
        #endregion
        #region ICommandSource Implementations
        /// <summary>
        /// Command Label title
        /// </summary>
        public string Label => Command == null ? Header as string : ((ICommandEx)Command).LabelTitle;
        #endregion ICommandSource Implementations

        #region ICommandSourceParent Implementations

        /// <summary>
        /// The cast throws when enumerated if any item is not an ICommandSourceEx.
        /// </summary>
        IEnumerable<ICommandSourceEx> ICommandSourceParent.Items => Items.Cast<ICommandSourceEx>();
        #endregion ICommandSourceParent Implementations

        #region ICommandSourceEx Implementations

        ICommand ICommandSourceEx.Command
        {
            get { return Command; }
            set { Command = value; }
        }

        object ICommandSourceEx.CommandParameter
        {
            get { return CommandParameter; }
            set { CommandParameter = value; }
        }

        IInputElement ICommandSourceEx.CommandTarget
        {
            get { return CommandTarget; }
            set { CommandTarget = value; }
        }
        #endregion ICommandSourceEx Implementations
    }

    #region Popup Command Visual Factory
    public class PopupMenuItemFactory : ICommandVisualFactory
    {
        private static readonly Lazy<PopupMenuItemFactory> _forContextMenuInstance = new Lazy<PopupMenuItemFactory>();

        public static ICommandVisualFactory ForContextMenu => _forContextMenuInstance.Value;

        /// <include file='..\Utilities\VisualFactory.classdocs.xml' path='docs/method[@name="Attach"]/*' />
        public virtual void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // If the visual is not a PopupMenuItem, the 'as' cast gives null and the next line
            // throws NullReferenceException.
            var commandSourceForVisual = GetCommandSourceForVisual(visual) as PopupMenuItem;
            commandSourceForVisual.Command = command;
        }

        /// <summary>
        /// Reuse is allowed only between factories of exactly the same runtime type, so subclasses
        /// do not share visuals with this factory.
        /// </summary>
        public bool CanReuse(ICommandVisualFactory other)
            => other.GetType() == GetType();

        /// <include file='..\Utilities\VisualFactory.classdocs.xml' path='docs/method[@name="Create"]/*' />
        public PlatformVisual Create(ICommandCreateContext context)
        {
            return new PopupMenuItem();
        }

        /// <include file='..\Utilities\VisualFactory.classdocs.xml' path='docs/method[@name="Detach"]/*' />
        public virtual void Detach(PlatformVisual visual)
        {
            // This type isn't pooled, so we don't have to clear visuals, but the tests depend on these setting to null
            var commandSourceForVisual = GetCommandSourceForVisual(visual) as PopupMenuItem;

            commandSourceForVisual.Command = null;
            // Clearing the parameter drops the item's ItemsEnumerableCommandParameter. The bound
            // properties then lose their source values until a new parameter is set.
            commandSourceForVisual.CommandParameter = null;
        }

        public ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual)
        {
            return visual.AsType<ICommandSourceEx>();
        }
    }
    #endregion
}
