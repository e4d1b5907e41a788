using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// View model for system hardware IconViews.
    /// </summary>
    internal class SystemHardwareIconViewModel : SystemHardwareViewModel, ICustomImageViewModel
    {
        private ImageSource _defaultImage;
        private ImageSource _iconImage;

        /// <summary>
        /// Defines fallback path for default image for System Hardware icon view.
        /// </summary>
        private string _defaultImagePath = string.Empty;

        /// <summary>
        /// The image for the default (counterfeit) hardware image.
        /// </summary>
        public ImageSource CounterfeitHardwareImage { get; } = SystemDiagramCommandImages.CounterfeitHardwareIconLarge.LoadToImage().Image;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwareIconViewModel"/> class.
        /// 
        /// This constructor should remain spartan (no business logic). Please investigate the use of the Initialize method
        /// instead if the instance needs to call methods, in addition to getting or setting properties.
        /// </summary>
        /// <param name="structure">The structure element this view model is wrapping.</param>
        public SystemHardwareIconViewModel(Structure structure)
            : base(structure)
        {
        }

        /// <inheritdoc />
        public override WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
        {
            return new SystemHardwareIconViewTerminalAdorner(adornedElement, tool, mousePosition);
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The register may be absent from the host, in which case registration is skipped but
            // the custom image is still loaded below.
            var register = Model.Host.GetSharedExportedValue<IImageUsageRegister>();

            //Register in the current project if we aren't using the default icon
            if (!String.IsNullOrEmpty(ImagePath) && ImagePath != DefaultImagePath)
            {
                var project = ImagePersistenceManager.GetCurrentProject(SystemModelContent);
                if (project != null && register != null)
                    register.RegisterImagePath(project, ImagePath);

                // The load is not awaited, so initialization finishes before the custom image
                // arrives and IconImage shows the default until the load completes.
                AsyncHelpers.IgnoreAwait(SetNodeImageAndNotifyAsync());
            }
        }

        /// <summary>
        /// Returns the default node image path for this system item node.
        /// </summary>
        public string DefaultImagePath
        {
            get
            {
                // The default path is cached only once it is non-empty, so the metadata is looked
                // up again on each read until an icon path is found.
                if (String.IsNullOrEmpty(_defaultImagePath))
                {
                    var diagramIconsMetadata = DiagramIconsMetadata.GetFrom(SystemModelContent.GetMetadata());
                    if (!String.IsNullOrEmpty(diagramIconsMetadata?.IconViewIconPath))
                        _defaultImagePath = diagramIconsMetadata.IconViewIconPath;
                }
                return _defaultImagePath;
            }
        }

        /// <summary>
        /// Gets or sets the path of the custom image in the view model.
        /// Falls back to the default image path when no custom path is stored.
        /// </summary>
        public string ImagePath
        {
            get
            {
                string modelPath;
                // A stored but empty CustomIconPath counts as unset, so the default path is
                // returned.
                if (SystemModelContent?.TryGetValue(SystemHardwareSymbols.CustomIconPath, out modelPath) == true &&
                    !string.IsNullOrEmpty(modelPath))
                    return modelPath;
                return DefaultImagePath;
            }
            set
            {
                // The comparison ignores case, so a path that differs only in letter case is not
                // written back to the model and raises no property change.
                var samePath = (!string.IsNullOrEmpty(ImagePath) && ImagePath.Equals(value, StringComparison.OrdinalIgnoreCase));

                // Only set its value when SystemModelContent is available and the path changes.
                if (SystemModelContent != null && !samePath)
                    SystemModelContent.SetValue(SystemHardwareSymbols.CustomIconPath, value);
            }
        }

        /// <summary>
        /// Returns the default image defined by the default image path for this system item node.
        /// </summary>
        public ImageSource DefaultImage
        {
            get
            {
                // A null result from CreatePaletteImage is not cached, so creation is retried on
                // the next read and base.IconImage is used meanwhile.
                if (_defaultImage == null)
                {
                    _defaultImage = PaletteElement.CreatePaletteImage(this, string.Empty, DefaultImagePath, null, null, default(SMSize));
                }
                return _defaultImage ?? base.IconImage;
            }
        }

        /// <summary>
        /// Gets the image to display in the IconView.
        /// </summary>
        public override ImageSource IconImage => IsHardwareNotGenuine ? CounterfeitHardwareImage : _iconImage ?? (_iconImage = DefaultImage);

        /// <summary>   
        /// Returns whether the label of the icon should be visible based upon the node context.
        /// </summary>
        public bool ShowLabel
        {
            get
            {
                if (SystemModelContent == null)
                {
                    return false;
                }
                var showIconViewLabel = SystemHardwareSymbols.ShowIconViewLabel;
                // An unset value shows the label, so new nodes display their name without any
                // stored setting.
                if (!SystemModelContent.IsValueSet(showIconViewLabel))
                {
                    return true;
                }
                return SystemModelContent.GetValue(showIconViewLabel);
            }
            set
            {
                if (SystemModelContent != null)
                {
                    // The change runs inside a transaction so that toggling the label becomes a
                    // single undoable edit.
                    using (var transaction = Element.TransactionManager.BeginTransaction("Toggle label visible."))
                    {
                        SystemModelContent.SetValue(SystemHardwareSymbols.ShowIconViewLabel, value);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the sublabel of the icon should be visible based upon the node context.
        /// </summary>
        public bool ShowSubLabel
        {
            get
            {
                if (SystemModelContent == null)
                {
                    return false;
                }
                var showIconViewSubLabel = SystemHardwareSymbols.ShowIconViewSubLabel;
                if (!SystemModelContent.IsValueSet(showIconViewSubLabel))
                {
                    return true;
                }
                return SystemModelContent.GetValue(showIconViewSubLabel);
            }
            set
            {
                if (SystemModelContent != null)
                {
                    using (var transaction = Element.TransactionManager.BeginTransaction("Toggle sublabel visible."))
                    {
                        SystemModelContent.SetValue(SystemHardwareSymbols.ShowIconViewSubLabel, value);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the image should fill the available padding within the hardware icon. 
        /// </summary>
        /// <remarks>
        /// Defaults to false when unset.
        /// </remarks>
        public bool FixedImagePadding
        {
            get
            {
                if (SystemModelContent == null)
                {
                    return false;
                }
                var fixedImagePadding = SystemHardwareSymbols.FixedImagePadding;
                // Unlike the label flags, an unset value reads as false, giving Uniform stretch.
                return SystemModelContent.IsValueSet(fixedImagePadding) && SystemModelContent.GetValue(fixedImagePadding);
            }
            set
            {
                if (SystemModelContent != null)
                {
                    using (var transaction = Element.TransactionManager.BeginTransaction("Toggle fixed image padding."))
                    {
                        SystemModelContent.SetValue(SystemHardwareSymbols.FixedImagePadding, value);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return HardwareBackground;
            }
        }

        /// <summary>
        /// Gets the margins around the outside of the system diagram node.
        /// </summary>
        public Thickness OuterMargin => new Thickness(12, 16, 32, 14);

        /// <summary>
        /// Gets the margins around the subtext of the system diagram node.
        /// </summary>
        public Thickness SubtextMargin => new Thickness(12, OuterMargin.Top + (ShowLabel ? 18 : 0), 32, 14);

        /// <inheritdoc />
        public override Thickness IconMargin => new Thickness(12, TextOffset + 7, 12, 12);

        /// <summary>
        /// Gets the vertical space taken by the visible labels of the system diagram node.
        /// </summary>
        private double TextOffset => (ShowLabel ? 34 : 20) + (ShowSubLabel ? 16 : 0);

        /// <summary>
        /// Gets the image stretch type for the system hardware IconView.
        /// </summary>
        public Stretch ImageStretch => FixedImagePadding ? Stretch.UniformToFill : Stretch.Uniform;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Each name raises every dependent computed property; a new property derived from
            // these flags must be added here or the view will not refresh.
            if (propertyName == "DocumentModel.ShowIconViewLabel")
            {
                NotifyPropertyChanged(nameof(ShowLabel));
                // SubtextMargin depends only on ShowLabel, so it is raised here and not for the
                // sublabel.
                NotifyPropertyChanged(nameof(SubtextMargin));
                NotifyPropertyChanged(nameof(IconMargin));
            }
            else if (propertyName == "DocumentModel.ShowIconViewSubLabel")
            {
                NotifyPropertyChanged(nameof(ShowSubLabel));
                NotifyPropertyChanged(nameof(ShowModelName));
                NotifyPropertyChanged(nameof(IconMargin));
            }
            else if (propertyName == "DocumentModel.FixedImagePadding")
            {
                NotifyPropertyChanged(nameof(ImageStretch));
            }
            else if (propertyName == "DocumentModel.CustomIconPath")
            {
                // Changing the custom path reloads the image; if the path is cleared or reset to
                // the default, the load is skipped and _iconImage is reset to the default image.
                AsyncHelpers.IgnoreAwait(SetNodeImageAndNotifyAsync());
            }
        }

        /// <summary>
        /// Set the image of the view model and notify of any changes.
        /// </summary>
        private async Task SetNodeImageAndNotifyAsync()
        {
            // Default or empty paths reset the cached image to DefaultImage, so no background
            // load is needed.
            if (IsDefaultImageOrNoImage(ImagePath))
            {
                _iconImage = DefaultImage;
                NotifyPropertyChanged(nameof(IconImage));
                return;
            }

            // The load uses the path current at call time; a later CustomIconPath change starts
            // its own load, and a load whose path is no longer current is discarded.
            var path = ImagePath;
            var img = await ImagePersistenceManager.LoadImageOnBackgroundThreadAsync(path, SystemModelContent);
            if (!string.Equals(path, ImagePath))
                return;
            // A failed or empty load falls back to the default image rather than leaving a stale
            // custom image on the node.
            _iconImage = img ?? DefaultImage;
            NotifyPropertyChanged(nameof(IconImage));
        }

        /// <summary>
        /// Returns a boolean indicating whether the image path is associated with the default image of the node.
        /// </summary>
        private bool IsDefaultImageOrNoImage(string ImagePath)
        {
            // Unlike the ImagePath setter, this comparison is case-sensitive.
            return string.IsNullOrEmpty(ImagePath) || string.Equals(ImagePath, DefaultImagePath);
        }

        /// <inheritdoc />
        public override NineGridData HardwareBackground => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = new Thickness(10, 15, 10, 10),
            VectorSource = HasRootBorderTreatment ? SystemDiagramDesignImages.IconViewBackground.Value : SystemDiagramDesignImages.IconViewModuleBackground.Value
        };
    }
}
