using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// Service for configuring the Switch Blocks within a Switch Block Carrier via the GALDALOR API.
    /// </summary>
    [Export(typeof(SwitchBlockSystem))]
    internal class SwitchBlockSystem
    {
        /// <summary>
        /// The success result is shared by every call and carries no affected processes.
        /// </summary>
        private static readonly ResourceChangeDeploymentResult _resourceChangeSuccess = new ResourceChangeDeploymentResult(DeploymentResult.Success.StatusCode, DeploymentResult.Success.Message, Enumerable.Empty<IProcess>());
        /// <summary>
        /// An empty host name is passed to the driver as a single terminating zero byte.
        /// </summary>
        private const string HostName = "";

        protected virtual SwitchBlockConfigurationSession OpenConfigurationSession(ISystemModelContent carrier)
        {
            // The session is opened on the alias of the discovered carrier, falling back to the
            // carrier itself when no discovered match exists.
            string moduleId = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(carrier));
            int error = NativeMethods.galdaLorBlockConfig_Open(
                SwitchBlockConfigurationSession.GetNullTerminatedUtf8Bytes(moduleId),
                SwitchBlockConfigurationSession.GetNullTerminatedUtf8Bytes(HostName),
                SwitchBlockConfigurationSessionAccess.ReadWrite,
                out SafeSwitchBlockHandle session,
                out SwitchBlockConfigurationOpenResult result);

            // Undefined is accepted like Success, so only the error code decides whether the open
            // call failed.
            if (result != SwitchBlockConfigurationOpenResult.Success
                && result != SwitchBlockConfigurationOpenResult.Undefined)
            {
                throw new SwitchBlockConfigurationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Restricted.Switch.SystemDesign.Resources.LocalizedStrings.SwitchBlockConfiguration_OpenFailedFormat,
                        LocalizationHelpers.GetLocalizedEnumString(result)));
            }

            SwitchBlockConfigurationException.ThrowOnError(error);
            return new SwitchBlockConfigurationSession(session);
        }

        /// <summary>
        /// Asynchronously moves the cards of the devices in the carrier according to the provided moves.
        /// </summary>
        /// <param name="carrier">The model content of the <see cref="SystemModel.SwitchBlockCarrier"/> whose cards will be moved.</param>
        /// <param name="moves">A mapping of moves to make within the carrier from the currently modeled state.</param>
        /// <param name="host">The host in which the operation is being run, used for managing threading of the configuration session.</param>

        /// <returns>A <see cref="Task{TResult}"/> representing the completion of the operation.</returns>
        public virtual async Task<ResourceChangeDeploymentResult> MoveCardsAsync(ISystemModelContent carrier, IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> moves, ICompositionHost host)
        {
            // The rest of the work runs on a background worker, so the native calls never block
            // the caller's thread.
            await host.ContinueOnBackground(AsyncTaskPriority.WorkerNormal, nameof(MoveCardsAsync));
            // A read lock is held for the whole operation so the model cannot change while the
            // moves are computed and applied.
            using var modelReadLock = ((Element)carrier).AcquireModelReadLock();
            {
                using var session = OpenConfigurationSession(carrier);
                {
                    try
                    {
                        // All moves are applied before Commit, which applies them to the devices
                        // in one step.
                        session.MoveCards(moves);
                        session.Commit();
                        return _resourceChangeSuccess;
                    }
                    catch (SwitchBlockConfigurationException e)
                    {
                        // Configuration failures and a missing native library are returned as
                        // results rather than thrown. Any other exception still propagates.
                        return new ResourceChangeDeploymentResult(e.HResult, e.Message, Enumerable.Empty<IProcess>());
                    }
                    catch (DllNotFoundException e)
                    {
                        return new ResourceChangeDeploymentResult(e.HResult, e.Message, Enumerable.Empty<IProcess>());
                    }
                }
            }
        }

        /// <returns>true if all cards of the same model belonging to this carrier are combined on a single Switch Block, false otherwise.</returns>
        /// <param name="carrier">The carrier whose cards are discovered.</param>
        public bool AreCardsMaximallyCombined(ISystemModelContent carrier)
        {
            var devices = carrier.GetDevices();
            // Cards without a model number count as 0, so all of them share a single value. For
            // example, two models across three devices gives 2 and 3, which returns false.
            var modelNumbersUniqueToDevices = carrier.GetCards().Select(c => c.TryGetValue(SwitchSymbols.ModelNameNumber, out uint modelNumber) ? modelNumber : 0).Distinct();
            return devices.Count() == modelNumbersUniqueToDevices.Count();
        }

        /// <summary>
        /// Gets a Dictionary pairing each card to move to the device that it should be moved to in order to maximally combine all cards in the switch block carrier.
        /// </summary>
        /// <param name="carrier">The switch block carrier hardware model object discovered by Finder BE.</param>
        /// <remarks>
        /// This method will return a Dictionary of cards to move to maximally combine the Switch Blocks, or an empty Dictionary when nothing can be combined.
        /// A Switch Block is configured as Independent by default, so combining all cards is always possible as long as the carrier can support the topology of all cards.
        /// </remarks>
        public IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> GetCardMovesToCombineAll(ISystemModelContent carrier)
        {
            var alias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(carrier));
            // Devices are sorted by slot so that the lowest-slot device of each model becomes the
            // target. A device with no slot number sorts as slot 0.
            var devices = carrier.GetDevices().OrderBy(d => d.TryGetValue(NationalInstruments.SystemModel.Symbols.SlotNumber, out int s) ? s : 0).ToList();
            var cards = carrier.GetCards().OrderBy(c => c.TryGetValue(NationalInstruments.SystemModel.Symbols.SlotNumber, out int s) ? s : 0);
            var cardMoves = new Dictionary<ISystemModelContent, ISystemModelContent>();

            foreach (var card in cards)
            {
                card.TryGetValue(SwitchSymbols.ModelNameNumber, out uint modelNumber);

                // The target is the first device with the same model number. If there is none, the
                // result is null and the card gets a new device.
                var device = devices.FirstOrDefault(d => d.CheckValue(SwitchSymbols.ModelNameNumber, n => n == modelNumber));

                // Cards that already sit on their target are left out, so an already combined
                // carrier yields an empty dictionary.
                if (card.Parent != device)
                {
                    cardMoves.Add(card, device);
                }
            }

            return cardMoves;
        }

        /// <returns>true if each card belonging to this carrier is on its own Switch Block, false otherwise.</returns>
        /// <param name="carrier">The carrier whose cards are discovered.</param>
        public bool AreCardsMaximallySeparated(ISystemModelContent carrier)
        {
            // Every device holds at least one card only if the counts match; for example, 4 cards
            // on 4 devices returns true.
            int deviceCount = carrier.GetDevices().Count();
            return carrier.GetCards().Count() == deviceCount;
        }

        /// <summary>
        /// Gets a Dictionary of each card to move out of its device, paired with null so that it is placed on a new device, in order to maximally separate all cards in the switch block carrier.
        /// </summary>
        /// <param name="carrier">The switch block carrier hardware model object discovered by Finder BE.</param>
        /// <remarks>
        /// This method will return a Dictionary of cards to move to maximally separate the Switch Blocks, or an empty Dictionary when nothing can be separated.
        /// A Switch Block is configured as Independent by default, so separating all cards is always possible as long as the carrier can support the topology of all cards.
        /// </remarks>
        public IReadOnlyDictionary<ISystemModelContent, ISystemModelContent> GetCardMovesToSeparateAll(ISystemModelContent carrier)
        {
            var alias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(carrier));
            var devices = carrier.GetDevices().OrderBy(c => c.TryGetValue(NationalInstruments.SystemModel.Symbols.SlotNumber, out int s) ? s : 0);
            var cardMoves = new Dictionary<ISystemModelContent, ISystemModelContent>();

            foreach (var device in devices)
            {
                // Each device keeps its lowest-slot card. Every other card maps to null so that it
                // moves onto a new device of its own.
                foreach (var card in device.GetCards().OrderBy(c => c.TryGetValue(NationalInstruments.SystemModel.Symbols.SlotNumber, out int s) ? s : 0).Skip(1))
                {
                    {
                        cardMoves.Add(card, null);
                    }
                }
            }
            return cardMoves;
        }
    }
}
