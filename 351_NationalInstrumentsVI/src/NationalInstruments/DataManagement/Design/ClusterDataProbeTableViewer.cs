/*
 * Hosts the cluster probe table and the array index controls. It chooses the array or non-array
 * data source and view model from the probed type. The probed value arrives as the control's
 * DataContext, and every change rebuilds the table from the new value. The index controls are
 * enabled only when that value is a non-empty array or cluster collection. The table selection is
 * saved and cleared when the control is hidden, and restored when it is shown again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel.Envoys;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    internal partial class ClusterDataProbeTableViewer : UserControl
    {
        public ClusterDataProbeTableViewer(ValriTor dataType, Envoy probeEnvoy)
        {
            InitializeComponent();
            ClusterDataSource dataSource;
            ClusterDataProbeTableViewModel viewModel;
            if (dataType.IsArray())
            {
                // The index controls are shown only for array types. For other types they keep
                // their default visibility.
                Indexers.Visibility = Visibility.Visible;
                dataSource = new ClusterArrayDataSource(dataType, probeEnvoy);
                viewModel = new ClusterArrayDataProbeTableViewModel((ClusterArrayDataSource)dataSource);
            }
            else
            {
                dataSource = new ClusterDataSource(dataType, probeEnvoy);
                viewModel = new ClusterDataProbeTableViewModel(dataSource);
            }

            base.DataContextChanged += (_, eventArgs) =>
            {
                Indexers.IsEnabled = IsNonEmptyArray(eventArgs.NewValue);
                dataSource.ResetTable(eventArgs.NewValue);
            };
            // The index controls and the grid share one view model, so index edits and table
            // contents stay in step.
            Indices.DataContext = viewModel;
            ClusterDataProbeGrid.DataContext = viewModel;

            IsVisibleChanged += ClusterDataProbeTableViewer_IsVisibleChanged;
        }

        private bool IsNonEmptyArray(object value)
        {
            if (!(value is Array array) || array.Length == 0)
            {
                // A null, empty or non-array value still counts as non-empty when it is a cluster
                // collection with a non-zero length.
                return value is ClusterFieldCollection clusters && clusters.GetLength() != 0;
            }
            return true;
        }

        private void ClusterDataProbeTableViewer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The grid's DataContext is assumed to be the view model set in the constructor.
            var viewModel = (ClusterDataProbeTableViewModel)ClusterDataProbeGrid.DataContext;

            if ((bool)e.NewValue)
            {
                viewModel.RestoreSelection();
            }
            else
            {
                viewModel.SaveAndClearSelection();
            }
        }
    }
}
