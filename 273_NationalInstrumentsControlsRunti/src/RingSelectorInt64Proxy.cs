using System;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.PanelRuntime;
using System.Windows;
using NationalInstruments.DataValues;
using Framework = NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents the Runtime representation of the LabVIEW class RingSelectorInt64Proxy 
    /// </summary>
    [global::NationalInstruments.PanelRuntime.HiddenInClassHierarchy]
    [global::NationalInstruments.DataTypes.HasLocalizableResources("RingSelectorProxy")]
    public class RingSelectorInt64Proxy : RingSelectorProxy
    {
        /// <summary>
        /// The items in the LabVIEW ring. Get and set use a pointer to the native array data.
        /// </summary>
        [global::NationalInstruments.DataTypes.CustomDiagramTypeId(ItemsCustomDiagramTypeId)]
        public Int64 Items
        {
            // Returns a pointer to a native string array built from the current items.
            get
            {
                return GetRingSelectorItemsProperty(ProxiedObject);
            }
            set
            {
                // Item values are indices converted to Int64, so each item's value equals its
                // position in the list.
                SetRingSelectorItemsProperty<Int64>(value);
            }
        }


        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public Int64 Value
        {
            get
            {
                // Reads the selected value through the shared helper; on HTML panels it comes from
                // the HTML property.
                return GetRingSelectorValueProperty<Int64>(ProxiedObject);
            }
            set
            {
                // Sets the value with value-changed events suppressed.
                SetRingSelectorValueProperty<Int64>(value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public Int64 ValueSignaling
        {
            // Write-only; this write raises value-changed events.
            set
            {
                // Unlike Value, this path does not suppress value-changed events.
                SetRingSelectorValueSignalingProperty<Int64>(value);
            }
        }
    }
}
