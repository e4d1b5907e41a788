/*
 * A radio button that opens a popup menu. Pressing the left mouse button sets PopupIsOpen, and the
 * mouse leaving the popup's content clears it. The template must supply a Popup named PART_Popup,
 * which OnApplyTemplate looks up to attach the leave handler. The code never sets the popup's
 * IsOpen directly; it only changes PopupIsOpen, so whatever shows the popup has to follow that
 * property. Three commands with matching label texts are stored as dependency properties, and
 * PenToggleButton adds a PenSize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    [TemplatePart(Name="PART_Popup", Type=typeof(Popup))]
    public class PopupToggleButton : RadioButton
    {
        /// <summary>
        /// Set from the template in OnApplyTemplate, and null until the template has been applied.
        /// </summary>
        Popup menuPopup;

        public PopupToggleButton()
        {
            
        }

        /// <summary>
        /// Defaults to false, so the popup starts closed as far as this flag is concerned.
        /// </summary>
        public static readonly DependencyProperty PopupIsOpenProperty =
        DependencyProperty.Register("PopupIsOpen", typeof(bool), typeof(PopupToggleButton),
            new PropertyMetadata(false));
        public bool PopupIsOpen
        {
            get { return (bool)GetValue(PopupIsOpenProperty); }
            set { SetValue(PopupIsOpenProperty, value); }
        }

        /// <summary>
        /// Requires a PART_Popup that has a Child; if either is missing, this method throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            menuPopup = GetTemplateChild("PART_Popup") as Popup;
            menuPopup.Child.MouseLeave +=new System.Windows.Input.MouseEventHandler(Child_MouseLeave);
        }

        /// <summary>
        /// Runs the base button handling first, then raises the flag on every left press, even when
        /// it is already set.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            PopupIsOpen = true;
        }

        /// <summary>
        /// Only leaving the popup's content clears the flag; leaving the button itself does not.
        /// </summary>
        void Child_MouseLeave(object sender, MouseEventArgs e)
        {
            PopupIsOpen = false;
        }


        /// <summary>
        /// First of three command slots. Each CommandNText property below is the label for the
        /// command with the same number.
        /// </summary>
        public static readonly DependencyProperty Command1Property =
        DependencyProperty.Register("Command1", typeof(ICommand), typeof(PopupToggleButton),
        new PropertyMetadata(null));
        public ICommand Command1
        {
            get { return (ICommand)GetValue(Command1Property); }
            set { SetValue(Command1Property, value); }
        }


        public static readonly DependencyProperty Command2Property =
        DependencyProperty.Register("Command2", typeof(ICommand), typeof(PopupToggleButton),
        new PropertyMetadata(null));
        public ICommand Command2
        {
            get { return (ICommand)GetValue(Command2Property); }
            set { SetValue(Command2Property, value); }
        }


        public static readonly DependencyProperty Command3Property =
        DependencyProperty.Register("Command3", typeof(ICommand), typeof(PopupToggleButton),
         new PropertyMetadata(null));
        public ICommand Command3
        {
            get { return (ICommand)GetValue(Command3Property); }
            set { SetValue(Command3Property, value); }
        }

        /// <summary>
        /// Labels default to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty Command1TextProperty =
        DependencyProperty.Register("Command1Text", typeof(string), typeof(PopupToggleButton),
         new PropertyMetadata(string.Empty));
        public string Command1Text
        {
            get { return (string)GetValue(Command1TextProperty); }
            set { SetValue(Command1TextProperty, value); }
        }

        public static readonly DependencyProperty Command2TextProperty =
        DependencyProperty.Register("Command2Text", typeof(string), typeof(PopupToggleButton),
         new PropertyMetadata(string.Empty));
        public string Command2Text
        {
            get { return (string)GetValue(Command2TextProperty); }
            set { SetValue(Command2TextProperty, value); }
        }

        public static readonly DependencyProperty Command3TextProperty =
        DependencyProperty.Register("Command3Text", typeof(string), typeof(PopupToggleButton),
         new PropertyMetadata(string.Empty));
        public string Command3Text
        {
            get { return (string)GetValue(Command3TextProperty); }
            set { SetValue(Command3TextProperty, value); }
        }
    }

    /// <summary>
    /// Popup button that also carries a PenSize, which defaults to Small.
    /// </summary>
    public class PenToggleButton : PopupToggleButton
    {
        public PenToggleButton()
        {
            
        }
        public static readonly DependencyProperty PenSizeProperty =
        DependencyProperty.Register("PenSize", typeof(PenSize), typeof(PenToggleButton),
        new PropertyMetadata(PenSize.Small));
        public PenSize PenSize
        {
            get { return (PenSize)GetValue(PenSizeProperty); }
            set { SetValue(PenSizeProperty, value); }
        }
    }
}
