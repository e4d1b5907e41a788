using System;
using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// An element of our element cache that provides keep track of when items were last accessed. 
    /// </summary>
    internal sealed class CachedFrameworkElement
    {
        /// <summary>
        /// Constructor for a cached framework element.
        /// </summary>
        /// <param name="key">The key used to access the element.</param>
        /// <param name="element">The cached element for the given key.</param>
        public CachedFrameworkElement(object key, FrameworkElement element)
        {
            // The key is fixed here, while Element can later be swapped through its setter under
            // the same key.
            Key = key;
            Element = element;
            // Stamping the time here makes a new entry count as just used, rather than keeping
            // DateTime's default minimum value.
            UpdateLastUse();
        }

        /// <summary>
        /// Updates the last accessed field to the current time of this call.
        /// </summary>
        public void UpdateLastUse()
        {
            // UTC keeps local clock changes such as daylight saving from reordering last-use
            // times.
            LastUse = DateTime.UtcNow;
        }

        /// <summary>
        /// Gets the key for this element.
        /// </summary>
        public Object Key { get; }

        /// <summary>
        /// Property for the cache to access stored elements.
        /// </summary>
        public FrameworkElement Element { get; set; }

        /// <summary>
        /// Record of when the element was last accessed.
        /// </summary>
        public DateTime LastUse { get; private set; }

        /// <summary>
        /// Attached data that's useful for recycling element, it's not cached itself.
        /// </summary>
        public Object AttachedData { get; set; }
    }
}
