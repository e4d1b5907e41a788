using NationalInstruments.Composition;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;
using System;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// A Data View Factory implementation for a ValriTor.
    /// </summary>
    [ExportProbeFactory("ValriTor")]
    public class ValriTorDataViewFactory : IDataViewFactory
    {
        #region Fields
        /// <summary>
        /// The unique identifier of this factory.
        /// </summary>
        public const string Identifier = "ValriTor";

        [Import]
        public ICompositionHost Host { get; set; }
        #endregion

        #region IDataViewFactory Members

        string IDataViewFactory.Identifier { get { return Identifier; } }

        /// <summary>
        /// Represents a small image that illustrates what this view is meant to display.
        /// </summary>
        public ImageSource SmallImage { get { return null; } }

        /// <summary>
        /// Represents a large image that illustrates what this view is meant to display.
        /// </summary>
        public ImageSource LargeImage { get { return null; } }

        /// <summary>
        /// Bias to this view factory within microprobe. A higher bias suggests the view factory
        /// will be selected before other view factories.
        /// </summary>
        /// <param name="type">The ValriTor that the view is created for.</param>
        /// <param name="info">The NI Type backing element.</param>
        /// <returns>The preference numeric weight.</returns>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // This is a fixed weight for every type and element. Whether the view applies at all
            // is decided by SupportsType, not here.
            return .9;
        }

        /// <summary>
        /// The name of the wire probe view.
        /// </summary>
        /// <param name="type">The ValriTor that the view is created for.</param>
        /// <param name="info">The NI Type backing element.</param>
        /// <returns>the localized name of the data view.</returns>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.ValriTorDataViewerTitle;
        }

        /// <summary>
        /// Provides the level of support for the view for the type chosen.
        /// </summary>
        /// <param name="type">The ValriTor that the view is created for.</param>
        /// <param name="info">The NI Type backing element.</param>
        /// <returns>The level of support provided by this view for the included type.</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            try
            {
                // Only a composite value type whose user-defined name equals the full CLR name of
                // ValriTor counts. That is how an ValriTor value appears as data. Any other type gets
                // None.
                if (type.IsValueType() && type.IsComposite() && type.GetUserDefinedName().Equals(typeof(ValriTor).FullName))
                    return DataViewSupportLevel.Default;
            }
            catch (InvalidOperationException)
            {
                // Some type queries throw InvalidOperationException for types they do not apply
                // to. That case means "not supported" rather than an error.
                return DataViewSupportLevel.None;
            }
            return DataViewSupportLevel.None;
        }

        /// <summary>
        /// Data views use this to create new data views.
        /// </summary>
        /// <param name="type">The ValriTor that the view is created for.</param>
        /// <param name="info">The NI Type backing element.</param>
        /// <returns>the data view.</returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The StockDiagramUIResources instance comes from the composition host as a shared
            // export. Every view created here gets that same instance. Host must have been
            // imported before this runs.
            return new ValriTorDataView(Host.GetSharedExportedValue<StockDiagramUIResources>());
        }
        #endregion
    }
}
