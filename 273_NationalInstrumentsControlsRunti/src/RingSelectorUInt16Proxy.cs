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
    /// Represents the Runtime representation of the LabVIEW class RingSelectorUInt16Proxy 
    /// </summary>
    [global::NationalInstruments.PanelRuntime.HiddenInClassHierarchy]
    [global::NationalInstruments.DataTypes.HasLocalizableResources("RingSelectorProxy")]
    public class RingSelectorUInt16Proxy : RingSelectorProxy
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
                // Item values are indices converted to UInt16, so more than 65536 items overflow
                // during conversion.
                SetRingSelectorItemsProperty<UInt16>(value);
            }
        }


        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public UInt16 Value
        {
            get
            {
                // Reads the selected value through the shared helper; on HTML panels it comes from
                // the HTML property.
                return GetRingSelectorValueProperty<UInt16>(ProxiedObject);
            }
            set
            {
                // Sets the value with value-changed events suppressed.
                SetRingSelectorValueProperty<UInt16>(value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public UInt16 ValueSignaling
        {
            // Write-only; this write raises value-changed events.
            set
            {
                // Unlike Value, this path does not suppress value-changed events.
                SetRingSelectorValueSignalingProperty<UInt16>(value);
            }
        }
    }
}
