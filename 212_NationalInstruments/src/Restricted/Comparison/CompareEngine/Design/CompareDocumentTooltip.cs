using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;


namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Tool tip object
    /// </summary>
    public class CompareDocumentTooltip : Control
    {
        /// <summary>
        /// Left document name dependency property
        /// </summary>
        public static readonly DependencyProperty LeftDocumentNameProperty = DependencyProperty.Register("LeftDocumentName", typeof(string), typeof(CompareDocumentTooltip), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Left document image Dependency property
        /// </summary>
        public static readonly DependencyProperty LeftDocumentImageProperty = DependencyProperty.Register("LeftDocumentImage", typeof(ImageSource), typeof(CompareDocumentTooltip), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Left document full path dependency property
        /// </summary>
        public static readonly DependencyProperty LeftDocumentFullPathProperty = DependencyProperty.Register("LeftDocumentFullPath", typeof(string), typeof(CompareDocumentTooltip), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Right document name dependency property
        /// </summary>
        public static readonly DependencyProperty RightDocumentNameProperty = DependencyProperty.Register("RightDocumentName", typeof(string), typeof(CompareDocumentTooltip), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Right document image Dependency property
        /// </summary>
        public static readonly DependencyProperty RightDocumentImageProperty = DependencyProperty.Register("RightDocumentImage", typeof(ImageSource), typeof(CompareDocumentTooltip), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Right document full path dependency property
        /// </summary>
        public static readonly DependencyProperty RightDocumentFullPathProperty = DependencyProperty.Register("RightDocumentFullPath", typeof(string), typeof(CompareDocumentTooltip), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>
        /// Gets or sets the name of the left document.
        /// </summary>
        public string LeftDocumentName
        {
            get { return (string)GetValue(LeftDocumentNameProperty); }
            set { SetValue(LeftDocumentNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the image of the left document.
        /// </summary>
        public ImageSource LeftDocumentImage
        {
            get { return (ImageSource)GetValue(LeftDocumentImageProperty); }
            set { SetValue(LeftDocumentImageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the full path of the left document.
        /// </summary>
        public string LeftDocumentFullPath
        {
            get { return (string)GetValue(LeftDocumentFullPathProperty); }
            set { SetValue(LeftDocumentFullPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the name of the right document.
        /// </summary>
        public string RightDocumentName
        {
            get { return (string)GetValue(RightDocumentNameProperty); }
            set { SetValue(RightDocumentNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the image of the right document.
        /// </summary>
        public ImageSource RightDocumentImage
        {
            get { return (ImageSource)GetValue(RightDocumentImageProperty); }
            set { SetValue(RightDocumentImageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the full path of the right document.
        /// </summary>
        public string RightDocumentFullPath
        {
            get { return (string)GetValue(RightDocumentFullPathProperty); }
            set { SetValue(RightDocumentFullPathProperty, value); }
        }
        /// <summary>
        /// Gets or sets the compare document the tool-tip is bound to
        /// </summary>
        public CompareDocument Document { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareDocumentTooltip"/> class.
        /// </summary>
        public CompareDocumentTooltip()
        {
            // Lets the theme supply the template keyed by this type.
            DefaultStyleKey = typeof(CompareDocumentTooltip);
            Loaded += OnLoaded;
            // The template binds against this control, so its own properties are the binding
            // source.
            DataContext = this;
        }

        /// <summary>
        /// Values are filled on Loaded, so Document must be set before the tooltip enters the tree;
        /// Loaded can fire again and the values are then recomputed.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // With no Document nothing is filled: names keep their empty-string default and images
            // and paths stay null.
            if (Document != null)
            {
                if (Document.LeftDocument != null)
                {
                    // Only unbound properties are filled from the document, because assigning a
                    // local value would replace an existing binding.
                    if (GetBindingExpression(LeftDocumentNameProperty) == null)
                    {
                        LeftDocumentName = Document.LeftDocument.DocumentName;
                    }
                    if (GetBindingExpression(LeftDocumentImageProperty) == null)
                    {
                        LeftDocumentImage = DocumentToolTipHelpers.GetDocumentImage(Document.LeftDocument);
                    }
                    if (GetBindingExpression(LeftDocumentFullPathProperty) == null)
                    {
                        LeftDocumentFullPath = DocumentToolTipHelpers.GetDocumentFullPath(Document.LeftDocument);
                    }
                }
                else
                {
                    // A missing left side shows the file-selection prompt as its name; its image
                    // and path are left unchanged.
                    this.LeftDocumentName = LocalizedStrings.CompareFileSelectionDescription;
                }

                // The right side follows the same rules as the left.
                if (Document.RightDocument != null)
                {
                    if (GetBindingExpression(RightDocumentNameProperty) == null)
                    {
                        RightDocumentName = Document.RightDocument.DocumentName;
                    }
                    if (GetBindingExpression(RightDocumentImageProperty) == null)
                    {
                        RightDocumentImage = DocumentToolTipHelpers.GetDocumentImage(Document.RightDocument);
                    }
                    if (GetBindingExpression(RightDocumentFullPathProperty) == null)
                    {
                        RightDocumentFullPath = DocumentToolTipHelpers.GetDocumentFullPath(Document.RightDocument);
                    }
                }
                else
                {
                    // A missing right side shows the same file-selection prompt as a missing left
                    // side.
                    this.RightDocumentName = LocalizedStrings.CompareFileSelectionDescription;
                }

            }
        }
    }
}
