/*
 * A list view item that binds its ViewModelBase data context to itself once its template is
 * applied. When the UX improvements toggle is off, it also sets the selection margin and padding
 * to -1 on every side.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;

using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.ComponentEditor.Design
{
    public class DistributionGroupListViewItem : ListViewItem
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A data context of any other type skips both the binding and the margin settings.
            if (DataContext is ViewModelBase viewModel)
            {
                viewModel.BindToView(this);

                if (!FeatureToggles.ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                {
                    SelectionToolViewModel.SetSelectionMargin(this, new Thickness(-1));
                    SelectionToolViewModel.SetSelectionPaddingMargin(this, new Thickness(-1));
                }
            }
        }
    }
}
