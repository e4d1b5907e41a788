/*
 * A list item container that, after its template is applied, binds its data context to itself when
 * that data context is a ViewModelBase.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Contained by <see cref="DistributionGroupListView"/>
    /// </summary>
    public sealed class DistributionGroupListViewItem : ListViewItem
    {
        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            (DataContext as ViewModelBase)?.BindToView(this);
        }
    }
}
