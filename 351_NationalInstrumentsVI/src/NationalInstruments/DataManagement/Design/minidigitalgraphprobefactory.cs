using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using System.Windows.Media;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a factory for creating a sampling probe data view.  This factory serves as an
    /// example on how to implement data view and a data view factory. The class is Exported
    /// as IDataViewFactory which allows the DataViews to be discovered through MEF.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class MiniDigitalGraphProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// The string identifier of the data view provided by this factory.  It is used as the data view identifier.
        /// </summary>
        public const string Identifier = "VIDigitalGraph";

        /// <summary>
        /// The MEF composition host for this data view.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #region IDataViewFactory Members

        string IDataViewFactory.Identifier
        {
            // Exposes the same constant identifier through the interface.
            get { return Identifier; }
        }

        /// <summary>
        /// Gets the small image associated with the data view.  This image may be used in the
        /// menu to configure the data view.  The value must be <see langword="null"/> if there
        /// is no such image associated with the data view.
        /// </summary>
        public ImageSource SmallImage
        {
            // Returns null because no image is associated with this view.
            get { return null; }
        }

        /// <summary>
        /// Gets the large image associated with the data view.  This image may be used in the
        /// datalog viz configuration dialog.  The value must be <see langword="null"/> if there
        /// is no such image associated with the data view.
        /// </summary>
        public ImageSource LargeImage
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the weight of this data view for the given type.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // A fixed weight that does not depend on the type or info.
            return .3;
        }

        /// <summary>
        /// Gets the display name of this data view.
        /// </summary>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.DigitalGraphViewerName;
        }

        /// <summary>
        /// Gets the level of support this data view has for the given type.
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // An unset type is rejected before the comparison. Only the exact SamplingProbeData
            // type is accepted, and it is reported as Editable. Every other type is Unsupported.
            if (type.IsUnset())
            {
                return DataViewSupportLevel.Unsupported;
            }
            if (!type.Equals(SamplingProbeData.DataType))
            {
                return DataViewSupportLevel.Unsupported;
            }
            return DataViewSupportLevel.Editable;
        }

        /// <summary>
        /// Creates a new data view.
        /// </summary>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // Each call creates a separate view with its own view model, and the type and info are
            // not used; the source arrives later through DataContext.
            return new MiniDigitalGraphDataView();
        }
        #endregion

   }
}
