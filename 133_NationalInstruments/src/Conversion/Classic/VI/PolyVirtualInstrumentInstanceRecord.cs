/*
 * Immutable value for one polymorphic-VI instance entry: its path, qualified VI name, menu item
 * name and selector name. PolyVirtualInstrument passes Path and VIName to the built-in-equivalent
 * check.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using NationalInstruments.Core;
    using System.Runtime.CompilerServices;

    internal struct PolyVirtualInstrumentInstanceRecord
    {
        public LVPath Path { get; }
        public QualifiedName VIName { get; }
        public string MenuItemName { get; }
        public string SelectorName { get; }
        public PolyVirtualInstrumentInstanceRecord(LVPath path, QualifiedName viName, string menuItemName, string selectorName)
        {
            this.Path = path;
            this.VIName = viName;
            this.MenuItemName = menuItemName;
            this.SelectorName = selectorName;
        }

    }
}
