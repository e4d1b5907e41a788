/*
 * Renders values through a ValuePresenter into pixel arrays using a lazily created
 * FrameworkElementVirtualizer, and caches single-character results keyed by value plus presenter
 * and argument descriptions. GetPixelInfos lays a sequence out horizontally and, for single
 * characters that overflow the bounds, trims trailing entries and appends an ellipsis. Cache
 * entries survive only while they keep being used: each EndDraw evicts keys not looked up since
 * the previous EndDraw, then marks all remaining keys unused again. A change in the panel's font
 * properties clears the cache, the virtualizer and the panel's children, then raises
 * FontPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Facilitates virtualization of the drawing of values.
    /// </summary>
    internal sealed class DrawValueVirtualizer
    {
        /// <summary>
        /// Font property listeners on the panel; the current values of their properties together
        /// form _virtualizerPanelKey.
        /// </summary>
        private readonly DependencyPropertyListener[] _listeners;
        private readonly Panel _virtualizerPanel;
        /// <summary>
        /// Holds only single-character results whose presenter description can act as a key, and
        /// only non-empty ones.
        /// </summary>
        private readonly Dictionary<MultiValueKey, PixelInfo> _storedPixelInfos = new Dictionary<MultiValueKey, PixelInfo>();
        /// <summary>
        /// Cached keys not looked up since the last EndDraw, which that EndDraw will evict.
        /// </summary>
        private readonly HashSet<MultiValueKey> _unusedTextureKeys = new HashSet<MultiValueKey>();

        private MultiValueKey _virtualizerPanelKey;
        private FrameworkElementVirtualizer _virtualizer;
        private int _virtualizerCacheSizeInPixels;

        private EventHandler _fontPropertyChanged;

        public DrawValueVirtualizer(Panel virtualizerPanel)
        {
            _virtualizerPanel = virtualizerPanel;
            // Pixels are ints of four bytes, so each kilobyte holds 256 pixels: 256 KB gives
            // 65,536 pixels.
            UpdateCacheSize(256);

            _listeners = _virtualizerPanel.GetFontPropertyListeners();
            foreach (var listener in _listeners)
            {
                // Any listener change recomputes the panel key and resets cached rendering if the
                // font values differ.
                listener.Changed += OnListenerChanged;
            }
        }

        public event EventHandler FontPropertyChanged
        {
            add { _fontPropertyChanged += value; }
            remove { _fontPropertyChanged -= value; }
        }

        /// <summary>
        /// Gets both the overall PixelInfo size and the individual PixelInfos for the specified values.
        /// </summary>
        public Pair<Int32Size, List<PixelInfo>> GetPixelInfos<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData[] values, Size bounds, bool isSingleCharacter)
        {
            var pixelInfos = new List<PixelInfo>(values.Length);
            // Width is the sum of the element widths and height is the tallest element, e.g. 5×10,
            // 6×12 and 7×9 give 18×12.
            int totalWidth = 0, totalHeight = 0;
            foreach (var value in values)
            {
                var pixelInfo = GetPixelInfo(presenter, presenterArgs, value, bounds, isSingleCharacter);

                // Make sure this pixel info is valid
                if (pixelInfo.IsEmpty)
                {
                    // One value that cannot be drawn makes the whole result default, with a null
                    // list.
                    return default;
                }
                pixelInfos.Add(pixelInfo);
                totalWidth += pixelInfo.ElementSize.Width;
                totalHeight = Math.Max(totalHeight, pixelInfo.ElementSize.Height);
            }

            if (isSingleCharacter && totalWidth > bounds.Width)
            {
                var ellipsisInfo = GetPixelInfo(presenter, presenterArgs, '…', bounds, true /*isSingleCharacter*/);
                if (ellipsisInfo.IsEmpty) { return default; }
                totalWidth += ellipsisInfo.ElementSize.Width;
                // Trailing entries are dropped until the text plus ellipsis fits, always keeping
                // index 0. Example: bounds 20, widths 8, 8, 8 and ellipsis 4 give 28; removing the
                // last 8 gives 20, the loop stops, and the result is 8, 8, ellipsis.
                for (var i = pixelInfos.Count - 1; totalWidth > bounds.Width && i >= 1; --i)
                {
                    var info = pixelInfos[i];
                    totalWidth -= info.ElementSize.Width;
                    pixelInfos.RemoveAt(i);
                }

                // Even the first character plus the ellipsis is too wide, so nothing is drawn.
                if (totalWidth > bounds.Width) { return default; }
                pixelInfos.Add(ellipsisInfo);
            }

            return Create.Pair(new Int32Size(totalWidth, totalHeight), pixelInfos);
        }

        /// <summary>
        /// Gets the image pixel info for the value require.
        /// </summary>
        public PixelInfo GetPixelInfo<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Size bounds, bool isSingleCharacter)
        {
            // An empty key means the result is neither looked up nor stored.
            var textureKey = MultiValueKey.Empty;
            if (isSingleCharacter)
            {
                if (!presenter.Description.IsNotAKey)
                {
                    textureKey = new MultiValueKey(value, presenterArgs.Description, presenter.Description);

                    PixelInfo pixelInfo;
                    if (_storedPixelInfos.TryGetValue(textureKey, out pixelInfo))
                    {
                        // Marks the entry as used, so the next EndDraw keeps it.
                        _unusedTextureKeys.Remove(textureKey);
                        return pixelInfo;
                    }
                }
            }

            var pixels = GetPixelInfoCore(presenter, presenterArgs, value, bounds, isSingleCharacter);

            // Add the loaded pixelInfo data
            if (!textureKey.IsEmpty && !pixels.IsEmpty)
            {
                // The key cannot already be present, because the lookup above just missed.
                _storedPixelInfos.Add(textureKey, pixels);
            }

            return pixels;
        }

        public void EndDraw()
        {
            // A key added during this draw is not in this set yet, so it survives at least one
            // EndDraw.
            _unusedTextureKeys.SafeForEach(key => _storedPixelInfos.Remove(key));
            _unusedTextureKeys.Clear();
            // Every surviving entry must be hit again before the next EndDraw to stay cached.
            _unusedTextureKeys.UnionWith(_storedPixelInfos.Keys);
        }

        public void UpdateCacheSize(int sizeInKilobytes)
        {
            // The checked multiply throws OverflowException instead of wrapping when the size is
            // too large.
            _virtualizerCacheSizeInPixels = checked(sizeInKilobytes * 256);
            if (_virtualizer != null)
            {
                // Without a virtualizer yet, the stored size is applied when Virtualizer creates
                // one.
                _virtualizer.ImageCacheCapacityInPixels = _virtualizerCacheSizeInPixels;
            }
        }

        private FrameworkElementVirtualizer Virtualizer => _virtualizer ??
            (_virtualizer = new FrameworkElementVirtualizer(16, _virtualizerCacheSizeInPixels, false));

        private void OnListenerChanged(object o, DependencyPropertyListenerChangedEventArgs e)
        {
            var oldPanelKey = _virtualizerPanelKey;
            // Builds the key from the current panel values of every listened property, in listener
            // order.
            _virtualizerPanelKey = new MultiValueKey(_listeners.Select(listener => _virtualizerPanel.GetValue(listener.Property)).ToArray());
            // Only an actual change in these values resets the cache, so repeated notifications
            // with equal values cost nothing.
            if (oldPanelKey != _virtualizerPanelKey)
            {
                _storedPixelInfos.Clear();
                _unusedTextureKeys.Clear();
                // Dropping the virtualizer makes the next Virtualizer access build a fresh one
                // with the current cache capacity.
                _virtualizer = null;
                _virtualizerPanel.Children.Clear();

                // There's a lot of things that use this, so we need to invalidate whole plot.
                OnFontPropertyChanged();
            }
        }

        private void OnFontPropertyChanged() => _fontPropertyChanged?.Invoke(this, EventArgs.Empty);

        private PixelInfo GetPixelInfoCore<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Size bounds, bool isSingleCharacter)
        {
            PixelInfo pixelInfo;
            var visualLoader = new ValuePresenterVisualLoader<TData>(presenter, presenterArgs, value);
            // Measuring goes through the loader, which calls presenter.Visualize and records
            // LoadedElement.
            var desiredSize = Virtualizer.GetDesiredSize(visualLoader, false /*measureOnly*/);
            var isMultiCharacter = !isSingleCharacter;

            Size validBounds;
            int[] pixelArray;
            if (!desiredSize.IsEmpty
                && visualLoader.LoadedElement != null
                && VectorDrawAction.TryGetValidDrawValueSize(bounds, desiredSize, visualLoader.LoadedElement, isMultiCharacter, out validBounds))
            {
                // TextBlock elements are rendered without transparency; every other element type
                // keeps it.
                bool supportsTransparency = !(visualLoader.LoadedElement is TextBlock);
                var dpi = DPI.FromVisual(_virtualizerPanel);
                // The factor is the inverse of the horizontal DPI scale, e.g. a scale of 1.5 gives
                // about 0.667.
                var maximumLogicalToDeviceUnitScaleFactor = 1d / dpi.Scale.X; // Assume X and Y scales are the same.
                Int32Size pixelLayout;
                bool isCacheHit;
                pixelArray = Virtualizer.GetImage(visualLoader, validBounds, maximumLogicalToDeviceUnitScaleFactor, _virtualizerPanel, supportsTransparency, out pixelLayout, out isCacheHit);
                pixelInfo = new PixelInfo(pixelArray, pixelLayout, isCacheHit, value);
            }
            else
            {
                pixelInfo = PixelInfo.Empty;
            }

            // Runs on both branches, removing any local MaxWidth left on the loaded element.
            visualLoader.LoadedElement?.ClearValue(FrameworkElement.MaxWidthProperty);
            return pixelInfo;
        }

        /// <summary>
        /// One rendered value: its pixels, their layout size, whether the virtualizer cache
        /// supplied them, and the source value.
        /// </summary>
        internal struct PixelInfo
        {
            private readonly Int32Size _elementSize;
            private readonly bool _isCacheHit;
            private readonly int[] _pixels;
            private readonly object _value;

            /// <summary>
            /// A null pixel array reads as empty, so default(PixelInfo) reports IsEmpty as true.
            /// </summary>
            public int[] Pixels => _pixels ?? Default<int>.EmptyArray;
            public bool IsEmpty => Pixels.Length == 0;
            public Int32Size ElementSize => _elementSize;
            public bool IsCacheHit => _isCacheHit;

            public string StringValue
            {
                get
                {
                    return Convert.ToString(_value, CultureInfo.InvariantCulture);
                }
            }

            public bool IsWhiteSpace
            {
                get
                {
                    // Only char values can count as white space; a string of spaces does not.
                    return _value is char character && Char.IsWhiteSpace(character);
                }
            }

            public PixelInfo(int[] pixels, Int32Size elementSize, bool isCacheHit, object value)
            {
                _pixels = pixels;
                _elementSize = elementSize;
                _isCacheHit = isCacheHit;
                _value = value;
            }

            /// <summary>
            /// Gives Empty its own fresh object as the value, rather than null.
            /// </summary>
            public static readonly PixelInfo Empty = new PixelInfo(Default<int>.EmptyArray, default, false, new object());

            public override string ToString()
            {
                return CommonExtensions.FormatWithCurrentCulture("{0}: Value={1}, Size={2}, {3} pixels{4}",
                    GetType().GetDisplayName(), _value ?? "<null>", ElementSize.ToString("×"), Pixels.Length, IsWhiteSpace ? " (white space)" : String.Empty);
            }
        }

        private sealed class ValuePresenterVisualLoader<TData> : IVisualLoader
        {
            private readonly ValuePresenter _presenter;
            private readonly ValuePresenterArgs _args;
            private readonly TData _value;

            public ValuePresenterVisualLoader(ValuePresenter presenter, ValuePresenterArgs args, TData value)
            {
                _presenter = presenter;
                _args = args;
                _value = value;
            }

            public UIElement LoadedElement { get; private set; }

            public object ValueKey => _value;

            public object TemplateKey
            {
                get
                {
                    // Presenters whose description is not a key use the presenter instance itself
                    // as the template key; otherwise the presenter and argument descriptions are
                    // combined.
                    var description = _presenter.Description;
                    if (description.IsNotAKey)
                    {
                        return _presenter;
                    }
                    return description.Concat(_args.Description);
                }
            }

            public FrameworkElement LoadFrameworkElement(FrameworkElement existingElement)
            {
                LoadedElement = _presenter.Visualize(_value, _args, existingElement);
                // Visualize receives the existing element so it can reuse it, and the guard
                // requires the result to be a FrameworkElement.
                return LoadedElement.GuardParam("presenter.Visualize").Is<FrameworkElement>().Value;
            }
        }
    }
}
