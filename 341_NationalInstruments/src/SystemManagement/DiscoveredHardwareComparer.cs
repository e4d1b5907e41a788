/*
 * Orders discovered hardware through a chain of tie-breakers: system controllers first, then
 * devices, then anything that is not a chassis ahead of chassis, then hardware alias, and finally
 * discovery address. Each step returns as soon as it tells the two items apart, so later keys only
 * break ties left by earlier ones.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A custom comparer for ordering lists of <see cref="ISystemModelContent"/> by their respective
    /// discovery addresses.
    /// </summary>
    internal sealed class DiscoveredHardwareComparer : IComparer<ISystemModelContent>
    {
        /// <inheritdoc/>
        public int Compare(ISystemModelContent x, ISystemModelContent y)
        {
            var isSystemControllerComparison = CompareIsSystemController(x, y);
            if (isSystemControllerComparison != 0)
            {
                return isSystemControllerComparison;
            }

            var isDeviceKindComparison = CompareIsDeviceKind(x, y);
            if (isDeviceKindComparison != 0)
            {
                return isDeviceKindComparison;
            }

            // Among items that tie on the controller and device checks, chassis go last; for
            // example, a non-device chassis sorts after a non-device item that is not a chassis.
            var isNotChassisKindComparison = CompareIsNotChassisKind(x, y);
            if (isNotChassisKindComparison != 0)
            {
                return isNotChassisKindComparison;
            }

            var hardwareAliasComparison = CompareHardwareAlias(x, y);
            if (hardwareAliasComparison != 0)
            {
                return hardwareAliasComparison;
            }

            return CompareDiscoveryAddress(x, y);
        }

        private static int CompareIsSystemController(ISystemModelContent x, ISystemModelContent y)
        {
            return CompareTrueFirst(x.IsSystemController(), y.IsSystemController());
        }

        private static int CompareIsDeviceKind(ISystemModelContent x, ISystemModelContent y)
        {
            return CompareTrueFirst(x.IsKind<DeviceKind>(), y.IsKind<DeviceKind>());
        }

        private static int CompareIsNotChassisKind(ISystemModelContent x, ISystemModelContent y)
        {
            return CompareFalseFirst(x.IsKind<ChassisKind>(), y.IsKind<ChassisKind>());
        }

        private static int CompareHardwareAlias(ISystemModelContent x, ISystemModelContent y)
        {
            x.TryGetValue(DiscoverySymbols.HardwareAlias, out string xName);
            y.TryGetValue(DiscoverySymbols.HardwareAlias, out string yName);

            // The alias comparison ignores case and uses the current culture, so the order can
            // differ between user locales.
            return NaturalSort.Compare(xName, yName, StringComparison.CurrentCultureIgnoreCase);
        }

        private static int CompareDiscoveryAddress(ISystemModelContent x, ISystemModelContent y)
        {
            var dieX = x.GetDiscoveryAddress();
            var dieY = y.GetDiscoveryAddress();

            // This covers two items that both lack a discovery address, and skips the string
            // comparisons when both share one instance.
            if (ReferenceEquals(dieX, dieY))
            {
                return 0;
            }

            // A missing address gives null names here, and a null string sorts before any non-null
            // one, so hardware without an address comes first at this step.
            var itemUniqueName = string.Compare(dieX?.ItemUniqueName, dieY?.ItemUniqueName, StringComparison.InvariantCulture);
            if (itemUniqueName != 0)
            {
                return itemUniqueName;
            }

            // Ties on item name fall back to the system ID, so equal item names on different
            // systems still get an order.
            return string.Compare(dieX?.PersistentSystemId, dieY?.PersistentSystemId, StringComparison.InvariantCulture);
        }

        // Want to sort so that the values that are true are before the values that are false
        private static int CompareTrueFirst(bool x, bool y)
        {
            if (x != y)
            {
                // Returns -1 when x is true and y is false, which places x first; equal flags
                // return 0.
                return x ? -1 : 1;
            }

            return 0;
        }

        // Want to sort so that the values that are false are before the values that are true
        private static int CompareFalseFirst(bool x, bool y)
        {
            if (x != y)
            {
                // This is the mirror of CompareTrueFirst: CompareFalseFirst(true, false) returns
                // 1, so a chassis x sorts after a non-chassis y.
                return x ? 1 : -1;
            }

            return 0;
        }
    }
}
