using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Batch rule for handling updating the data item of a bindable
    /// </summary>
    public class DataItemPanelBatchRule : PanelBatchRule
    {
        /// <inheritdoc />
        protected override void OnLabelTextChanged(LabelModel labelModel, string newName, string oldName, UIModel targetModel)
        {
            // Don't do anything if this is cluster element label
            var parentCluster = labelModel.GetFirstAncestorOfType<ClusterModel>(StopAtAncestor.Owner);
            // Labels inside a cluster name cluster elements, not the bound control, so they never
            // rename a data item.
            if (parentCluster != null)
            {
                return;
            }

            // We only want to do this if the label is not one from a cluster
            var bindable = (VisualModel)labelModel.LabelOwner;
            var dataItem = ((UIModel)bindable).ToBindable().GetDefaultPropertyDataItem();
            // Data items are renamed only for controls whose label is linked to their name.
            if (dataItem == null || !bindable.LabelLinked)
            {
                return;
            }

            var existingDataItems = ((dataItem.Owner as IDataItemOwner).MatchingDataItems(newName));
            // The rename goes through directly only when the new name matches no data item other
            // than this one.
            if (existingDataItems.Any(d => d != dataItem))
            {
                var oldUniqueName = UniqueNameHelpers.CreateUniqueName(oldName);
                var newUniqueName = UniqueNameHelpers.CreateUniqueName(newName);
                // If control label has the same BaseName as the old name, just restore the name
                // so the unique name base will not be changed, see CR 442562
                if (oldUniqueName.IsBaseNameEquivalentTo(newUniqueName))
                {
                    // The label keeps its old name, and the data item keeps its name with it.
                    labelModel.Text = oldName;
                }
                else
                {
                    // On a clash, the label and the data item both take the data item's generated
                    // default name, so the two stay in step.
                    labelModel.Text = dataItem.MakeDefaultName();
                    dataItem.Name = labelModel.Text;
                }
            }
            else
            {
                dataItem.Name = newName;
            }
        }
    }
}
