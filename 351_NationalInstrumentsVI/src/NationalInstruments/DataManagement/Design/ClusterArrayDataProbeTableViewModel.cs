/*
 * Adds one index editor per array dimension to the cluster probe table and keeps those editors in
 * step with the data source's current indices in both directions. An edit to an editor is sent to
 * the data source, which clamps it and rebuilds the table, and the clamped value is written back
 * to the editor. When the data source reports new IndexValues, the editors are updated to match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.Design
{
    internal class ClusterArrayDataProbeTableViewModel : ClusterDataProbeTableViewModel
    {
        public IEnumerable<ArrayIndexData> Items { get; }

        private ClusterArrayDataSource ClusterArrayDataSource => (ClusterArrayDataSource)DataSource;

        public ClusterArrayDataProbeTableViewModel(ClusterArrayDataSource contentDataSource) : base(contentDataSource)
        {
            Items = CreateArrayIndices();
        }

        public override void ModelPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(ClusterArrayDataSource.IndexValues))
            {
                UpdateArrayIndices();
            }
            base.ModelPropertyChanged(propertyName);
        }

        private ObservableCollection<ArrayIndexData> CreateArrayIndices()
        {
            var arrayIndices = new ObservableCollection<ArrayIndexData>();
            // The loop runs once per dimension, so a rank of 2 creates two editors. Their order in
            // Items is the dimension number passed to UpdateIndex.
            for (var rank = this.ClusterArrayDataSource.Type.GetRank(); rank-- > 0;)
            {
                var arrayIndex = new ArrayIndexData(null);
                arrayIndex.PropertyChanged += (s, e) =>
                {
                    var data = (ArrayIndexData)s;
                    // Writing the returned value fires this handler again. That second call ends,
                    // because UpdateIndex returns at once when the value equals the stored index.
                    data.Index = this.ClusterArrayDataSource.UpdateIndex(Items.IndexOf(s), data.Index);
                };
                arrayIndices.Add(arrayIndex);
            }
            return arrayIndices;
        }

        private void UpdateArrayIndices()
        {
            for (var dimension = 0; dimension < Items.Count(); dimension++)
            {
                var index = Items.ElementAt(dimension);
                // Values are assigned only when they differ, so a change that is already in step
                // raises no notification and does not loop back into UpdateIndex.
                if (index.Index != this.ClusterArrayDataSource.IndexValues[dimension])
                {
                    index.Index = this.ClusterArrayDataSource.IndexValues[dimension];
                }
            }
        }
    }
}
