using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The list box's disabled rows, which the runtime's list box proxies (273's ListboxBaseProxy and ListboxProxy)
    /// read and set: the indexes of the items that are disabled.
    /// </summary>
    public partial class NIListBox
    {
        /// <summary>Identifies the <see cref="DisabledIndexes"/> dependency property.</summary>
        public static readonly DependencyProperty DisabledIndexesProperty = DependencyProperty.Register("DisabledIndexes", typeof(IEnumerable<int>), typeof(NIListBox), new PropertyMetadata(null));

        /// <summary>Gets or sets the indexes of the disabled items; null when none is disabled.</summary>
        public IEnumerable<int> DisabledIndexes
        {
            get { return (IEnumerable<int>)GetValue(DisabledIndexesProperty); }
            set { SetValue(DisabledIndexesProperty, value); }
        }
    }
}
