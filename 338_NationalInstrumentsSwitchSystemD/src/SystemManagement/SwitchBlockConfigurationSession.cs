using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// Exposes the SwitchBlockConfiguration GALDALOR API for configuring Switch Blocks.
    /// </summary>
    /// <remarks>
    /// Views, Model write locks, and other shared resources should not be held while a configuration session is open
    /// to avoid blocking other interactions during long configuration operations.
    /// </remarks>
    internal class SwitchBlockConfigurationSession : Disposable
    {
        private readonly SafeSwitchBlockHandle _session;

        /// <summary>
        /// Initializes a new instance of SwitchBlockConfigurationSession around the provided session handle.
        /// </summary>
        /// <param name="session">The handle to the opened configuration session.</param>
        public SwitchBlockConfigurationSession(SafeSwitchBlockHandle session)
        {
            _session = session;
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            // The handle is released before the base disposal runs, so the native configuration
            // session closes whenever this wrapper is disposed.
            _session.Dispose();
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Commits the last configuration passed to <see cref="NativeMethods.galdaLorBlockConfig_Commit(SafeSwitchBlockHandle)"/> by shutting down
        /// and reauthenticating all managed devices.
        /// </summary>
        public virtual void Commit()
        {
            // The native error code is checked and turned into an exception, so a failed commit
            // never returns silently.
            SwitchBlockConfigurationException.ThrowOnError(NativeMethods.galdaLorBlockConfig_Commit(_session));
        }

        /// <inheritdoc cref="NativeMethods.galdaLorBlockConfig_RemoveDevice(SafeSwitchBlockHandle, int)"/>
        protected virtual void RemoveSwitchBlockDevice(int slot)
        {
            SwitchBlockConfigurationException.ThrowOnError(NativeMethods.galdaLorBlockConfig_RemoveDevice(_session, slot));
        }

        /// <summary>
        /// Moves the cards from <paramref name="cardMoves"/> to their targeted destination configured switch block card.
        /// </summary>
        /// <param name="cardMoves">A dictionary containing a pairing of source card to target configured switch block card.</param>
        /// <remarks>
        /// Cards will be moved to new parents if they are listed as moved in the carrier diff, regardless of whether or not their slot number has changed.
        /// This ensures discovery produces unique instances of each device type and ensures that the parent properties are updated.
        /// </remarks>
        public void MoveCards(IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> cardMoves)
        {
            // These are the parents of the moved cards. A device losing several cards appears once
            // because the set drops duplicates.
            HashSet<IProcess> devicesWithMovedCards = EnumerableHelper.ToHashSet(
                cardMoves.Keys.Select(c => c.Parent));

            // A null target means the card gets a device of its own, so nulls are kept out of the
            // list of existing destinations.
            List<ISystemModelContent> targetedDevices = cardMoves.Values.Distinct().Where(d => !(d is null)).ToList();

            // A source device is rebuilt only if it keeps at least one unmoved card, because an
            // emptied device has nothing left to recreate. Targets are always rebuilt so that they
            // take in their new cards, and Distinct stops a device that is both source and target
            // from being added twice.
            IEnumerable<ISystemModelContent> devicesToCreate = devicesWithMovedCards.Where(device => device.SelfAndDescendantContent.OfKind<SwitchBlockCardKind>().Any(c => !cardMoves.ContainsKey(c)))
                .Concat(targetedDevices)
                .Distinct();

            // Removal must come before any insertion. The slots still belong to the old devices
            // until they are freed.
            RemoveDevices(devicesWithMovedCards, targetedDevices);
            // Existing devices are recreated before the single-card devices so that they keep
            // their original aliases and slot groupings.
            RecreateDevices(devicesToCreate, cardMoves);
            CreateNewDevicesForCardMoves(cardMoves);
        }

        /// <summary>
        /// Removes the devices containing the cards that have been moved.
        /// </summary>
        /// <remarks>
        /// Slots are removed lowest first due to a requirement that slot numbers are sequential in this case.
        /// </remarks>
        private void RemoveDevices(IEnumerable<ISystemModelContent> devicesWithMovedCards, IEnumerable<ISystemModelContent> targetedDevices)
        {
            // Lowest slots must be removed first since subsequent slot devices won't be able to remove from the higher slots
            foreach (var slot in devicesWithMovedCards.Concat(targetedDevices)
                       .Select(d => d.GetValue(NationalInstruments.SystemModel.Symbols.SlotNumber))
                       .Distinct()
                       .OrderBy(s => s))
            {
                // Each slot number is removed only once, even when a device appears as both a
                // source and a target.
                RemoveSwitchBlockDevice(slot);
            }
        }

        /// <summary>
        /// Each device is rebuilt under its old alias. Its slots are its unmoved cards plus the
        /// cards mapped onto it, in ascending order. For example, keeping slot 3 and receiving slot
        /// 1 gives {1, 3}.
        /// </summary>
        private void RecreateDevices(IEnumerable<ISystemModelContent> devicesToRecreate, IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> cardMoves)
        {
            foreach (var device in devicesToRecreate)
            {
                string originalDeviceAlias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(device);
                // Cards listed as moves are left out here, since they either go to another device
                // or get a new one.
                var cardsForRecreatedDevice = device.SelfAndDescendantContent.OfKind<SwitchBlockCardKind>().Where(c => !cardMoves.ContainsKey(c));
                var cardsForRecreatedDeviceFromCardMoves = cardMoves.Where(m => m.Value == device).Select(m => m.Key);
                int[] slots = cardsForRecreatedDevice.Concat(cardsForRecreatedDeviceFromCardMoves).Select(c => c.GetValue(NationalInstruments.SystemModel.Symbols.SlotNumber)).OrderBy(s => s).ToArray();
                AddSwitchBlockDevice(slots, originalDeviceAlias);
            }
        }

        private void CreateNewDevicesForCardMoves(IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> cardMoves)
        {
            // Only moves with a null target take this path. Each one becomes a device of its own
            // with a single slot.
            foreach (var slot in cardMoves.Where(m => m.Value == null).Select(m => m.Key.GetValue(NationalInstruments.SystemModel.Symbols.SlotNumber)))
            {
                // An empty name lets the driver pick a unique device name.
                AddSwitchBlockDevice(new[] { slot }, string.Empty);
            }
        }

        /// <inheritdoc cref="NativeMethods.galdaLorBlockConfig_InsertDeviceWithUniqueName(SafeSwitchBlockHandle, int[], int, byte[], byte[], out SwitchBlockConfigurationInsertionResult)"/>
        protected virtual void AddSwitchBlockDevice(int[] slots, string deviceName)
        {
            // This buffer receives the name the driver actually assigned. It is fixed at 254
            // bytes.
            byte[] actualDeviceName = new byte[254];
            int error = NativeMethods.galdaLorBlockConfig_InsertDeviceWithUniqueName(
                _session,
                slots,
                slots.Length,
                GetNullTerminatedUtf8Bytes(deviceName),
                actualDeviceName,
                out SwitchBlockConfigurationInsertionResult result);

            // Undefined counts as success here, so in that case only the error code below decides
            // whether the call failed.
            if (result != SwitchBlockConfigurationInsertionResult.Success
                && result != SwitchBlockConfigurationInsertionResult.Undefined)
            {
                throw new SwitchBlockConfigurationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.SwitchBlockConfiguration_AddDeviceFailedFormat,
                        LocalizationHelpers.GetLocalizedEnumString(result)));
            }

            // The insertion result is checked before the error code, so a specific insertion
            // failure takes priority over the generic error.
            SwitchBlockConfigurationException.ThrowOnError(error);
        }

        /// <summary>
        /// Converts a UTF8 string to a UTF-8 byte array that must be null-terminated.
        /// </summary>
        /// <remarks>
        /// Adds a null byte if the final byte is not already 0.
        /// </remarks>
        public static byte[] GetNullTerminatedUtf8Bytes(string target)
        {
            var bytes = Encoding.UTF8.GetBytes(target);
            // An empty string becomes a single zero byte. A string that already ends in zero is
            // left unchanged, so the terminator is never doubled.
            if (bytes.Length == 0 || bytes[bytes.Length - 1] != 0)
            {
                int nullByteIndex = bytes.Length;
                Array.Resize(ref bytes, nullByteIndex + 1);
                bytes[nullByteIndex] = 0;
            }
            return bytes;
        }
    }
}
