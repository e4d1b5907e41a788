/*
 * Keeps up to 256 phosphor slots, each tied by reference to a source brush, and turns their
 * settings into data for a Direct3D phosphor pass. UpdatePhosphor finds or frees a slot for a
 * brush, stores the settings returned by Phosphor.Update and rebuilds that slot's 256-entry
 * premultiplied color ramp. GetPhosphorColor packs a brush's mode, z-index and slot into one int
 * for the renderer. Each frame, AgePhosphor computes per-slot fade steps and returns them with the
 * flattened ramps. BeginRenderPass advances the pass counter that decides which slots count as
 * unused and may be reclaimed, while Kind records whether any live slot ages by time or by frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using NationalInstruments.Controls.Rendering;
using static NationalInstruments.Controls.Internal.ColorUtility;

namespace NationalInstruments.Controls.Internal
{
    internal class PhosphorEffect
    {
        /// <summary>
        /// Created on first access and returned on every later access.
        /// </summary>
        public static PhosphorEffect Default => _phosphorEffect ?? (_phosphorEffect = new PhosphorEffect());

        /// <summary>
        /// Receivers can tell a redraw request from other events by comparing the reference against
        /// this single shared instance.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments", "NI1006:DoNotUseBannedMethods", Justification = "A separate instance is needed to distinguish RedrawEventArgs from EventArgs.Empty")]
        public static EventArgs RedrawEventArgs => _eventArgs ?? (_eventArgs = new EventArgs());

        /// <summary>
        /// Each instance takes the next value of a static counter, incremented atomically, so the
        /// first instance created gets 1.
        /// </summary>
        public int Id { get; } = Interlocked.Increment(ref _nextId);

        /// <summary>
        /// Every slot starts on the shared empty ramp, which FlattenColorRamps skips and
        /// UpdateColorRamp replaces with a fresh array before writing, so the shared array is never
        /// filled with color data.
        /// </summary>
        public PhosphorEffect()
        {
            _colorRamps = new int[StateLength][];
            for (var i = 0; i < StateLength; ++i)
                _colorRamps[i] = _emptyColorRamp;
        }

        public DurationKind? Kind
        {
            get => _kind;
            // Switching to Time restarts the clock, so the first AgePhosphor afterwards measures
            // elapsed time from the switch rather than from an older or default timestamp;
            // KindChanged is raised only on a real change.
            private set
            {
                if (_kind != value)
                {
                    _kind = value;
                    if (_kind == DurationKind.Time)
                        _previousPhosphorUpdate = DateTime.UtcNow;
                    KindChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler KindChanged;

        public void BeginRenderPass() => ++_renderPass;

        /// <summary>
        /// Returns false for a null brush or when no slot can be found; when Phosphor.Update hands
        /// back the same instance, returns its PauseChanged flag; otherwise stores the new settings
        /// and ramp and returns true.
        /// </summary>
        public bool UpdatePhosphor(SolidColorBrush brush)
        {
            if (brush == null)
                return false;

            // A non-exact lookup may clear a slot held by a brush that is unused in this render
            // pass so this brush can take it.
            var phosphorSettingsIndex = GetPhosphorSettingsIndex(brush, exactMatchOnly: false);
            if (phosphorSettingsIndex >= StateLength)
            {
                Log.Warning(LogCategory,
                    "Cannot enable phosphor effect for brush '{0}': at most {1} phosphor brushes can be enabled at one time.",
                    brush, StateLength);
                return false;
            }

            var oldPhosphorSettings = _phosphorSettings[phosphorSettingsIndex];
            var newPhosphorSettings = Phosphor.Update(oldPhosphorSettings, brush, _renderPass);
            if (ReferenceEquals(newPhosphorSettings, oldPhosphorSettings))
                return newPhosphorSettings?.PauseChanged ?? false;

            // Must run before the new settings are stored, because GetUpdatedKind scans the array
            // for the old settings by reference.
            var updatedKind = GetUpdatedKind(oldPhosphorSettings, newPhosphorSettings);
            _phosphorSettings[phosphorSettingsIndex] = newPhosphorSettings;
            _colorRamps[phosphorSettingsIndex] = UpdateColorRamp(newPhosphorSettings,
                _colorRamps[phosphorSettingsIndex],
                out var clearRamp);
            // The slot is now empty; listing it keeps GetPhosphorSettingsIndex from handing it out
            // again until AgePhosphor has sent its delete delta.
            if (clearRamp)
                _rampsToClear.Add(phosphorSettingsIndex);

            Kind = updatedKind;
            return true;
        }

        /// <summary>
        /// Returns null when the brush's mode is None or it holds no slot; the exact-match lookup
        /// never claims or clears a slot.
        /// </summary>
        public PhosphorColorInfo? GetPhosphorColor(SolidColorBrush brush)
        {
            var mode = Phosphor.GetMode(brush);
            if (mode == PhosphorMode.None)
                return null;

            var phosphorSettingsIndex = GetPhosphorSettingsIndex(brush, exactMatchOnly: true);
            if (phosphorSettingsIndex >= StateLength)
                return null;
            // Entry 0 of the ramp is the color shown on the first frame.
            var color = _colorRamps[phosphorSettingsIndex][0];
            if (mode == PhosphorMode.Paused)
                return new PhosphorColorInfo(color);

            var zIndex = Phosphor.IsCustomZIndexSet ? Phosphor.GetZIndex(brush) : 0;
            // Mode goes in bits 24 and up, z-index in bits 16 to 23 and slot in bits 8 to 15; for
            // example mode value 1, z-index 3 and slot 5 give 0x01030500.
            return new PhosphorColorInfo(phosphorState: (((int)mode << ModeShift) |
                                                       (zIndex << ZIndexShift) |
                                                       (phosphorSettingsIndex << RampShift)),
                                         firstFrameColor: color);
        }

        /// <summary>
        /// Sends the all-zero delta table with the clear flag set, together with the current
        /// flattened ramps.
        /// </summary>
        public Direct3D.Internal.PhosphorUpdate ClearPhosphor
            => new Direct3D.Internal.PhosphorUpdate(Kind, _clearRawUpdateDeltas, FlattenColorRamps(), clear: true);

        /// <summary>
        /// Elapsed time is clamped to zero or more milliseconds. maxTimeDuration comes back as the
        /// longest duration among Time-based slots, or zero when there are none.
        /// </summary>
        public Direct3D.Internal.PhosphorUpdate AgePhosphor(PhosphorRenderState state, out TimeSpan maxTimeDuration)
        {
            var now = DateTime.UtcNow;
            var elapsedTime = Math.Max(0,
                (float)(now - _previousPhosphorUpdate).TotalMilliseconds);

            var timeDuration = 0;
            for (var i = 0; i < StateLength; ++i)
            {
                var phosphor = _phosphorSettings[i];
                // Deltas are stored four floats per slot, and only the first float of each group
                // is written.
                var deltaIndex = 4 * i;
                if (phosphor != null)
                {
                    _rawUpdateDeltas[deltaIndex] = CalculateUpdateDelta(phosphor.Duration,
                        phosphor.DurationKind,
                        phosphor.Ramp is FadeRamp,
                        elapsedTime,
                        state,
                        ref timeDuration,
                        ref _cumulativeTruncationErrors[deltaIndex]);
                }
                else
                {
                    // Empty slots get an infinite delta, which marks their pixels for deletion,
                    // and their carried rounding error is reset.
                    _rawUpdateDeltas[deltaIndex] = DeletePixelDelta;
                    _cumulativeTruncationErrors[deltaIndex] = 0;
                }
            }
            // The delete deltas have now been produced for the freed slots, so those slots may be
            // reused from the next update onwards.
            _rampsToClear.Clear();

            _previousPhosphorUpdate = DateTime.UtcNow;
            maxTimeDuration = TimeSpan.FromMilliseconds(timeDuration);
            return new Direct3D.Internal.PhosphorUpdate(Kind, _rawUpdateDeltas, FlattenColorRamps());
        }

        /// <summary>
        /// Lays the ramps out as a 256 by 256 grid, row i holding slot i's ramp, and leaves rows
        /// for empty slots at zero. A new array is built only after a ramp change, and the returned
        /// flag tells the consumer whether the grid must be uploaded again.
        /// </summary>
        private Triple<bool, Int32Size, int[]> FlattenColorRamps()
        {
            bool changed;
            if (_flattenedColorRamps == null || _colorRampsChanged)
            {
                _flattenedColorRamps = new int[_colorRampsSize.Width * _colorRampsSize.Height];
                for (var i = 0; i < _colorRamps.Length; ++i)
                {
                    var colorRamp = _colorRamps[i];
                    if (!ReferenceEquals(colorRamp, _emptyColorRamp))
                        colorRamp.CopyTo(_flattenedColorRamps, i * _colorRampsSize.Width);
                }
                _colorRampsChanged = false;
                changed = true;
            }
            else
            {
                changed = false;
            }
            return Create.Triple(changed, _colorRampsSize, _flattenedColorRamps);
        }

        /// <summary>
        /// Returns the slot whose SourceBrush is this exact brush. Otherwise it falls back to
        /// GetUnusedIndex, using the free and unused candidates recorded through
        /// MathUtility.UseIfSmaller. Free slots still waiting in _rampsToClear are not candidates.
        /// StateLength means no slot.
        /// </summary>
        private int GetPhosphorSettingsIndex(SolidColorBrush brush, bool exactMatchOnly)
        {
            var nullIndex = StateLength;
            var unusedIndex = StateLength;
            int? matchIndex = null;
            int i;
            for (i = 0; i < StateLength; ++i)
            {
                var phosphorSettings = _phosphorSettings[i];
                if (phosphorSettings == null)
                {
                    if (!_rampsToClear.Contains(i))
                        MathUtility.UseIfSmaller(i, ref nullIndex);
                }
                else
                {
                    if (ReferenceEquals(brush, phosphorSettings.SourceBrush))
                    {
                        matchIndex = i;
                        break;
                    }
                    if (phosphorSettings.Unused(_renderPass))
                        MathUtility.UseIfSmaller(i, ref unusedIndex);
                }
            }

            return matchIndex ?? GetUnusedIndex(nullIndex, unusedIndex, exactMatchOnly);
        }

        /// <summary>
        /// Exact-match lookups never allocate. Otherwise a free slot is preferred over evicting an
        /// unused one; an evicted slot keeps its old ramp array, which UpdateColorRamp then
        /// overwrites in place.
        /// </summary>
        private int GetUnusedIndex(int nullIndex, int unusedIndex, bool exactMatchOnly)
        {
            if (exactMatchOnly)
                return StateLength;
            if (nullIndex != StateLength)
                return nullIndex;
            if (unusedIndex != StateLength)
            {
                _phosphorSettings[unusedIndex] = null;
                return unusedIndex;
            }
            return StateLength;
        }

        /// <summary>
        /// A new Time setting always yields Time. A fresh slot, or an unchanged kind, keeps the
        /// current Kind, or takes the new kind when none is set. Otherwise the slots are scanned,
        /// stopping early at Time, with the replaced slot counted as the new kind.
        /// </summary>
        private DurationKind? GetUpdatedKind(Phosphor oldSettings, Phosphor newSettings)
        {
            var newSettingsDurationKind = newSettings?.DurationKind;

            DurationKind? updatedKind;
            if (newSettingsDurationKind == DurationKind.Time)
            {
                updatedKind = DurationKind.Time;
            }
            else if (oldSettings is null || oldSettings.DurationKind == newSettingsDurationKind)
            {
                updatedKind = Kind ?? newSettingsDurationKind;
            }
            else
            {
                // For example, if a Time slot switches to Frames and all other live slots use
                // Frames, the scan ends with Frames, so Kind leaves Time. If the slot is emptied
                // and no other slot is live, Kind becomes null.
                DurationKind? kind = null;
                var i = 0;
                do
                {
                    var phosphor = _phosphorSettings[i];
                    if (ReferenceEquals(phosphor, oldSettings))
                    {
                        kind = newSettingsDurationKind ?? kind;
                    }
                    else if (phosphor != null)
                    {
                        if (!phosphor.Unused(_renderPass))
                            kind = phosphor.DurationKind;
                    }
                    ++i;
                } while (kind != DurationKind.Time && i < StateLength);
                updatedKind = kind;
            }
            return updatedKind;
        }

        /// <summary>
        /// A null phosphor releases the slot: it gets the shared empty ramp and clearRamp is set.
        /// Otherwise the ramp is written in place, or into a new array if the slot still had the
        /// shared empty ramp.
        /// </summary>
        private int[] UpdateColorRamp(Phosphor phosphor, int[] colorRamp, out bool clearRamp)
        {
            if (phosphor is null)
            {
                clearRamp = true;
                return _emptyColorRamp;
            }

            clearRamp = false;
            var newColorRamp = ReferenceEquals(colorRamp, _emptyColorRamp) ? new int[StateLength] : colorRamp;
            // With a deferred color, entry 0 holds that color and entries 1 to 255 take the 255
            // values produced by the ramp.
            if (phosphor.DeferredColor != null)
            {
                var staticColorData = new int[StateLength - 1];
                phosphor.Ramp.GetColorData(staticColorData);
                Array.Copy(staticColorData, 0, newColorRamp, 1, StateLength - 1);
                newColorRamp[0] = phosphor.DeferredColor.Value.GetColorValue();
            }
            else
            {
                phosphor.Ramp.GetColorData(newColorRamp);
            }
            PreMultiplyColorValues(newColorRamp);
            _colorRampsChanged = true;
            return newColorRamp;
        }

        /// <summary>
        /// Returns the per-update advance along a slot's ramp, rounded down to a multiple of 1/256,
        /// and carries the remainder into the next call through truncationError.
        /// </summary>
        private static float CalculateUpdateDelta(int duration,
                                                  DurationKind durationKind,
                                                  bool isFadeRamp,
                                                  float elapsedTime,
                                                  PhosphorRenderState state,
                                                  ref int maxTimeDurationMilliseconds,
                                                  ref float truncationError)
        {
            // Because && binds tighter than ||, Frames-based slots stand still on passes without
            // new data, while Time-based slots keep aging.
            if (duration == 0 ||
                state != PhosphorRenderState.WithData && durationKind == DurationKind.Frames)
            {
                return 0;
            }

            if (durationKind == DurationKind.Time && duration > maxTimeDurationMilliseconds)
                maxTimeDurationMilliseconds = duration;

            // Non-fade ramps cover their length in duration minus one steps. For example, Frames
            // with duration 100 gives 1/99 ≈ 0.0101, which is rounded down to 2/256 ≈ 0.0078 with
            // 0.0023 carried. The next frame then has 0.0124, rounded to 3/256 ≈ 0.0117.
            var denominator = (isFadeRamp || duration == 1) ? duration : duration - 1;
            // Time-based slots advance by elapsed milliseconds over duration; for example 16 ms of
            // a 1000 ms fade gives 0.016, sent as 4/256 = 0.015625 with 0.000375 carried.
            var numerator = durationKind == DurationKind.Time ? elapsedTime : 1;
            var unquantized = truncationError + numerator / denominator;
            truncationError = unquantized % (1f / StateLength);
            return unquantized - truncationError;
        }

        private static readonly int[] _emptyColorRamp = new int[StateLength];
        /// <summary>
        /// Sized to match _rawUpdateDeltas: four floats per slot.
        /// </summary>
        private static readonly float[] _clearRawUpdateDeltas = new float[Direct3DPackingFactor * StateLength];
        /// <summary>
        /// One row per slot and one column per ramp entry.
        /// </summary>
        private static readonly Int32Size _colorRampsSize = new Int32Size(StateLength, StateLength);

        private static PhosphorEffect _phosphorEffect;

        /// <summary>
        /// Indexed by slot; null marks a free slot.
        /// </summary>
        private readonly Phosphor[] _phosphorSettings = new Phosphor[StateLength];
        private readonly int[][] _colorRamps;
        /// <summary>
        /// Rounding remainders per slot, kept between AgePhosphor calls so small advances still add
        /// up.
        /// </summary>
        private readonly float[] _cumulativeTruncationErrors = new float[StateLength * Direct3DPackingFactor];
        private readonly float[] _rawUpdateDeltas = new float[StateLength * Direct3DPackingFactor];
        /// <summary>
        /// Slots emptied since the last AgePhosphor call.
        /// </summary>
        private readonly HashSet<int> _rampsToClear = new HashSet<int>();

        private DateTime _previousPhosphorUpdate;
        private DurationKind? _kind;

        private int[] _flattenedColorRamps;
        /// <summary>
        /// Advanced by BeginRenderPass and passed to Phosphor.Unused to decide which slots may be
        /// reclaimed.
        /// </summary>
        private int _renderPass;
        private bool _colorRampsChanged;

        /// <summary>
        /// Bit positions of the fields packed by GetPhosphorColor.
        /// </summary>
        internal const int ModeShift = 24;
        private const int ZIndexShift = 16;
        private const int RampShift = 8;

        /// <summary>
        /// Mode bits as they appear in a packed phosphor state.
        /// </summary>
        internal const int ImmediateMode = (1 << ModeShift);
        internal const int DeferredMode = (2 << ModeShift);
        private const float DeletePixelDelta = float.PositiveInfinity;

        private const string LogCategory = "Phosphor Effect";
        /// <summary>
        /// Serves as both the slot count and the ramp length; it also fits the slot index into the
        /// 8 bits between RampShift and ZIndexShift.
        /// </summary>
        private const int StateLength = 256;
        private const int Direct3DPackingFactor = 4;

        private static int _nextId;
        private static EventArgs _eventArgs;
    }
}
