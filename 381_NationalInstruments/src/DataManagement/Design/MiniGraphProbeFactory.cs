using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    // Creates a data view to show Graph probe data in a minimal format for the trigger/event editor.
    public class MiniGraphProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// Registered identifier for this factory; renaming it changes how the view is looked up.
        /// </summary>
        public const string Identifier = "VIGraph";

        [Import]
        public ICompositionHost Host { get; set; }

        string IDataViewFactory.Identifier => Identifier;

        public ImageSource SmallImage => null;

        public ImageSource LargeImage => null;

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // High weight, so this view is preferred over most others for graph-compatible data.
            return 0.93;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.GraphViewerName;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Simply check if the data is graph-compatible since we don't want to use the same expansion algorithm as the big graph.
            if(!GraphDataTypeChecker.Check(type, GraphDataTypeChecker.TypeFilterForGraphDataView))
            {
                // Types the graph cannot plot get no support, so this view is never offered for
                // them.
                return DataViewSupportLevel.None;
            }

            // Xy and Waveform views aren't going to be accurate because the mini view doesn't use the same dataview provider.
            return DataViewSupportLevel.Partial;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The type is passed so waveform data gets time-formatted axis labels.
            return new MiniGraphDataView(type);
        }
    }
}
