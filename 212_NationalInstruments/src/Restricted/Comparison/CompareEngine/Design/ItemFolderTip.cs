/*
 * A templated tip control that shows fixed localized text, a dismiss button and a hyperlink inside
 * a callout frame computed from its measured size. The constructor makes the control its own
 * DataContext so the template binds to its properties; OnApplyTemplate wires click handlers to the
 * two named parts when present; Loaded computes the frame points. Dismiss clicks surface as
 * DismissButtonClicked, and the hyperlink opens a localized web address through the control's
 * host.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// TemplatePart "PART_DismissButton" is a Button.
    /// </summary>
    [TemplatePart(Name = "PART_DismissButton", Type = typeof(System.Windows.Controls.Button))]

    /// <summary>
    /// TemplatePart "PART_Hyperlink" is a ShellHyperlinkButton.
    /// </summary>
    [TemplatePart(Name = "PART_Hyperlink", Type = typeof(ShellHyperlinkButton))]
    public class ItemFolderTip : Control, INotifyPropertyChanged
    {
        /// <summary>
        /// The same collection instance is kept for the control's life and is cleared and refilled
        /// rather than replaced, so existing bindings stay attached.
        /// </summary>
        private readonly ObservableCollection<Point> _framePolyPoints;

        /// <summary>
        /// Constructs a ItemFolderTip.
        /// </summary>
        public ItemFolderTip()
        {
            DefaultStyleKey = typeof(ItemFolderTip);
            Loaded += OnLoaded;
            _framePolyPoints = new ObservableCollection<Point>();
            // Makes the template's bindings resolve against this control's own properties.
            DataContext = this;
        }

        /// <summary>
        /// FramePolyPoints property.
        /// </summary>
        public ObservableCollection<Point> FramePolyPoints => _framePolyPoints;

        /// <summary>
        /// ButtonText property.
        /// </summary>
        public string ButtonText => LocalizedStrings.ItemFolderTipButtonText;

        /// <summary>
        /// HyperlinkText property.
        /// </summary>
        public string HyperlinkText => LocalizedStrings.ItemFolderTipHyperlinkText;

        private void OpenHyperlink(object sender, RoutedEventArgs e)
        {
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(this.GetHost(), LocalizedStrings.ItemFolderTipHyperlinkUrl);
        }

        /// <summary>
        /// Text property.
        /// </summary>
        public string Text => LocalizedStrings.ItemFolderTipText;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs after layout has measured the control, so DesiredSize holds real values when
            // the frame is built.
            UpdatePaletteFramePoints();
        }

        internal Button DismissButton { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either template part may be absent; the matching handler is simply not attached.
            DismissButton = (Button)GetTemplateChild("PART_DismissButton");
            if (DismissButton != null)
            {
                DismissButton.Click += OnDismissButtonClick;
            }

            var hyperlink = (ShellHyperlinkButton)GetTemplateChild("PART_Hyperlink");
            if (hyperlink != null)
            {
                hyperlink.Click += OpenHyperlink;
            }
        }

        /// <summary>
        /// Event that fires when DismissButton is clicked.
        /// </summary>
        public event EventHandler DismissButtonClicked;

        private void OnDismissButtonClick(object sender, RoutedEventArgs e)
        {
            OnDismissButtonClicked(sender, e);
        }

        /// <summary>
        /// Virtual so subclasses can intercept the click; it forwards the button as sender.
        /// </summary>
        protected virtual void OnDismissButtonClicked(object sender, RoutedEventArgs e)
        {
            DismissButtonClicked?.Invoke(sender, e);
        }

        private void UpdatePaletteFramePoints()
        {
            // Builds a closed outline: a left-pointing arrow 16 wide and 36 tall, centred
            // vertically, joined to a box from x 16.5 to the full width. Half-pixel offsets centre
            // one-pixel strokes on pixels. For a 200 by 100 size: (0.5,50.5), (16.5,32.5),
            // (16.5,0.5), (200.5,0.5), (200.5,99.5), (16.5,99.5), (16.5,67.5), back to (0.5,50.5).
            FramePolyPoints.Clear();

            var height = DesiredSize.Height / 2.0;

            FramePolyPoints.Add(new Point(0.5, height + 0.5));
            FramePolyPoints.Add(new Point(16.5, height - 18 + 0.5));
            FramePolyPoints.Add(new Point(16.5, 0.5));
            FramePolyPoints.Add(new Point(DesiredSize.Width + 0.5, 0.5));
            FramePolyPoints.Add(new Point(DesiredSize.Width + 0.5, DesiredSize.Height - 0.5));
            FramePolyPoints.Add(new Point(16.5, DesiredSize.Height - 0.5));
            FramePolyPoints.Add(new Point(16.5, height + 18 - 0.5));
            FramePolyPoints.Add(new Point(0.5, height + 0.5));

            // The collection already raises a change for each Add; this additionally notifies
            // bindings on the property itself.
            OnPropertyChanged(nameof(FramePolyPoints));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }
    }
}
