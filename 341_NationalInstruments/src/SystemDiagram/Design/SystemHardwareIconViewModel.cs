/*
 * Presents a hardware item in the system diagram's icon view. It works out which image to show,
 * reads and writes display flags stored on the model content, and derives margins and stretch from
 * those flags. The icon path comes from a custom path on the model content, or else from diagram
 * icon metadata. On initialization and on each change of the custom path, a background load
 * replaces the cached icon, and a stale-load check makes the latest path win. Model property
 * changes are turned into change notifications for the view properties that depend on them, and
 * the item refuses to add or remove children.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Symbols = NationalInstruments.SystemDiagram.SourceModel.SystemHardwareSymbols;

namespace NationalInstruments.SystemDiagram.Design
{
  //*******************************************************************************
  internal sealed class SystemHardwareIconViewModel : SystemHardwareViewModel, ICustomImageViewModel
  {
    //*****************************************************************************
    private ImageSource _defaultImage;
    /// <summary>
    /// Cached icon shown by IconImage; null until first read or until a load sets it, after which
    /// reads return it without reloading.
    /// </summary>
    private ImageSource _iconImage;
    /// <summary>
    /// Starts empty and is filled lazily from metadata; it stays empty, and is looked up again on
    /// each read, while the metadata gives no path.
    /// </summary>
    private string _defaultImagePath = string.Empty;

    //*****************************************************************************
    public ImageSource CounterfeitHardwareImage { get; } = SystemDiagramCommandImages.CounterfeitHardwareIconLarge.LoadToImage().Image;

    //*****************************************************************************
    public SystemHardwareIconViewModel(Structure structure) : base(structure)
    {
    }

    //*****************************************************************************
    public override WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
    {
      // Wiring in the icon view uses its own adorner, which places a single terminal on whichever
      // node edge is nearest the mouse.
      return new SystemHardwareIconViewTerminalAdorner(adornedElement, tool, mousePosition);
    }

    //*****************************************************************************
    protected override void OnInitialized()
    {
      // The base initialization runs first, so SystemModelContent and Host are ready before the
      // image path is read.
      base.OnInitialized();

      // Nothing is registered or loaded when no custom image is set; IconImage then falls back to
      // DefaultImage on first read.
      if (string.IsNullOrEmpty(ImagePath) || ImagePath == DefaultImagePath)
      {
        return;
      }

      Project currentProject = ImagePersistenceManager.GetCurrentProject(SystemModelContent);

      if (currentProject != null)
      {
        // Records that the project uses this custom image path, so the image is tracked with the
        // project that owns it.
        Host.GetSharedExportedValue<IImageUsageRegister>().RegisterImagePath(currentProject, ImagePath);
      }

      // Fire-and-forget: initialization does not wait for the image; IconImage shows the default
      // until the load finishes and raises a change notification.
      AsyncHelpers.IgnoreAwait(SetNodeImageAndNotifyAsync());
    }

    //*****************************************************************************
    public string DefaultImagePath
    {
      get
      {
        // Resolved lazily because the metadata is read from SystemModelContent, which may not be
        // usable when the view model is constructed.
        if (string.IsNullOrEmpty(_defaultImagePath))
        {
          DiagramIconsMetadata diagramIconsMetadata = DiagramIconsMetadata.GetFrom(SystemModelContent.GetMetadata());

          if (!string.IsNullOrEmpty(diagramIconsMetadata?.IconViewIconPath))
          {
            _defaultImagePath = diagramIconsMetadata.IconViewIconPath;
          }
        }
        return _defaultImagePath;
      }
    }

    //*****************************************************************************
    public string ImagePath
    {
      get
      {
        string rootPath;

        // A custom path set on the model wins; a missing, null or empty custom path falls back to
        // the metadata default, which may itself be empty.
        if (SystemModelContent != null
            && SystemModelContent.TryGetValue(Symbols.CustomIconPath, out rootPath)
            && !string.IsNullOrEmpty(rootPath))
        {
          return rootPath;
        }

        return DefaultImagePath;
      }
      set
      {
        // Compares case-insensitively: the model is written unless the current path is non-empty
        // and equals the new value ignoring case.
        bool valueChanged = !string.IsNullOrEmpty(ImagePath) && ImagePath.Equals(value, StringComparison.OrdinalIgnoreCase);
        if (SystemModelContent != null && !valueChanged)
        {
          // Writing the custom path reaches ModelPropertyChanged, which starts a new image load.
          SystemModelContent.SetValue(Symbols.CustomIconPath, value);
        }
      }
    }

    //*****************************************************************************
    public ImageSource DefaultImage
    {
      get
      {
        if (_defaultImage == null)
        {
          // Built once from the default path; if creation yields null, the next read tries again.
          _defaultImage = PaletteElement.CreatePaletteImage(this, string.Empty, DefaultImagePath, null, null, false, new SMSize());
        }
        // Falls back to the base class icon when no palette image could be created.
        return _defaultImage ?? base.IconImage;
      }
    }
    //*****************************************************************************
    public override ImageSource IconImage
    {
      get
      {
        // Checked before the cache, so the counterfeit image replaces any loaded or default icon
        // for hardware that is not genuine.
        if (IsHardwareNotGenuine)
        {
          return CounterfeitHardwareImage;
        }
        // The first read with no loaded image caches DefaultImage; later loads overwrite the
        // cache.
        return _iconImage ?? (_iconImage = DefaultImage);
      }
    }

    //*****************************************************************************
    public bool ShowLabel
    {
      get
      {
        if (SystemModelContent == null)
        {
          return false;
        }

        // The label is shown by default: it is hidden only when the flag has been set explicitly
        // to false.
        return !SystemModelContent.IsValueSet(Symbols.ShowIconViewLabel) ||
               SystemModelContent.GetValue(Symbols.ShowIconViewLabel);
      }
      set
      {
        if (SystemModelContent != null)
        {
          // Each toggle is its own committed transaction, so it can be undone and is seen by
          // ModelPropertyChanged.
          using (IActiveTransaction transaction = Element.TransactionManager.BeginTransaction("Toggle label visible."))
          {
            SystemModelContent.SetValue(Symbols.ShowIconViewLabel, value);
            transaction.Commit();
          }
        }
      }
    }

    //*****************************************************************************
    public bool ShowSubLabel
    {
      get
      {
        if (SystemModelContent == null)
        {
          return false;
        }

        // Like the main label, the sub-label is visible unless the flag was set explicitly to
        // false.
        return !SystemModelContent.IsValueSet(Symbols.ShowIconViewSubLabel) ||
               SystemModelContent.GetValue(Symbols.ShowIconViewSubLabel);
      }
      set
      {
        if (SystemModelContent != null)
        {
          using (IActiveTransaction transaction = Element.TransactionManager.BeginTransaction("Toggle sublabel visible."))
          {
            SystemModelContent.SetValue(Symbols.ShowIconViewSubLabel, value);
            transaction.Commit();
          }
        }
      }
    }

    //*****************************************************************************
    public bool FixedImagePadding
    {
      get
      {
        if (SystemModelContent == null)
        {
          return false;
        }

        // Unlike the labels, fixed padding is off by default and on only when the flag is set
        // explicitly to true.
        return SystemModelContent.IsValueSet(Symbols.FixedImagePadding) &&
               SystemModelContent.GetValue(Symbols.FixedImagePadding);
      }
      set
      {
        if (SystemModelContent != null)
        {
          using (IActiveTransaction transaction = Element.TransactionManager.BeginTransaction("Toggle fixed image padding."))
          {
            SystemModelContent.SetValue(Symbols.FixedImagePadding, value);
            transaction.Commit();
          }
        }
      }
    }

    //*****************************************************************************
    public override IEnumerable<RenderData> RenderData
    {
      // The icon view draws only the nine-grid background; the icon and labels come from the bound
      // properties.
      get
      {
        // HardwareBackground
        yield return HardwareBackground;
      }
    }

    //*****************************************************************************
    // Whether this hardware stands in the local system: the top process above it holds the local system controller.
    private bool IsHardwareInLocalSystem =>
      SystemModelContent is IProcess process
      && process.SelfAndAncestorProcesses.Last().SelfAndDescendantProcesses.OfKind<HardwareKind>().Any(DiscoveryUtilities.IsLocalSystemController);

    //*****************************************************************************
    public Thickness OuterMargin
    {
      // Fixed margins for the label text area: 12 left, 16 top, 32 right, 14 bottom.
      get { return new Thickness(12, 16, 32, 14); }
    }

    //*****************************************************************************
    public Thickness SubtextMargin
    {
      get
      {
        // The sub-label sits below the main label when that is shown: top is 16 + 18 = 34 with a
        // label, else 16.
        return new Thickness(
          12,
          OuterMargin.Top + (ShowLabel ? 18 : 0),
          32,
          14);
      }
    }

    //*****************************************************************************
    public override Thickness IconMargin
    {
      // The image starts below the text block: with both labels shown, TextOffset is 50, so the
      // top margin is 57; with neither, it is 27.
      get { return new Thickness(12, TextOffset + 7, 12, 12); }
    }

    //*****************************************************************************
    private double TextOffset
    {
      get
      {
        // 34 units leave room for the main label, 20 for no label; a shown sub-label adds 16 more.
        var offset = ShowLabel ? 34 : 20;
        if (ShowSubLabel)
        {
          offset += 16;
        }
        return offset;
      }
    }

    //*****************************************************************************
    public Stretch ImageStretch
    {
      get
      {
        // With fixed padding the image fills its area and may be cropped; otherwise it is scaled
        // to fit whole.
        return this.FixedImagePadding ? Stretch.UniformToFill : Stretch.Uniform;
      }
    }

    //*****************************************************************************
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      // The base handles the shared properties; the branches below raise notifications for every
      // view property derived from each icon-view flag.
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

      if (propertyName == Symbols.ShowIconViewLabel.Name)
      {
        NotifyPropertyChanged("ShowLabel");
        NotifyPropertyChanged("SubtextMargin");
        // IconMargin depends on TextOffset, which reads ShowLabel, so it is raised along with the
        // label flag.
        NotifyPropertyChanged("IconMargin");
      }
      else if (propertyName == Symbols.ShowIconViewSubLabel.Name)
      {
        NotifyPropertyChanged("ShowSubLabel");
        // The sub-label flag also moves the image via TextOffset, so IconMargin is raised here
        // too.
        NotifyPropertyChanged("ShowModelName");
        NotifyPropertyChanged("IconMargin");
      }
      else if (propertyName == Symbols.FixedImagePadding.Name)
      {
        NotifyPropertyChanged("ImageStretch");
      }
      else if (propertyName == Symbols.CustomIconPath.Name)
      {
        // A new custom path starts a reload; an earlier load still in flight is discarded by the
        // path check inside the method.
        AsyncHelpers.IgnoreAwait(SetNodeImageAndNotifyAsync());
      }
    }

    //*****************************************************************************
    private async Task SetNodeImageAndNotifyAsync()
    {
      // No load is started for an empty path or the default path; the default image is shown again.
      if (IsDefaultImageOrNoImage(ImagePath))
      {
        // Also clears any custom image loaded earlier when the custom path has been reset to empty
        // or to the default.
        _iconImage = DefaultImage;
        NotifyPropertyChanged("IconImage");
        return;
      }
      // The path is captured before the await, so the result can be matched against the current
      // path afterwards.
      string imagePath = ImagePath;
      BitmapImage image = await ImagePersistenceManager.LoadImageOnBackgroundThreadAsync(imagePath, SystemModelContent);
      // A load whose path was changed again meanwhile is discarded; the later load sets the image.
      if (!string.Equals(imagePath, ImagePath))
      {
        return;
      }

      // A failed load, giving null, shows the default image instead of a blank icon.
      _iconImage = image != null ? image : DefaultImage;
      NotifyPropertyChanged("IconImage");
    }

    //*****************************************************************************
    private bool IsDefaultImageOrNoImage(string imagePath)
    {
      // The comparison is ordinal and case-sensitive, unlike the ImagePath setter.
      return string.IsNullOrEmpty(imagePath) || string.Equals(imagePath, DefaultImagePath);
    }

    //*****************************************************************************
    public override NineGridData HardwareBackground
    {
      get
      {
        // Slicing 10, 15, 10, 10 keeps those edge bands unscaled while the centre of the nine-grid
        // stretches to the node size.
        var viewModelImageData = new ViewModelImageData(this)
        {
          HorizontalAlignment = HorizontalAlignment.Stretch,
          VerticalAlignment = VerticalAlignment.Stretch,
          Slicing = new Thickness(10, 15, 10, 10)
        };

        if (this.HasRootBorderTreatment)
        {
          // Root items get the framed background, drawn in blue when they belong to the local
          // system; other items get the module background.
          viewModelImageData.VectorSource = IsHardwareInLocalSystem ? SystemDiagramDesignImages.BlueIconViewBackground.Value : SystemDiagramDesignImages.IconViewBackground.Value;
        }
        else
        {
          viewModelImageData.VectorSource = SystemDiagramDesignImages.IconViewModuleBackground.Value;
        }
        return viewModelImageData;
      }
    }

    //*****************************************************************************
    public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
    {
      // Icon-view items accept no children dropped in, whatever the reparenting details.
      return false;
    }

    //*****************************************************************************
    public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
    {
      // Children cannot be dragged out of an icon-view item either.
      return false;
    }
  }
}
