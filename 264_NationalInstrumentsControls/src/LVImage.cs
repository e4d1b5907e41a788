/*
 * A templated control that shows a bitmap loaded from its Source string with the chosen Stretch.
 * Changes to either dependency property call UpdateImage, and OnApplyTemplate calls it once the
 * template's "_image" element has been found. Values set before the template is applied therefore
 * still take effect.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Controls
{
    /// <summary>
/// A control that displays an image that is based on a path.
/// </summary>
    [DefaultProperty("Source")]
	public class LVImage : Control
	{
		private Image _image;
        
        /// <summary>
/// Initializes a new instance of the LVImage class.
/// </summary>
        public LVImage()
        {
            base.DefaultStyleKey = typeof(LVImage);
        }
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// If the template has no Image named "_image", _image stays null and UpdateImage does
			// nothing.
			this._image = this.GetTemplateChild("_image") as Image;
            this.UpdateImage();
		}

        #region source
        [Category("Value")]
        public string Source
        {
            get
            {
                return (string)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }
        private void OnSourceChanged()
        {
            UpdateImage();
        }

        /// <summary>
        /// Rebuilds the image on each change to either property. A null, empty or unparsable Source
        /// clears the image instead of throwing, and Stretch is copied on every call.
        /// </summary>
        private void UpdateImage()
        {
            if (_image != null)
            {
                BitmapImage bitmap = null;
                Uri uri;
                // RelativeOrAbsolute accepts both relative paths and absolute URIs.
                if (!string.IsNullOrEmpty(Source) &&
                    Uri.TryCreate(Source, UriKind.RelativeOrAbsolute, out uri))
                {
                    bitmap = new BitmapImage(uri);
                }
                _image.Source = bitmap;
                _image.Stretch = Stretch;
            }
        }

        /// <summary>
        /// The default of null shows no image until Source is set. The callback ignores senders
        /// that are not LVImage.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty
           .Register(
               "Source",
               typeof(string),
               typeof(LVImage),
               new PropertyMetadata(null , (DependencyObject sender, DependencyPropertyChangedEventArgs e) => { LVImage source = sender as LVImage; if (source != null) source.OnSourceChanged(); }));
        #endregion

        #region stretch
        [Category("Appearance")]
        public Stretch Stretch
        {
            get
            {
                return (Stretch)GetValue(StretchProperty);
            }
            set
            {
                SetValue(StretchProperty, value);
            }
        }
        private void OnStretchChanged()
        {
            UpdateImage();
        }

        /// <summary>
        /// Stretch defaults to Uniform, and each change reapplies the image through the same
        /// callback pattern as Source.
        /// </summary>
        public static readonly DependencyProperty StretchProperty = DependencyProperty
           .Register(
               "Stretch",
               typeof(Stretch),
               typeof(LVImage),
               new PropertyMetadata(Stretch.Uniform, (DependencyObject sender, DependencyPropertyChangedEventArgs e) => { LVImage source = sender as LVImage; if (source != null) source.OnStretchChanged(); }));
        #endregion

	}
}
