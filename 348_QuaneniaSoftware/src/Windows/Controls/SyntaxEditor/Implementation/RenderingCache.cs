using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

  /// <summary>
  /// Represents a structure used to cache rendering asset and formatting information.
  /// </summary>
  internal class RenderingCache {
    private RenderingCacheData defaultViewData;
    private RenderingCacheData printerViewData;

    /// <summary>
    /// Returns the rendering cache for the specific view, initializing and updating it as needed.
    /// </summary>
    /// <param name="view">The view to return the data store for.</param>
    /// <returns>A <see cref="RenderingCacheData"/> instance.</returns>
    private RenderingCacheData GetDefaultViewData(ITextView view) {
      if (this.defaultViewData == null)
        this.defaultViewData = new RenderingCacheData();

      // Runs on every access, so the cache is created lazily and then revalidated against the
      // requesting view each time.
      this.defaultViewData.EnsureValid(view);
      return this.defaultViewData;
    }

    /// <summary>
    /// Returns the rendering cache for the printer view, initializing and updating it as needed.
    /// </summary>
    /// <param name="view">The view to return the data store for.</param>
    /// <returns>A <see cref="RenderingCacheData"/> instance.</returns>
    private RenderingCacheData GetPrinterViewData(ITextView view) {
      if (this.printerViewData == null)
        this.printerViewData = new PrinterViewRenderingCacheData();

      this.printerViewData.EnsureValid(view);
      return this.printerViewData;
    }

    /// <summary>
    /// Invalidates the assets for all <see cref="RenderingCacheData"/> instances.
    /// </summary>
    public void InvalidateAssets() {
      // Caches not yet created are skipped. They will be built fresh on first access.
      if (this.defaultViewData != null)
        this.defaultViewData.InvalidateAssets();
      if (this.printerViewData != null)
        this.printerViewData.InvalidateAssets();
    }

    /// <summary>
    /// Invalidates the <see cref="RenderingCacheData.DefaultTextRunProperties"/> property for all <see cref="RenderingCacheData"/> instances.
    /// </summary>
    public void InvalidateDefaultTextRunProperties() {
      if (this.defaultViewData != null)
        this.defaultViewData.InvalidateDefaultTextRunProperties();
      if (this.printerViewData != null)
        this.printerViewData.InvalidateDefaultTextRunProperties();
    }
    
    /// <summary>
    /// Invalidates the <see cref="RenderingCacheData.TextRunProperties"/> property for all <see cref="RenderingCacheData"/> instances.
    /// </summary>
    public void InvalidateTextRunProperties() {
      if (this.defaultViewData != null)
        this.defaultViewData.InvalidateTextRunProperties();
      if (this.printerViewData != null)
        this.printerViewData.InvalidateTextRunProperties();
    }

    /// <summary>
    /// Returns the data store for the specific view, initializing and updating it as needed.
    /// </summary>
    /// <param name="view">The view to return the data store for.</param>
    /// <returns>A <see cref="RenderingCacheData"/> instance.</returns>
    public RenderingCacheData this[ITextView view] {
      get {
        if (view == null)
          throw new ArgumentNullException(nameof(view));

        // Printer views get their own cache, so formatting for printing never overwrites the
        // on-screen cache and the two never share assets.
        return (view is IPrinterView ? this.GetPrinterViewData(view) : this.GetDefaultViewData(view));
      }
    }
  }
}
