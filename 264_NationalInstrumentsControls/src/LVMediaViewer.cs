using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A LabVIEW-scoped image viewer.
    /// Displays an image located at the provided URI.
    /// </summary>
    [TemplatePart(Name = MediaViewerName, Type = typeof(MediaViewer))]
    [DefaultProperty("MediaSource")]
    public class LVMediaViewer : Control
    {
        private const string MediaViewerName = "PART_MediaViewer";

        private MediaViewer _mediaViewer;

        #region MediaSource

        /// <summary>
        /// DependencyProperty for holding the path to the media which the LVMediaViewer is displaying.
        /// </summary>
        public static readonly DependencyProperty MediaSourceProperty =
            DependencyProperty.Register(
            "MediaSource",
            typeof(string),
            typeof(LVMediaViewer),
            new PropertyMetadata(string.Empty, (sender, e) =>
            {
                var ownerClass = sender as LVMediaViewer;
                if (ownerClass != null)
                {
                    ownerClass.OnMediaSourceChanged();
                }
            }));

        /// <summary>
        /// Path to the media which the LVMediaViewer is displaying.
        /// </summary>
        [Category("Value")]
        public string MediaSource
        {
            // ReSharper disable UseIndexedProperty
            get { return (string)GetValue(MediaSourceProperty); }
            set { SetValue(MediaSourceProperty, value); }
            // ReSharper restore UseIndexedProperty
        }

        #endregion

        /// <summary>
        /// A LabVIEW-scoped image viewer.
        /// </summary>
        public LVMediaViewer()
        {
            DefaultStyleKey = typeof(LVMediaViewer);
        }

        /// <summary>
        /// Performs postprocessing when Applying Template
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // When the part is missing or of another type, _mediaViewer stays null and source
            // updates are skipped.
            _mediaViewer = GetTemplateChild(MediaViewerName) as MediaViewer;

            // Applies a MediaSource set before the template existed, because the change callback
            // skipped it then.
            UpdateMediaViewerSource();
        }

        private void OnMediaSourceChanged()
        {
            UpdateMediaViewerSource();
        }

        private void UpdateMediaViewerSource()
        {
            if (_mediaViewer != null)
            {
                // Null or empty text clears the viewer.
                if (string.IsNullOrEmpty(MediaSource))
                {
                    _mediaViewer.Source = null;
                }
                else
                {
                    Uri sourceUri;
                    // Only absolute addresses are used. Relative or malformed text clears the
                    // viewer instead of keeping the previous source.
                    if (Uri.TryCreate(MediaSource, UriKind.Absolute, out sourceUri))
                    {
                        _mediaViewer.Source = sourceUri;
                    }
                    else
                    {
                        _mediaViewer.Source = null;
                    }
                }
            }
        }
    }
}
