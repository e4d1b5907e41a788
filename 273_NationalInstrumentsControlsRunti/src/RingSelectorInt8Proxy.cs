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
    /// Represents the Runtime representation of the LabVIEW class RingSelectorInt8Proxy 
    /// </summary>
    [global::NationalInstruments.PanelRuntime.HiddenInClassHierarchy]
    [global::NationalInstruments.DataTypes.HasLocalizableResources("RingSelectorProxy")]
    public class RingSelectorInt8Proxy : RingSelectorProxy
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
                // Item values are indices converted to SByte, so more than 128 items overflow
                // during conversion.
                SetRingSelectorItemsProperty<SByte>(value);
            }
        }


        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public SByte Value
        {
            get
            {
                // Reads the selected value through the shared helper; on HTML panels it comes from
                // the HTML property.
                return GetRingSelectorValueProperty<SByte>(ProxiedObject);
            }
            set
            {
                // Sets the value with value-changed events suppressed.
                SetRingSelectorValueProperty<SByte>(value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public SByte ValueSignaling
        {
            // Write-only; this write raises value-changed events.
            set
            {
                // Unlike Value, this path does not suppress value-changed events.
                SetRingSelectorValueSignalingProperty<SByte>(value);
            }
        }
    }
}
