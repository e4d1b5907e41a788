using System.Windows;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// PolarGraphProxy ...
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("PolarGraphProxy")]
    public class PolarGraphProxy : PolarGraphBaseProxy
    {
        /// <summary>
        /// Sets the <see cref="DataSource"/> to the specified value in the runtime, without pushing the value back into the GUI.
        /// This value is immediately applied to the contained <see cref="PolarPlot"/>
        /// </summary>
        [GetTypeForDynamicPropertySymbol("DataSource")]
        public object ValueSignaling
        {
            // Setting only: there is no getter, so the graph's data source is read back through
            // Value.
            set
            {
                // The HTML panel path is rejected before any conversion, so GetDataSource never
                // runs for an HTML panel.
                ThrowUnsupportedIfOnHtml();
                // The conversion happens on the calling thread, outside the setter delegate, so
                // only the assignment to View runs inside ForceInvokeSetter.
                var dataSource = GetDataSource(value);

                ForceInvokeSetter(() =>
                {
                    // Value-changed events are not disabled here, unlike the Value setter, so
                    // listeners on the owner still see this change.
                    View.DataSource = dataSource;
                });
            }
        }

        /// <summary>
        /// Gets or
        /// sets the <see cref="DataSource"/> to the specified value in the runtime, also pushing the value back into the GUI.
        /// This value is immediately applied to the contained <see cref="PolarPlot"/>
        /// </summary>
        [GetTypeForDynamicPropertySymbol("DataSource")]
        public object Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(GetRuntimeDataFromView);
            }

            set
            {
                // As in the getter, an HTML panel throws before the incoming value is converted.
                ThrowUnsupportedIfOnHtml();
                var dataSource = GetDataSource(value);

                ForceInvokeSetter(() =>
                {
                    // Disposing the scope restores value-changed events even if the assignment
                    // throws; when Owner is null, using on a null resource does nothing.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        View.DataSource = dataSource;
                    }
                });
            }
        }
    }
}
