using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using System.Windows.Input;
using System.Windows.Markup;
using NationalInstruments.Core.Localization.Restricted;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Description for RibbonGroup.
    /// </summary>
    public class RibbonGroup : Divelements.SandRibbon.RibbonGroup
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand),
                typeof(RibbonGroup), new PropertyMetadata(null, OnCommandPropertyChanged));

        public static readonly DependencyProperty CommandParameterProperty = 
            DependencyProperty.Register("CommandParameter", typeof(object), 
                typeof(RibbonGroup), new PropertyMetadata(null, OnCommandParameterPropertyChanged));

        private static void OnCommandPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            RibbonGroup group = d as RibbonGroup;
            // The property is registered with RibbonGroup as owner, so d is expected to be a
            // RibbonGroup.
            group.UpdateFromCommand();
        }

        private static void OnCommandParameterPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            RibbonGroup group = d as RibbonGroup;
            // A parameter change only re-applies the header and image from the command; the
            // parameter itself is not used there.
            group.UpdateFromCommand();
        }

        public RibbonGroup()
        {
            Style = ThemeHelpers.GetThemeStyle(typeof (Divelements.SandRibbon.RibbonGroup));

            string itemsPanelTemplate =
                   "<ItemsPanelTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'"
                   + " xmlns:ribbon='clr-namespace:Divelements.SandRibbon;assembly=Divelements.SandRibbon'>"
                   + "<ribbon:CollapsiblePanel/></ItemsPanelTemplate>";
            // Items are arranged on SandRibbon's CollapsiblePanel; the template is parsed from
            // XAML at construction.
            ItemsPanel = (ItemsPanelTemplate) XamlReader.Parse(itemsPanelTemplate);

            // Reduction variants go Medium, Small, Collapsed, with the third argument rising 0, 1,
            // 2 in that order.
            Variants.Add(new GroupVariant(this, RibbonGroupVariant.Medium, 0));
            Variants.Add(new GroupVariant(this, RibbonGroupVariant.Small, 1));
            Variants.Add(new GroupVariant(this, RibbonGroupVariant.Collapsed, 2));
            
            Loaded += RibbonGroup_Loaded;
        }

        /// <summary>
        /// The items associated with the ribbon.  Allows someone to use the designer more easily
        /// </summary>
        public ItemCollection Controls
        {
            get
            {
                return base.Items;
            }
        }

        /// <summary>
        /// The command associated with the ribbon.  Used for saving off information about the title and icon
        /// </summary>
        public RibbonCommand Command
        {
            get
            {
                // Any stored ICommand that is not a RibbonCommand reads back as null, and
                // UpdateFromCommand then changes nothing.
                return GetValue(CommandProperty) as RibbonCommand;
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Gets/Sets the command parameter - just uses the command parameter as a backing store.
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Updates the command
        /// </summary>
        private void UpdateFromCommand()
        {
            // With no command, the current Header and Image are left as they are.
            if (Command != null)
            {
                Header = Command.LabelTitle;
                Image = Command.LargeImageSource;
            }
        }

        /// <summary>
        /// The loaded event handler
        /// </summary>
        private void RibbonGroup_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once. A localized string found here overrides a header taken from the command
            // earlier, while later command changes override it again.
            Loaded -= RibbonGroup_Loaded;
            // if we have a localized string for the type, then set the header based on that
            string localizedString = LocalizationHelpers.GetLocalizedString(GetType());
            if (localizedString != null)
            {
                Header = localizedString;
            }
        }

    }
}
