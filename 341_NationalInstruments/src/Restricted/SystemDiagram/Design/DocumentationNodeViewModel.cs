/*
 * Exposes a documentation node's title, subtitle, description, image, font, colours and border to
 * a WPF view, and writes user edits back to the model. Each setter opens a UserData transaction,
 * commits one change and returns early when the value is unchanged. Some values live on the
 * DocumentationNode object itself. Others are stored on SystemModelContent under DecorationSymbols
 * keys through the system model facade, and those read as defaults while the content is not
 * rooted. ModelPropertyChanged turns model change names into change notifications for the bound
 * properties and for the properties derived from them. The node image starts as a cached default
 * bitmap and is replaced by a background load after initialization and whenever the image path
 * changes.
 */
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemModel;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// ViewModel for DocumentationNode
    /// </summary>
    internal class DocumentationNodeViewModel : SystemDiagramViewElementViewModel, ICustomImageViewModel, IVisualBoundsChangeHandler
    {
        /// <summary>
        /// Cache for DefaultImage. It is filled on first read and reused afterwards, so the default
        /// bitmap is built once per instance as long as creation returns a non-null image.
        /// </summary>
        private BitmapImage _defaultImage;
        /// <summary>
        /// The image currently shown. It is null until NodeImage is first read or an asynchronous
        /// load finishes, and both of those paths assign the default image when there is nothing
        /// better.
        /// </summary>
        private BitmapImage _nodeImage;
        /// <summary>
        /// Backing value for ActualImageSize. It changes only through that setter, which raises a
        /// notification only when the size really differs.
        /// </summary>
        private Size _actualImageSize;
        /// <summary>
        /// Backing value for IsDescriptionFocused.
        /// </summary>
        private bool _isDescriptionFocused;

        /// <summary>
        /// Constructor for <see cref="DocumentationNodeViewModel"/>
        /// </summary>
        /// <param name="element">Model as <see cref="Element"/></param>
        public DocumentationNodeViewModel(Element element) : base(element)
        {
        }
        /// <summary>
        /// Every member that reads through this property assumes Element is a DocumentationNode.
        /// For any other element the `as` cast yields null.
        /// </summary>
        private DocumentationNode DocumentationNode => Element as DocumentationNode;
        /// <summary>
        /// Gets or sets title of the <see cref="DocumentationNode"/>
        /// </summary>
        public string Title
        {
            get => DocumentationNode.Title;
            // The write happens only when the node has system model content and the new title
            // differs. Setting the same text therefore opens no transaction.
            set
            {
                if (DocumentationNode.SystemModelContent != null && DocumentationNode.Title != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the title", TransactionPurpose.UserData))
                    {
                        DocumentationNode.Title = value;
                        trans.Commit();
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets subtitle of the <see cref="DocumentationNode"/>
        /// </summary>
        public string Subtitle
        {
            get => DocumentationNode.Subtitle;
            // Uses the same guard and single-change UserData transaction as Title, applied to the
            // subtitle.
            set
            {
                if (DocumentationNode.SystemModelContent != null && DocumentationNode.Subtitle != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the subtitle", TransactionPurpose.UserData))
                    {
                        DocumentationNode.Subtitle = value;
                        trans.Commit();
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets description of the <see cref="DocumentationNode"/>
        /// </summary>
        public string Description
        {
            get => DocumentationNode.Description;
            // Uses the same guard and transaction pattern as Title, applied to the description
            // text.
            set
            {
                if (DocumentationNode.SystemModelContent != null && DocumentationNode.Description != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the description", TransactionPurpose.UserData))
                    {
                        DocumentationNode.Description = value;
                        trans.Commit();
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the Title is visible or not
        /// </summary>
        public bool IsTitleVisible
        {
            // Visibility is not a field of the node. It is a bool stored on SystemModelContent
            // under a DecorationSymbols key. The short-circuit means unrooted content reads as
            // hidden without calling GetValue.
            get => SystemModelContent.IsRooted() && SystemModelContent.GetValue<bool>(NationalInstruments.SystemModel.DecorationSymbols.IsTitleVisible);
            set
            {
                // The comparison uses the getter, so for unrooted content the baseline is false.
                // The new value goes through the facade found from the content, not through the
                // node.
                if (SystemModelContent != null && IsTitleVisible != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the visibility of the title", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                            SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.IsTitleVisible, value);
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the Subtitle is visible or not
        /// </summary>
        public bool IsSubtitleVisible
        {
            // Stored the same way as IsTitleVisible, under its own DecorationSymbols key, and
            // reads false while unrooted.
            get => SystemModelContent.IsRooted() && SystemModelContent.GetValue<bool>(NationalInstruments.SystemModel.DecorationSymbols.IsSubtitleVisible);
            set
            {
                if (SystemModelContent != null && IsSubtitleVisible != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the visibility of the subtitle", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                            SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.IsSubtitleVisible, value);
                        trans.Commit();
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets a value that indicates whether the Description is visible or not
        /// </summary>
        public bool IsDescriptionVisible
        {
            // Stored the same way as IsTitleVisible. It is read by ImageMargin and not by
            // DescriptionMargin.
            get => SystemModelContent.IsRooted() && SystemModelContent.GetValue<bool>(NationalInstruments.SystemModel.DecorationSymbols.IsDescriptionVisible);
            set
            {
                if (SystemModelContent != null && IsDescriptionVisible != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the visibility of the description", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                            SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.IsDescriptionVisible, value);
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the image is visible or not
        /// </summary>
        public bool IsImageVisible
        {
            // Unlike the text visibility flags, this one is a plain property of the node, and its
            // setter has no SystemModelContent guard.
            get => DocumentationNode.IsImageVisible;
            set
            {
                if (IsImageVisible != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the visibility of the image", TransactionPurpose.UserData))
                    {
                        DocumentationNode.IsImageVisible = value;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the image path of the Image
        /// </summary>
        public string ImagePath
        {
            // An empty or null stored path reads as DefaultImagePath. For example, a node storing
            // "" reports the default path, so the view always has something to show.
            get
            {
                if (!string.IsNullOrEmpty(DocumentationNode.ImagePath))
                {
                    return DocumentationNode.ImagePath;
                }
                else
                {
                    return DefaultImagePath;
                }
            }
            set
            {
                // The comparison is against the getter, so assigning DefaultImagePath to a node
                // whose stored path is empty counts as no change.
                if (ImagePath != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the image path", TransactionPurpose.UserData))
                    {
                        DocumentationNode.ImagePath = value;
                        // Setting a path also makes the image visible in the same transaction, so
                        // one commit changes both values.
                        DocumentationNode.IsImageVisible = true;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        ///  Gets or sets a value that indicates whether the image padding is fixed or not
        /// </summary>
        public bool FixedImagePadding
        {
            // Read by ImageStretch to choose between filling and fitting the image area.
            get => DocumentationNode.FixedImagePadding;
            set
            {
                if (FixedImagePadding != value)
                {
                    using (var trans = TransactionManager.BeginTransaction("Change fixed image padding property", TransactionPurpose.UserData))
                    {
                        DocumentationNode.FixedImagePadding = value;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        ///  Gets or sets the border Color
        /// </summary>
        public Brush BorderColor
        {
            // A new SolidColorBrush is built from the stored SMColor on every read. While the
            // content is unrooted the result is null.
            get => SystemModelContent.IsRooted() ? new SolidColorBrush(SystemModelContent.GetValue<SMColor>(NationalInstruments.SystemModel.DecorationSymbols.BorderColor)) : default;
            set
            {
                if (SystemModelContent != null && !Equals(value, BorderColor))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the border color", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                        SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.BorderColor, (SMColor)((value as SolidColorBrush)?.Color ?? default(Color)));
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        ///  Gets or sets the font family name 
        /// </summary>
        public string FontFamily
        {
            // Font values live in the node's Font object. The setter goes through SetFontFamily
            // instead of assigning Font directly.
            get => DocumentationNode.Font.Family;
            set
            {
                if (!DocumentationNode.Font.Family.Equals(value))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the font family", TransactionPurpose.UserData))
                    {
                        DocumentationNode.SetFontFamily(value);
                        trans.Commit();

                    }
                }

            }
        }

        /// <summary>
        ///  Gets or sets the font size
        /// </summary>
        public float FontSize
        {
            get => DocumentationNode.Font.Size;
            set
            {
                // The comparison is exact float equality, so any different size, however small the
                // difference, starts a transaction.
                if (!DocumentationNode.Font.Size.Equals(value))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the font size", TransactionPurpose.UserData))
                    {
                        DocumentationNode.SetFontSize(value);
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        ///  Gets the font style
        /// </summary>
        public FontStyle FontStyle => DocumentationNode.Font.AsWpfFontStyle;

        /// <summary>
        /// Sets a specific <see cref="SMFontStyles"/>  to <see cref="DocumentationNode"/>
        /// </summary>
        /// <param name="style"><see cref="SMFontStyles"/></param>
        public void SetFontStyle(SMFontStyles style)
        {
            // The whole style value is compared, and a single transaction replaces it through the
            // node's SetFontStyle.
            if (!DocumentationNode.Font.Style.Equals(style))
            {
                using (var trans = TransactionManager.BeginTransaction("Change the font style", TransactionPurpose.UserData))
                {
                    DocumentationNode.SetFontStyle(style);
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> of the foreground
        /// </summary>
        public Brush ForegroundBrush
        {
            get => DocumentationNode.ForegroundBrush;
            set
            {
                // The comparison uses the node's brush Equals. The new value is converted to
                // PlatformBrush before it is stored on the node.
                if (!DocumentationNode.ForegroundBrush.Equals(value))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the foreground brush", TransactionPurpose.UserData))
                    {
                        DocumentationNode.ForegroundBrush = (PlatformBrush)value;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        ///  Gets the font weight
        /// </summary>
        public FontWeight FontWeight => DocumentationNode.Font.AsWpfFontWeight;

        /// <summary>
        ///  Gets the text decorations
        /// </summary>
        public TextDecorationCollection TextDecorations => DocumentationNode.Font.AsWpfTextDecorations;

        /// <summary>
        ///  Gets or sets the background Color
        /// </summary>
        public Brush BackgroundColor
        {
            // Read and written like BorderColor but under the BackgroundColor key: a new brush on
            // every read, null while unrooted, and default(Color) for non-solid input.
            get => SystemModelContent.IsRooted() ? new SolidColorBrush(SystemModelContent.GetValue<SMColor>(NationalInstruments.SystemModel.DecorationSymbols.BackgroundColor)) : default;
            set
            {
                if (SystemModelContent != null && !Equals(value, BackgroundColor))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the background color", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                        SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.BackgroundColor, (SMColor)((value as SolidColorBrush)?.Color ?? default(Color)));
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the border
        /// </summary>
        public float BorderThickness
        {
            // Reads 0 while unrooted. BorderRectangleThickness and WhiteRectangleThickness derive
            // from this value. For example, thickness 2 gives 3 and 5, and thickness 0 gives 0 and
            // 2 unless the border colour is transparent, in which case the white rectangle is 0.
            get => !SystemModelContent.IsRooted() ? 0 : SystemModelContent.GetValue<float>(NationalInstruments.SystemModel.DecorationSymbols.BorderThickness);
            set
            {
                if (SystemModelContent != null && !Equals(value, BorderThickness))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the border thickness", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                        SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.BorderThickness, value);
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        ///  Gets the width of the white rectangle
        /// </summary>
        public float WhiteRectangleThickness => (BorderColor as SolidColorBrush)?.Color == Colors.Transparent ? 0 : BorderRectangleThickness + 2;

        /// <summary>
        /// Gets the width of the border rectangle
        /// </summary>
        public float BorderRectangleThickness => BorderThickness > 0 ? BorderThickness + 1 : 0;

        /// <summary>
        /// Gets the Border Style represented as a string
        /// </summary>
        public string StrokeDashArray => LineStyleValueTranslator.GetXamlStringValue(BorderStyle);

        /// <summary>
        /// Gets or sets the Border Style property
        /// </summary>
        public LineStyle BorderStyle
        {
            // Falls back to Solid while unrooted. StrokeDashArray turns this value into a XAML
            // dash string through LineStyleValueTranslator.
            get => !SystemModelContent.IsRooted() ? LineStyle.Solid : SystemModelContent.GetValue<LineStyle>(NationalInstruments.SystemModel.DecorationSymbols.BorderStyle);
            set
            {
                if (SystemModelContent != null && !Equals(value, BorderStyle))
                {
                    using (var trans = TransactionManager.BeginTransaction("Change the border style", TransactionPurpose.UserData))
                    {
                        SystemModelContent.FindSystemModelFacade().
                        SetValue(SystemModelContent, NationalInstruments.SystemModel.DecorationSymbols.BorderStyle, value);
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the image stretch.
        /// </summary>
        public Stretch ImageStretch
        {
            get
            {
                // With fixed padding, UniformToFill keeps the aspect ratio and fills the area,
                // cropping any overflow. Otherwise Uniform fits the whole image inside the area.
                if (FixedImagePadding)
                {
                    return Stretch.UniformToFill;
                }
                return Stretch.Uniform;
            }
        }

        /// <summary>
        /// Gets the inside margin.
        /// </summary>
        public Thickness InsideMargin
        {
            get
            {
                // A constant of 10 on every side. A new Thickness is built on each read.
                return new Thickness(10, 10, 10, 10);
            }
        }

        /// <summary>
        /// Gets the margin of the description
        /// </summary>
        public Thickness DescriptionMargin
        {
            get
            {
                // When both title and subtitle are hidden, the top margin is -3 so the description
                // sits at the top. Otherwise it is 7, which separates it from the text above. The
                // sides are -3 in both cases.
                return !IsTitleVisible && !IsSubtitleVisible ? new Thickness(-3, -3, -3, 0) : new Thickness(-3, 7, -3, 0);
            }
        }

        /// <summary>
        /// Gets the margin of the image
        /// </summary>
        public Thickness ImageMargin
        {
            get
            {
                // The 5-unit top gap appears only when at least one of title, subtitle or
                // description is visible. With all three hidden, the image takes the full area.
                return (!IsTitleVisible && !IsSubtitleVisible && !IsDescriptionVisible) ? new Thickness(0, 0, 0, 0) : new Thickness(0, 5, 0, 0);
            }
        }

        /// <summary>
        /// Gets the path of the default image
        /// </summary>
        public string DefaultImagePath => DocumentationNode.DefaultImagePath;

        /// <summary>
        /// Lazily creates the default bitmap from DefaultImagePath and keeps it in _defaultImage
        /// for later reads.
        /// </summary>
        internal BitmapImage DefaultImage => _defaultImage ?? (_defaultImage = ImageCreationUtilities.CreateAndInitializeBitmapImage(DefaultImagePath));

        /// <summary>
        /// Gets the image that represents the <see cref="DocumentationNode"/>
        /// </summary>
        public BitmapImage NodeImage
        {
            get
            {
                // The first read before any load completes falls back to the default image. It
                // raises ActualImageSize and records the pixel dimensions, the same steps
                // NotifyImageUpdate performs.
                if (_nodeImage == null)
                {
                    _nodeImage = DefaultImage;
                    NotifyPropertyChanged(nameof(ActualImageSize));
                    // OriginalImageSize raises no notification of its own. It is only refreshed
                    // here and in NotifyImageUpdate.
                    OriginalImageSize = new Size(_nodeImage.PixelWidth, _nodeImage.PixelHeight);
                }
                return _nodeImage;
            }
        }

        /// <summary>
        /// Gets the original image size.
        /// </summary>
        public Size OriginalImageSize { get; private set; }

        /// <summary>
        /// Gets or sets the actual image size.
        /// </summary>
        public Size ActualImageSize
        {
            get { return _actualImageSize; }
            set
            {
                if (_actualImageSize != value)
                {
                    _actualImageSize = value;
                    NotifyPropertyChanged(nameof(ActualImageSize));
                }
            }
        }

        /// <summary>
        /// Determines if the description text block is focused
        /// </summary>
        public bool IsDescriptionFocused
        {
            get { return _isDescriptionFocused; }
            set
            {
                // A change is announced under the name IsFocused, so bindings on that name re-read
                // when the description's focus changes.
                if (_isDescriptionFocused != value)
                {
                    _isDescriptionFocused = value;
                    NotifyPropertyChanged(nameof(IsFocused));
                }
            }
        }

        /// <inheritdoc/>
        public void OnVisualBoundsChanged(SMSize newSize)
        {
            // Keeps the current location and takes only the new size. For example, bounds at
            // (10,20) sized 100x50 with newSize 120x60 become (10,20) sized 120x60.
            SMRect newBounds = new SMRect(Bounds.Location, newSize);
            
            // Returning when nothing changed avoids opening a transaction for every layout pass
            // that reports the same size.
            if (Bounds.Equals(newBounds))
                return;

            // This resize comes from the control's layout, so it uses a Ui-purpose transaction
            // rather than UserData like the property setters.
            using (IActiveTransaction tran = TransactionManager.BeginTransaction(
                "Ensure that the bounds resize according to control",
                TransactionPurpose.Ui))
            {
                Bounds = newBounds;
                tran.Commit();
            }
        }

        /// <inheritdoc/>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            //check if this is the latest comp and update the z-index accordingly
            if (ParentViewModel is SystemDiagramRootDiagramViewModel parentViewModel)
            {
                // The z-index is adjusted only when the parent is the root diagram view model.
                // Other parents leave it alone.
                SystemDiagramZIndexHelper.UpdateZIndexIfLastComponent(this, parentViewModel);
            }
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // An empty or default path needs no registration and no load, because NodeImage
            // already falls back to the default image.
            if (string.IsNullOrEmpty(ImagePath) || ImagePath == DefaultImagePath)
                return;

            var imageUsageRegister = Host.GetSharedExportedValue<IImageUsageRegister>();
            // Without the register service, the method also skips the asynchronous image load
            // below.
            if (imageUsageRegister is null) return;

            //Register the image path with the image usage register
            var project = ImagePersistenceManager.GetCurrentProject(SystemModelContent);
            // A missing project skips only the registration. The image load below still runs.
            if (!(project is null))
            {
                imageUsageRegister.RegisterImagePath(project, ImagePath);
            }

            //Display the image or the notification text asynchronously 
            AsyncHelpers.IgnoreAwait(SetNodeImageAndNotifyAsync());
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // The base handler runs first. Changes that arrive while the content is unrooted are
            // ignored, because the symbol-backed getters would only return defaults.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if ((!SystemModelContent.IsRooted()))
                return;

            // Model names of the form "DocumentationNode.X" are mapped to view model properties,
            // together with every derived property whose getter reads the changed value.
            switch (propertyName)
            {
                case "DocumentationNode.Title":
                    NotifyPropertyChanged(nameof(Title));
                    break;
                case "DocumentationNode.Subtitle":
                    NotifyPropertyChanged(nameof(Subtitle));
                    break;
                case "DocumentationNode.Description":
                    NotifyPropertyChanged(nameof(Description));
                    break;
                case "DocumentationNode.ForegroundBrush":
                    NotifyPropertyChanged(nameof(ForegroundBrush));
                    break;
                // Both DescriptionMargin and ImageMargin read IsTitleVisible, so both are
                // refreshed along with it.
                case "DocumentationNode.IsTitleVisible":
                    NotifyPropertyChanged(nameof(IsTitleVisible));
                    NotifyPropertyChanged(nameof(DescriptionMargin));
                    NotifyPropertyChanged(nameof(ImageMargin));
                    break;
                case "DocumentationNode.IsSubtitleVisible":
                    NotifyPropertyChanged(nameof(IsSubtitleVisible));
                    NotifyPropertyChanged(nameof(DescriptionMargin));
                    NotifyPropertyChanged(nameof(ImageMargin));
                    break;
                // Only ImageMargin reads IsDescriptionVisible, so DescriptionMargin is not
                // refreshed here.
                case "DocumentationNode.IsDescriptionVisible":
                    NotifyPropertyChanged(nameof(IsDescriptionVisible));
                    NotifyPropertyChanged(nameof(ImageMargin));
                    break;
                case "DocumentationNode.IsImageVisible":
                    NotifyPropertyChanged(nameof(IsImageVisible));
                    break;
                // A path change starts a new load without awaiting it. The view learns of the
                // result through NotifyImageUpdate once the load completes.
                case "DocumentationNode.ImagePath":
                    AsyncHelpers.IgnoreAwait(SetNodeImageAndNotifyAsync());
                    break;
                case "DocumentationNode.Font":
                    NotifyFontChanged();
                    break;
                // WhiteRectangleThickness depends on whether the border colour is transparent, so
                // it is refreshed together with the colour.
                case "DocumentationNode.BorderColor":
                    NotifyPropertyChanged(nameof(BorderColor));
                    NotifyPropertyChanged(nameof(WhiteRectangleThickness));
                    break;
                case "DocumentationNode.BackgroundColor":
                    NotifyPropertyChanged(nameof(BackgroundColor));
                    break;
                case "DocumentationNode.BorderStyle":
                    NotifyPropertyChanged(nameof(StrokeDashArray));
                    break;
                // A thickness change ripples through BorderRectangleThickness into
                // WhiteRectangleThickness, so all three are announced.
                case "DocumentationNode.BorderThickness":
                    NotifyPropertyChanged(nameof(BorderThickness));
                    NotifyPropertyChanged(nameof(BorderRectangleThickness));
                    NotifyPropertyChanged(nameof(WhiteRectangleThickness));
                    break;
                // ImageStretch is derived from FixedImagePadding, so that is what gets announced
                // here.
                case "DocumentModel.FixedImagePadding":
                    NotifyPropertyChanged(nameof(ImageStretch));
                    break;
            }
        }

        /// <summary>
        /// A single Font change in the model can alter family, size, style, weight and decorations,
        /// so every property derived from the font is announced. nameof(DocumentationNode.Font)
        /// produces "Font".
        /// </summary>
        private void NotifyFontChanged()
        {
            NotifyPropertyChanged(nameof(DocumentationNode.Font));
            NotifyPropertyChanged(nameof(FontFamily));
            NotifyPropertyChanged(nameof(FontStyle));
            NotifyPropertyChanged(nameof(FontSize));
            NotifyPropertyChanged(nameof(FontWeight));
            NotifyPropertyChanged(nameof(TextDecorations));
        }

        /// <summary>
        /// Called without awaiting from OnInitialized and on each ImagePath change. Several calls
        /// can overlap, and the path check after the await settles which result is kept.
        /// </summary>
        private async Task SetNodeImageAndNotifyAsync()
        {
            // An empty path or the default path loads nothing, and _nodeImage is reset to the
            // default image.
            if (IsDefaultImageOrNoImage(ImagePath))
            {
                _nodeImage = DefaultImage;
                NotifyImageUpdate();
                return;
            }

            // A load that yields null falls back to the cached default image, so _nodeImage is
            // never left null once this line runs. A load whose path was changed again meanwhile
            // is discarded.
            var imagePath = ImagePath;
            var image = await ImagePersistenceManager.LoadImageOnBackgroundThreadAsync(imagePath, SystemModelContent);
            if (!string.Equals(imagePath, ImagePath))
                return;
            _nodeImage = image ?? DefaultImage;
            NotifyImageUpdate();
        }

        /// <summary>
        /// The parameter shares the property's name and hides it, so the check applies to the
        /// argument passed in, not to the ImagePath property.
        /// </summary>
        private bool IsDefaultImageOrNoImage(string ImagePath) => string.IsNullOrEmpty(ImagePath) || string.Equals(ImagePath, DefaultImagePath);

        /// <summary>
        /// Requires _nodeImage to be non-null, and both callers assign it first. OriginalImageSize
        /// is set after the two notifications.
        /// </summary>
        private void NotifyImageUpdate()
        {
            NotifyPropertyChanged(nameof(NodeImage));
            NotifyPropertyChanged(nameof(ActualImageSize));
            OriginalImageSize = new Size(_nodeImage.PixelWidth, _nodeImage.PixelHeight);
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The command is added only when the menu was raised for this view model, not when the
            // event comes from another source.
            if(args.ViewModelSource == this)
                args.Add(DocumentCommands.ShowSelectionPropertiesCommand);
        }


        /// <summary>
        /// Functions to execute when the node is place
        /// </summary>
        /// <param name="args">The placement arguments</param>
        public override void Placed(PlacementReleaseEventArgs args)
        {
            base.Placed(args);

            // Placing a node turns the enclosing definition's decorations on at full opacity. As a
            // result, the node just placed is shown even if decorations were previously hidden or
            // faded.
            var def = Element.GetFirstAncestorOfType<SystemDesignDefinition>();
            if (def != null)
            {
                def.DecorationsAreVisible = true;
                def.DecorationsOpacity = 1.0;
            }
        }

        /// <inheritdoc/>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // The base services are created first, and then a decoration-specific context help
            // service is attached that refers back to this view model.
            SetService<IContextHelpInfoService>(new DecorationContextHelpInfoService(this));
        }
    }
}
