/*
 * Shows one element of an array of clusters or class data as the probe table, with the element
 * chosen by a per-dimension index vector. Each time new data arrives, the upper bound of each
 * dimension is recorded. Current indices beyond a bound are pulled down to it and reported through
 * IndexValues. Rows are then built from the element at IndexValues. UpdateIndex clamps a requested
 * index to its bound, stores it and rebuilds the table from the last data seen.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.Design
{
    internal class ClusterArrayDataSource : ClusterDataSource
    {
        private readonly int[] _maxIndexValues;
        private readonly int _rank;
        private object _data;

        public int[] IndexValues { get; }

        public ClusterArrayDataSource(ValriTor dataType, Envoy probeEnvoy) : base(dataType, probeEnvoy)
        {
            _rank = dataType.GetRank();
            IndexValues = new int[_rank];
            _maxIndexValues = new int[_rank];
        }

        public int UpdateIndex(int dimension, int value)
        {
            // The value is returned unchanged, with nothing rebuilt, when the data is empty, the
            // dimension is out of range or the value is already current.
            if (IsEmptyArray() || dimension >= _rank || IndexValues[dimension] == value)
            {
                return value;
            }

            // The requested value is clamped to the upper bound only. For example, a bound of 4
            // and a request of 9 store 4, and 4 is returned to the caller.
            IndexValues[dimension] = Math.Min(_maxIndexValues[dimension], value);
            ResetTable(_data);
            return IndexValues[dimension];
        }

        protected override void CreateRows(object data)
        {
            // A reference comparison is used, so bounds are recomputed only for a new data object.
            // Rebuilds from UpdateIndex pass the same object and keep the bounds.
            if (_data != data)
            {
                _data = data;
                if (IsEmptyArray())
                {
                    return;
                }

                UpdateArrayBounds();
                ResetCurrentIndicesToArrayBounds();
            }

            if (IsEmptyArray())
            {
                return;
            }

            if (data is ClusterFieldCollection clusters)
            {
                AddRows(clusters);
            }
            else if (data is Array array)
            {
                AddRows(array);
            }
        }

        private bool IsEmptyArray()
        {
            if (_data is ClusterFieldCollection clusters)
            {
                return clusters.Count == 0;
            }
            // Null data, or data that is neither a cluster collection nor an array, counts as
            // empty.
            return !(_data is Array array) || array.Length == 0;
        }

        private void UpdateArrayBounds()
        {
            if (_data is ClusterFieldCollection clusters)
            {
                // A cluster collection sets a bound for the first dimension only.
                _maxIndexValues[0] = clusters.ClusterCount - 1;
            }
            else if (_data is Array array)
            {
                for (var rank = 0; rank < _rank; rank++)
                {
                    _maxIndexValues[rank] = array.GetUpperBound(rank);
                }
            }
        }

        private void ResetCurrentIndicesToArrayBounds()
        {
            bool resetIndices = false;
            int index = 0;
            foreach (var max in _maxIndexValues)
            {
                if (IndexValues[index] > max)
                {
                    IndexValues[index] = max;
                    resetIndices = true;
                }

                index++;
            }

            if (resetIndices)
            {
                // The notification is raised only when some index was clamped, and it lets the
                // view model update its editors.
                NotifyPropertyChanged(nameof(IndexValues));
            }
        }

        private void AddRows(ClusterFieldCollection clusters)
        {
            var index = IndexValues[0];
            if (index < clusters.ClusterCount)
            {
                AddRows(clusters.GetCluster(index), Type.GetElementType());
            }
        }

        private void AddRows(Array array)
        {
            // GetValue uses the whole index vector. Class data takes its own overload, and other
            // element types produce no rows.
            var data = array.GetValue(IndexValues);
            if (data is IClassData classData)
            {
                AddRows(classData);
                return;
            }

            if (!(data is ICluster cluster))
            {
                return;
            }

            AddRows(cluster, Type.GetElementType());
        }
    }
}
