using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>How an info tip shows.</summary>
    public enum InfoTipBehavior
    {
        /// <summary>The info tip is hidden when it has nothing to show (no title).</summary>
        ConditionallyHide,

        /// <summary>The info tip always shows.</summary>
        AlwaysShow,

        /// <summary>The info tip shows its whole text at once (such as an item's full path), when it has one.</summary>
        AllAtOnce,

        /// <summary>The tip shows when its element is clicked (a disabled entry that tells why it is disabled).</summary>
        OnMouseClick,

        /// <summary>No behavior of its own: the same as <see cref="ConditionallyHide"/>.</summary>
        None = ConditionallyHide,
        // The name 259/390 use for the default behavior.
        Default = ConditionallyHide,

        /// <summary>Shown only while the text it is for is trimmed (351's probe cells, with <see cref="TrimmedTextInfoTipProvider"/>).</summary>
        ShowWhenTrimmed,
        // 371's line direction dialog: the default behavior.
        Normal = ConditionallyHide,
    }

    /// <summary>
    /// The content of an info tip: a title, an image and the help id of the item (read when the tip opens, so an id
    /// that depends on state is current). An element's tool tip shows it as its data context. Written new (declared in
    /// no part) from its callers in this folder and in 405's Design group.
    /// </summary>
    public class InfoTipProvider : INotifyPropertyChanged
    {
        private readonly Func<string> _getFullHelpId;

        /// <summary>Initializes a new instance of the <see cref="InfoTipProvider"/> class.</summary>
        public InfoTipProvider(string title, ImageSource image, Func<string> getFullHelpId)
            : this(title, image, getFullHelpId, InfoTipBehavior.ConditionallyHide)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="InfoTipProvider"/> class, without an image.</summary>
        public InfoTipProvider(string title, Func<string> getFullHelpId)
            : this(title, null, getFullHelpId)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="InfoTipProvider"/> class, for an item without help.</summary>
        public InfoTipProvider(string title, ImageSource image, InfoTipBehavior behavior)
            : this(title, image, null, behavior)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="InfoTipProvider"/> class.</summary>
        public InfoTipProvider(string title, ImageSource image, Func<string> getFullHelpId, InfoTipBehavior behavior)
        {
            Title = title;
            Image = image;
            _getFullHelpId = getFullHelpId;
            Behavior = behavior;
        }

        /// <summary>Gets the title.</summary>
        public virtual string Title { get; set; }

        /// <summary>Gets the image.</summary>
        public ImageSource Image { get; }

        /// <summary>Gets how the tip shows.</summary>
        public InfoTipBehavior Behavior { get; }

        /// <summary>Gets the description shown under the title, if any.</summary>
        public virtual string Description { get; private set; }

        /// <summary>Gets whether the tip shows its description alone, without its title (341's explicit tips with no
        /// title); without a description the title stands.</summary>
        public bool UseOnlyDescription { get; protected set; }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Tells the tip's bindings that a property of the provider changed (341's discovered hardware tips
        /// change their subtitle).</summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Gets the full help id of the item, empty when there is none.</summary>
        public virtual string HelpId => _getFullHelpId?.Invoke() ?? string.Empty;

        /// <summary>Gets a help id as the info tip uses it: the id, or empty when it names no topic (blank).</summary>
        /// <param name="fullHelpId">The full help id.</param>
        /// <returns>The id, or an empty string.</returns>
        protected static string ValidateHelpId(string fullHelpId)
        {
            return string.IsNullOrWhiteSpace(fullHelpId) ? string.Empty : fullHelpId;
        }

        /// <summary>Gets whether the tip shows: always for <see cref="InfoTipBehavior.AlwaysShow"/>, otherwise only with
        /// a title (or, for a tip that shows its description alone, a description).</summary>
        public bool ShouldShow => Behavior == InfoTipBehavior.AlwaysShow || !string.IsNullOrEmpty(Title)
            || (UseOnlyDescription && !string.IsNullOrEmpty(Description));

        /// <summary>Whether an element's info tip shows its description alone, without its title (259's and 390's
        /// distribution group buttons, whose title isn't the command's); without a description the title's text stands
        /// in for it.</summary>
        public static readonly DependencyProperty ShowDescriptionOnlyProperty = DependencyProperty.RegisterAttached(
            "ShowDescriptionOnly", typeof(bool), typeof(InfoTipProvider), new PropertyMetadata(false));

        /// <summary>Sets whether a visual's info tip shows its description alone (set before the tip is set up).</summary>
        /// <param name="visual">The visual.</param>
        /// <param name="value">True for the description alone.</param>
        public static void SetShowDescriptionOnly(NationalInstruments.Core.PlatformVisual visual, bool value)
        {
            visual.Visual?.SetValue(ShowDescriptionOnlyProperty, value);
        }

        /// <summary>Sets up the info tip of a control on a dialog page: its title and help id (238's, 303's and 381's
        /// configuration pages).</summary>
        /// <param name="element">The control.</param>
        /// <param name="title">The title of the info tip.</param>
        /// <param name="helpId">The help id of the info tip.</param>
        public static void SetupInfoTipForDialogElement(NationalInstruments.Core.PlatformVisual element, string title, string helpId)
        {
            InfoTipFramework.SetupInfoTip(element, title, helpId);
        }

        /// <summary>Makes an element's tool tip show the provider.</summary>
        public static void ConfigureInfoTip(FrameworkElement element, InfoTipProvider provider, string description)
        {
            var toolTip = element.ToolTip as ToolTip;
            if (toolTip == null || provider == null)
            {
                return;
            }
            provider.Description = description;
            provider.ConfigureToolTip(toolTip, null);
            if ((bool)element.GetValue(ShowDescriptionOnlyProperty) && !string.IsNullOrEmpty(description))
            {
                toolTip.Content = description;
            }
            ToolTipService.SetIsEnabled(element, provider.ShouldShow);
        }

        /// <summary>Makes a tool tip show this provider: its data context and title, and the given style when there is one
        /// (a provider whose items have their own look passes its style in).</summary>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="explicitStyle">The style of the tool tip, or null to keep its style.</param>
        protected virtual void ConfigureToolTip(ToolTip toolTip, Style explicitStyle)
        {
            toolTip.DataContext = this;
            toolTip.Content = UseOnlyDescription && !string.IsNullOrEmpty(Description) ? Description : Title;
            if (explicitStyle != null)
            {
                toolTip.Style = explicitStyle;
            }
        }

        /// <summary>Detaches the provider from a tool tip.</summary>
        public static void Cleanup(ToolTip toolTip)
        {
            if (toolTip != null)
            {
                toolTip.DataContext = null;
                toolTip.Content = null;
            }
        }
    }
}
