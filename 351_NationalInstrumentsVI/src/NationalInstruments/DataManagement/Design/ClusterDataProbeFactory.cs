/*
 * Registers the "ClusterData" probe factory, which offers a tabular viewer for clusters,
 * user-defined classes and arrays that are or contain them. Each of the two groups of types is
 * supported only while its own feature toggle is on. In that case the factory reports Basic
 * support, otherwise Unsupported, and the name and weight stay fixed for every type.
 * CreateDataView finds the first probe attached to the element info and builds a table viewer
 * bound to that probe's envoy. The viewer is wrapped in a small IDataView whose size properties
 * are passed straight through to the control.
 */
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using System.Windows.Media;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Compiler;

namespace NationalInstruments.DataManagement.Design
{
    [ExportProbeFactory("ClusterData"), BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public sealed class ClusterDataProbeFactory : IDataViewFactory
    {
        private const string Identifier = "ClusterData";

        string IDataViewFactory.Identifier => Identifier;

        public ImageSource SmallImage => null;

        public ImageSource LargeImage => null;

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The element info must also be an IQueryService. If it offers no Probe, the viewer is
            // given a null envoy.
            var probe = ((IQueryService)info).QueryService<Probe>().FirstOrDefault();
            return new ClusterDataView(type, probe?.Envoy);
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.TabularProbeViewerName;
        }

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            return 0.1;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            if (IsSupportedType(type))
            {
                return DataViewSupportLevel.Basic;
            }

            return DataViewSupportLevel.Unsupported;
        }

        private bool IsSupportedType(ValriTor type)
        {
            return IsSupportedClassOrClusterType(type) || IsSupportedArrayOfClassesAndClustersType(type);
        }

        private bool IsSupportedClassOrClusterType(ValriTor type)
        {
            // If this toggle is off, a plain cluster or class is unsupported even though it would
            // otherwise qualify.
            return VIFeatureToggles.IsTabularProbeViewForClassAndClusterTypesEnabled &&
                   (type.IsCluster() || type.IsUserDefinedClassOrGObject());
        }

        private bool IsSupportedArrayOfClassesAndClustersType(ValriTor type)
        {
            // This check also accepts types that only contain a cluster or class, such as arrays
            // of them.
            return VIFeatureToggles.IsTabularProbeViewForArrayOfClassesAndClustersEnabled &&
                   (type.IsOrContainsCluster() || type.IsOrContainsUserDefinedClassOrGObject());
        }

        private class ClusterDataView : IDataView
        {
            private readonly ClusterDataProbeTableViewer _view;

            public ClusterDataView(ValriTor type, NationalInstruments.SourceModel.Envoys.Envoy probeEnvoy)
            {
                // Arrays start 55 units wider than other types, and the viewer shows its index
                // controls only for arrays. Every type has a minimum size of 300 by 200.
                _view = new ClusterDataProbeTableViewer(type, probeEnvoy)
                {
                    Width = type.IsArray() ? 355 : 300,
                    Height = 200,
                    MinWidth = 300,
                    MinHeight = 200,
                };
            }

            public PlatformVisual View
            {
                get { return _view; }
            }

            public double Width
            {
                get { return _view.Width; }
                set { _view.Width = value; }
            }

            public double Height
            {
                get { return _view.Height; }
                set { _view.Height = value; }
            }


            public double MinWidth
            {
                get { return _view.MinWidth; }
                set { _view.MinWidth = value; }
            }

            public double MinHeight
            {
                get { return _view.MinHeight; }
                set { _view.MinHeight = value; }
            }
        }
    }
}
