/*
 * Draws a palette item image and, on top of it, a count overlay taken from the bound view model.
 * While the image is loaded it listens to that view model's PropertyChanged, moves the handler
 * when DataContext changes, and redraws when ShowOverlay or NumberOfItemsToDisplay change. The
 * overlay is drawn by PaletteItemImageExtensions.RenderPaletteItemOverlay.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace NationalInstruments.Design
{
  /// <summary>
  /// Image used to draw palette items; displays overlay for items with child items.
  /// </summary>
  public class PaletteItemImage : Image
  {
    #region Lifecycle

    /// <summary>
    /// Initializes a new instance of the PaletteItemImage class.
    /// </summary>
    public PaletteItemImage()
    {
      // Subscribing in Loaded and removing in Unloaded pairs each subscription with one removal.
      Loaded += OnLoaded;
      Unloaded += OnUnloaded;
      DataContextChanged += OnDataContextChanged;
    }

    #endregion

    #region Properties

    private IPaletteItemViewModel ViewModel => DataContext as IPaletteItemViewModel;

    #endregion

    #region Methods

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      var viewModel = ViewModel;
      if (viewModel != null)
      {
        viewModel.PropertyChanged += OnViewModelPropertyChanged;
      }
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Before Loaded, do nothing: OnLoaded subscribes to whatever DataContext is current then, so
      // subscribing here as well would attach the handler twice.
      if (!IsLoaded)
      {
        return;
      }

      var oldViewModel = e.OldValue as IPaletteItemViewModel;
      if (oldViewModel != null)
      {
        oldViewModel.PropertyChanged -= OnViewModelPropertyChanged;
      }

      var newViewModel = e.NewValue as IPaletteItemViewModel;
      if (newViewModel != null)
      {
        newViewModel.PropertyChanged += OnViewModelPropertyChanged;
      }

      // The overlay depends on the new view model's values, so it is redrawn.
      InvalidateVisual();
    }

    private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
    {
      // Unsubscribes from the current DataContext; changes while loaded move the handler to the
      // new view model.
      var viewModel = ViewModel;
      if (viewModel != null)
      {
        viewModel.PropertyChanged -= OnViewModelPropertyChanged;
      }
    }

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only these two properties affect the overlay; other changes cause no redraw.
      if (e.PropertyName == nameof(IPaletteItemViewModel.ShowOverlay) ||
          e.PropertyName == nameof(IPaletteItemViewModel.NumberOfItemsToDisplay))
      {
        InvalidateVisual();
      }
    }

    /// <inheritdoc />
    protected override void OnRender(DrawingContext drawingContext)
    {
      base.OnRender(drawingContext);

      // Drawn after the base image so the overlay sits on top; a null ViewModel draws no overlay.
      PaletteItemImageExtensions.RenderPaletteItemOverlay(this, drawingContext, this.ViewModel);
    }

    #endregion
  }
}
