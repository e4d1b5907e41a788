using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Creates default LVControls for viewing data based on it's type.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    internal class DefaultLVControlDataViewFactory : IDataViewFactory
    {
        /// <summary>
        /// Identifier of this view factory.
        /// </summary>
        public const string Identifier = "CreateFromDefault";

        #region IDataViewFactory Members

        [Import]
        /// <summary>
        /// Gets or sets the hosting composition container.
        /// </summary>
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the large image.
        /// </summary>
        /// <value>The large image.</value>
        public ImageSource LargeImage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public ImageSource SmallImage
        {
            get
            {
                return null;
            }
        }

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            if (type.IsTypedef())
            {
                // Typedef types get a much lower weight (0.19 against 0.91), so other factories
                // can outrank this default view for them.
                return 0.19;
            }
            return 0.91;
        }

        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        /// <summary>
        /// Gets the friendly name of the view factory.
        /// </summary>
        /// <param name="type">The element type.</param>
        /// <param name="info">Additional information about the data element.</param>
        /// <returns>The friendly name of the view factory if it supports the given element type.</returns>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.DefaultViewerName;
        }

        /// <summary>
        /// Creates an <see cref="IDataView"/> to be used to display the given element type.
        /// </summary>
        /// <param name="type">The element type.</param>
        /// <param name="info">Additional information about the data element.</param>
        /// <returns>An IDataView used to view data with the given element type.</returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The view is returned right away and filled in later; until the async setup finishes
            // it holds no control, and if setup fails it never does.
            var dataView = new LVControlDataView(Host, info);
            // The task is not awaited, so callers get no errors from it; the null-control case
            // below only logs.
            AsyncHelpers.IgnoreAwait(InitializeDataViewAsync(type, dataView, info));
            return dataView;
        }

        private async Task InitializeDataViewAsync(ValriTor type, LVControlDataView dataView, IDataElementInfo info)
        {
            // The probe control is built inside a scratch VI, which keeps it apart from the user's
            // source.
            var vi = ScratchVIHelper.CreateScratchVI(Host);
            VisualModel control = await vi.CreateProbeControlAsync(info);

            if (control == null)
            {
                Log.ReportErrorInternal(3370463106, $"Could not create default control view for datatype {type}. Consider updating DefaultLVControlDataViewFactory.SupportsType");
                return;
            }

            // The control's design is set when the probe control is made (CreateProbeControlAsync).

            // Adjust array to fit control
            ArrayViewerModel arrayControl = control as ArrayViewerModel;
            if (arrayControl != null)
            {
                // A non-observable transaction, so these layout tweaks are applied to the scratch
                // control without being observed as user edits.
                using (var trans = vi.TransactionManager.BeginTransaction("Update array control settings", TransactionPurpose.NonObservable))
                {
                    arrayControl.IndexVisibility = System.Windows.Visibility.Visible;
                    arrayControl.VerticalScrollBarVisibility = SMScrollBarVisibility.Auto;
                    arrayControl.HorizontalScrollBarVisibility = SMScrollBarVisibility.Hidden;
                    // Shows five rows; only arrays of rank 2 or more also get three columns.
                    arrayControl.Rows = 5;
                    if (info.DataType.GetRank() > 1)
                    {
                        arrayControl.Columns = 3;
                    }
                    arrayControl.Orientation = SMOrientation.Vertical;

                    var element = arrayControl.ArrayElement;
                    var stringControl = element as NationalInstruments.Controls.SourceModel.StringControlModel;
                    if (stringControl != null)
                    {
                        stringControl.WordWrap = true;
                        // String elements are word-wrapped and made 70 wide and 18 high larger
                        // than their default size.
                        stringControl.Width += 70;
                        stringControl.Height += 18;
                    }

                    var numerictextbox = element as NationalInstruments.Controls.SourceModel.NumericTextBoxModel;
                    if (numerictextbox != null)
                    {
                        // Numeric elements are made 50 wider; other element kinds keep their
                        // default size.
                        numerictextbox.Width += 50;
                    }
                    // Changes are applied only on commit; if anything throws first, the
                    // transaction is disposed without committing.
                    trans.Commit();
                }
            }

            // Runs after the design and array changes, so the view is built from the finished
            // control.
            dataView.CreateView(control, type);
        }

        /// <summary>
        /// Determines if a view factory supports a given element type.
        /// </summary>
        /// <param name="type">The element type.</param>
        /// <param name="info">Additional information about the data element.</param>
        /// <returns>The support level for the given element type.</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Unset types are never supported, whatever the range data says.
            if (type.IsUnset())
            {
                return DataViewSupportLevel.Unsupported;
            }

            // When the element carries range data, this factory is preferred without checking
            // whether a control can be built.
            if (info?.GetRangeData() != null)
            {
                return DataViewSupportLevel.Strong;
            }
            
            // Ignore exceptions that can occur if the type is not a valid control.
            try
            {
                var claimer = ControlBuilder.GetControlBuilder(Host);
                // Builds a trial control context for the type; any control it yields means the
                // type can be shown.
                var createContext = new CreateControlContext(Host, "Panel", null, type, Directionality.Both);

                // GetImmediateResult makes this check synchronous, since SupportsType cannot
                // await.
                if (claimer.CreateControlAsync(createContext).GetImmediateResult().Any())
                {
                    // Prefer reference controls over classic controls.
                    if (type.IsReferenceClass())
                    {
                        return DataViewSupportLevel.Strong;
                    }
                    return DataViewSupportLevel.Basic;
                }
            }
            catch (System.InvalidOperationException)
            { }
            
            return DataViewSupportLevel.Unsupported;
        }
        #endregion
    }
}
