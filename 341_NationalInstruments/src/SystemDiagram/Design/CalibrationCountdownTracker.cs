/*
 * Schedules devices for calibration at times trimmed to the minute and runs a one-second
 * dispatcher timer that keeps a countdown banner up to date on the document for each system with
 * pending devices. Each tick first drops devices whose system banner was dismissed, then starts
 * self-calibration for devices whose time has passed, then rebuilds each remaining system's banner
 * text. _systemsWithBanner records which systems were last given a banner, so a banner that has
 * since disappeared can be read as dismissed. The timer stops and detaches its handler once no
 * scheduled times remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Calibration countdown tracker for a device.
    /// </summary>
    public class CalibrationCountdownTracker
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CalibrationCountdownTracker(SystemDiagramDocument document)
        {
            _document = document;
        }

        public void CalibrateDeviceAtTime(ISystemModelContent device, DateTime timeToCalibrate)
        {
            var trimmedTimeToCalibrate = TrimToMinute(timeToCalibrate);
            // Devices due in the same minute share one list, so 10:42:37 and 10:42:05 both land
            // under the 10:42:00 key.
            if (!_devicesByTime.TryGetValue(trimmedTimeToCalibrate, out var devices))
            {
                devices = new List<ISystemModelContent>();
                _devicesByTime.Add(trimmedTimeToCalibrate, devices);
            }

            // A repeat request for the same device and minute is ignored, but the same device at a
            // different minute gets a second entry.
            if (devices.Contains(device))
            {
                return;
            }

            devices.Add(device);
            // With a null document no timer runs, so entries stay in the map and are only
            // reflected by BuildBannerMessage.
            if (_document != null)
            {
                _secondsTimer.Tick += SecondsTimer_Tick;
                _secondsTimer.Start();
            }
        }

        internal string BuildBannerMessage(string systemId)
        {
            return BuildBannerMessage(DateTime.Now, systemId);
        }

        /// <summary>
        /// Concatenates one localized segment per scheduled time, earliest first, each followed by
        /// a space; the result is empty when no device of the system is pending.
        /// </summary>
        internal string BuildBannerMessage(DateTime now, string systemId)
        {
            var message = string.Empty;
            foreach (var (readyTime, devices) in _devicesByTime.OrderBy(kvp => kvp.Key))
            {
                // Deferred query, evaluated again by Any and by the join.
                var devicesInSystem = devices.Where(d => DiscoveryUtilities.IsContentInSystem(d, systemId));
                if (devicesInSystem.Any())
                {
                    var deviceList = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), devicesInSystem.Select(d => d.GetHardwareAlias()));
                    message += string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CalibrationBannerCountdown + " ", deviceList, BuildCountdownString(readyTime, now));
                }
            }

            return message;
        }

        /// <summary>
        /// Ready 10:45:00 and now 10:42:30 gives "2:30"; 1 h 30 min 5 s gives "1:30:05"; a ready
        /// time equal to or before now gives "0:00".
        /// </summary>
        internal static string BuildCountdownString(DateTime readyTime, DateTime now)
        {
            if (readyTime < now)
            {
                return "0:00";
            }

            var timeTillCalibration = readyTime - now;
            if (timeTillCalibration.TotalMinutes < 60)
            {
                return timeTillCalibration.ToString(@"m\:ss", CultureInfo.CurrentCulture);
            }
            else
            {
                // Hours come from TotalHours, so a 25-hour wait shows "25:00:00" instead of
                // wrapping at a day.
                return ((int)timeTillCalibration.TotalHours).ToString(CultureInfo.CurrentCulture) + timeTillCalibration.ToString(@"\:mm\:ss", CultureInfo.CurrentCulture);
            }
        }

        private void SecondsTimer_Tick(object sender, EventArgs e)
        {
            // Dismissals are handled first so devices whose banner was closed are removed before
            // their countdown can trigger calibration.
            HandleDismissedBanners();
            HandleCompletedCountdowns();
            UpdateBannerMessages();
            if (_devicesByTime.Count == 0)
            {
                _secondsTimer.Stop();
                _secondsTimer.Tick -= SecondsTimer_Tick;
            }
        }

        private void HandleDismissedBanners()
        {
            foreach (var systemId in SystemIds)
            {
                var hasBanner = _systemsWithBanner.Contains(systemId);
                // A system given a banner earlier but now without a countdown alert counts as
                // dismissed, and its devices are removed from every time slot.
                if (hasBanner && !SystemDiagramAlertUtilities.HasCalibrationCountdownAlert(_document, systemId))
                {
                    _systemsWithBanner.Remove(systemId);
                    // Iterates a copy because emptied slots are removed from the dictionary inside
                    // the loop.
                    foreach (var (time, devices) in _devicesByTime.ToList())
                    {
                        devices.RemoveWhere(d => DiscoveryUtilities.IsContentInSystem(d, systemId));
                        if (!devices.Any())
                        {
                            _devicesByTime.Remove(time);
                        }
                    }
                }
            }
        }

        private void HandleCompletedCountdowns()
        {
            // Keys are trimmed, so a device requested for 10:42:37 fires on the first tick after
            // 10:42:00; the copy allows removal during the loop.
            foreach (var time in _devicesByTime.Keys.Where(t => t < DateTime.Now).ToList())
            {
                foreach (var device in _devicesByTime[time])
                {
                    // Not awaited; the tick continues while calibration runs.
                    CalibrationCommands.SelfCalibrateDeviceAsync(device, _document.EditSite).IgnoreAwait();
                    var systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(device);
                    SystemDiagramAlertUtilities.ClearCalibrationCountdownAlert(_document, systemId);
                    // Dropping the system here keeps the cleared alert from being read as a
                    // dismissal next tick; UpdateBannerMessages sets it again if other devices of
                    // the system are still pending.
                    _systemsWithBanner.Remove(systemId);
                }

                _devicesByTime.Remove(time);
            }
        }

        private void UpdateBannerMessages()
        {
            foreach (var systemId in SystemIds)
            {
                // SystemIds only covers systems with pending devices, so a system emptied by the
                // steps above is not revisited here.
                var message = BuildBannerMessage(systemId);
                if (string.IsNullOrEmpty(message))
                {
                    SystemDiagramAlertUtilities.ClearCalibrationCountdownAlert(_document, systemId);
                    _systemsWithBanner.Remove(systemId);
                }
                else
                {
                    SystemDiagramAlertUtilities.SetCalibrationCountdownAlert(_document, systemId, message);
                    _systemsWithBanner.Add(systemId);
                }
            }
        }

        /// <summary>
        /// Completed countdowns will self calibrate with the task scheduler, which has a resolution
        /// of a minute. Trim times to a minute to avoid duplicate commands if directly compared
        /// </summary>
        private static DateTime TrimToMinute(DateTime time)
        {
            // Seconds and sub-second ticks are dropped, and the result has
            // DateTimeKind.Unspecified.
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// Recomputed on every access from the devices currently scheduled.
        /// </summary>
        private IReadOnlyList<string> SystemIds => _devicesByTime.Values.SelectMany(v => v).Select(DiscoveryUtilities.GetPersistentSystemIdForContent).Distinct().ToList();

        private readonly SystemDiagramDocument _document;
        // Maps calibration time -> list of devices to calibrate at that time
        private readonly Dictionary<DateTime, List<ISystemModelContent>> _devicesByTime = new Dictionary<DateTime, List<ISystemModelContent>>();
        // Timer to update the calibration banners for each device
        private readonly DispatcherTimer _secondsTimer = new DispatcherTimer { Interval = new TimeSpan(hours: 0, minutes: 0, seconds: 1) };
        // Systems that are actively displaying a banner, for use when checking if the user has dismissed a banner
        private readonly HashSet<string> _systemsWithBanner = new HashSet<string>();
    }
}
