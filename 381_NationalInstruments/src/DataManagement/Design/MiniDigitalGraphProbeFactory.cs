using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    // Creates a data view to show DigitalWaveform probe data in a simple format.
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class MiniDigitalGraphProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// Registered identifier for this factory; renaming it changes how the view is looked up.
        /// </summary>
        public const string Identifier = "VIDigitalGraph";

        [Import]
        public ICompositionHost Host { get; set; }

        string IDataViewFactory.Identifier => Identifier;

        public ImageSource SmallImage => null;

        public ImageSource LargeImage => null;

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // Weight is lower than the normal Digital graph, which we default to when sampling probe data is supported.
            // If there aren't any other graph views then this one is better than nothing, so it gets a non-zero weight.
            return 0.3;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.DigitalGraphViewerName;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Unset types are rejected before the equality check.
            if (type.IsUnset())
                return DataViewSupportLevel.None;

            // Only sampling probe data is supported by this view
            if (!type.Equals(SamplingProbeData.DataType))
                return DataViewSupportLevel.None;

            // Partial rather than full support, so a view claiming full support for sampling probe
            // data can win.
            return DataViewSupportLevel.Partial;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The view does not depend on the type or info, since only one data type is accepted.
            return new MiniDigitalGraphDataView();
        }
    }
}
