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
    /// Represents the Runtime representation of the LabVIEW class RingSelectorDoubleProxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("RingSelectorProxy")]
    public class RingSelectorDoubleProxy : RingSelectorProxy
    {
        /// <summary>
        /// The items in the LabVIEW ring. Get and set use a pointer to the native array data.
        /// </summary>
        [CustomDiagramTypeId(ItemsCustomDiagramTypeId)]
        public Int64 Items
        {
            // Returns a pointer to a native string array built from the current items.
            get
            {
                return GetRingSelectorItemsProperty(ProxiedObject);
            }
            set
            {
                // Each item gets its index as a double value.
                SetRingSelectorItemsProperty<double>(value);
            }
        }

        
        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public Double Value
        {
            get
            {
                // Reads the selected value through the shared helper; on HTML panels it comes from
                // the HTML property.
                return GetRingSelectorValueProperty<double>(ProxiedObject);
            }
            set
            {
                // Sets the value with value-changed events suppressed.
                SetRingSelectorValueProperty<double>(value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the ring's currently selected item.
        /// </summary>
        public Double ValueSignaling
        {
            // Write-only; this write raises value-changed events.
            set
            {
                // Unlike Value, this path does not suppress value-changed events.
                SetRingSelectorValueSignalingProperty<double>(value);
            }
        }
    }
}
