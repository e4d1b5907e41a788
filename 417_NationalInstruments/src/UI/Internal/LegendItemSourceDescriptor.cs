using System;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Descriptor to indicate nested ILegendItemSource. 
    /// </summary>
    internal class LegendItemSourceDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LegendItemSourceDescriptor" /> class with the specified nesting flag.
        /// </summary>
        /// <param name="isNestedSource">Value to indicate if ILegendItemSource is nested.</param>
        public LegendItemSourceDescriptor(bool isNestedSource)
        {
            m_isNestedSource = isNestedSource;
        }

        /// <summary>
        /// Gets a value to indicate if ILegendItemSource is nested.
        /// </summary>
        public bool IsNestedSource
        {
            get
            {
                return m_isNestedSource;
            }
        }

        /// <summary>
        /// Tests <paramref name="obj" /> for a nested ILegend item source. 
        /// </summary>
        /// <param name="obj">Object to test against.</param>
        /// <returns>True if the object provides a descriptor marking it as a nested source, false otherwise.</returns>
        public static bool IsNestedLegendItemSource(object obj)
        {
            bool isNestedSource = false;
            // Objects that do not implement IServiceProvider, including null, are treated as not
            // nested.
            IServiceProvider provider = obj as IServiceProvider;
            if (provider != null)
            {
                // A provider that returns no descriptor, or an object of another type, also counts
                // as not nested.
                if (provider.GetService(typeof(LegendItemSourceDescriptor)) is LegendItemSourceDescriptor legendItemSourceDescriptor)
				{
					isNestedSource = legendItemSourceDescriptor.IsNestedSource;
                }
            }
            return isNestedSource;
        }

        private bool m_isNestedSource;
    }
}
