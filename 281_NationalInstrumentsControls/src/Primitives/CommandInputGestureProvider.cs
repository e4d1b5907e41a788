using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides a strategy for discovering the <see cref="InputGesture"/> instances which should be bound to a particular <see cref="ICommand"/>.
    /// </summary>
    public abstract class CommandInputGestureProvider
    {
        /// <summary>
        /// Enumerates the standard <see cref="InputGesture"/> assignments which may be applied to a command.
        /// </summary>
        private enum GesturesId
        {
            /// <summary>Identifies <see cref="EmptyGestures"/>.</summary>
            Empty,

            /// <summary>Identifies <see cref="DefaultValueGestures"/>.</summary>
            Value,

            /// <summary>Identifies <see cref="DefaultRangeGestures"/>.</summary>
            Range,

            /// <summary>Identifies <see cref="CompassGestures"/>.</summary>
            Compass,

            /// <summary>Identifies <see cref="TimeStampTextBoxGestures"/>.</summary>
            TimeStamp,

            // ReSharper disable once UnusedMember.Local -- this is used for array size.
            /// <summary>Identifies the correct size of the array.</summary>
            GestureCount
        }

        /// <summary>Contains the cached default input gesture providers.</summary>
        private static readonly DefaultImplementation[] _defaults = new DefaultImplementation[(int) GesturesId.GestureCount];

        /// <summary>
        /// The cached gesture sets are immutable. Extend always returns a new instance with a
        /// copied dictionary, so deriving a set never changes the one it was built from.
        /// </summary>
        private sealed class DefaultImplementation : CommandInputGestureProvider
        {
            /// <summary>Provides a gesture provider which supplies access to zero input gestures.</summary>
            public static readonly DefaultImplementation Empty = new DefaultImplementation("Empty",
                new Dictionary<ControlCommands.Id, ReadOnlyCollection<InputGesture>>(0));

            private readonly string _name;
            private readonly Dictionary<ControlCommands.Id, ReadOnlyCollection<InputGesture>> _gestures;

            private DefaultImplementation(string name, Dictionary<ControlCommands.Id, ReadOnlyCollection<InputGesture>> gestures)
            {
                _name = name;
                _gestures = gestures;
            }

            public override IEnumerable<ICommand> SupportedCommands => _gestures.Keys.Select(ControlCommands.GetCommand);

            public override IEnumerable<InputGesture> GetInputGestures(ICommand command)
            {
                var id = ControlCommands.TryGetId(command);
                return _gestures.TryGetValue(id, out var gestures) ? gestures : Default<InputGesture>.EmptyList;
            }

            public override string ToString()
            {
                return _name;
            }

            public DefaultImplementation Extend(
                string propertyName, params KeyValuePair<ControlCommands.Id, InputGesture[]>[] additionalGestures)
            {
                var name = "CommandInputGestureProvider." + propertyName;
                // The dictionary is copied so that the gestures of the base provider stay
                // unchanged.
                var gestures = new Dictionary<ControlCommands.Id, ReadOnlyCollection<InputGesture>>(_gestures);
                foreach (var nextAddition in additionalGestures)
                {
                    var id = nextAddition.Key;
                    var newGestures = nextAddition.Value;
                    // When a command already has gestures, the new ones are appended after the
                    // old, keeping inherited keys first; for example Compass maps Increment to Up
                    // and then Right.
                    gestures[id] = gestures.TryGetValue(id, out var oldGestures) ?
                        Combine(oldGestures, newGestures) :
                        newGestures.ToReadOnlyCollection();
                }
                return new DefaultImplementation(name, gestures);
            }
        }

        /// <summary>
        /// Gets an implementation which has no input gestures associated with any command.
        /// </summary>
        /// <value>An empty <see cref="CommandInputGestureProvider"/> representing <em>no</em> input gestures.</value>
        public static CommandInputGestureProvider EmptyGestures => GetDefault(GesturesId.Empty);

        /// <summary>
        /// Gets an implementation consisting of <see cref="InputGesture"/> instances which have commonly accepted
        /// usages.
        /// </summary>
        /// <value>A <see cref="CommandInputGestureProvider"/> representing commonly accepted gestures.</value>
        public static CommandInputGestureProvider DefaultValueGestures => GetDefault(GesturesId.Value);

        /// <summary>
        /// Gets an implementation consisting of <see cref="InputGesture"/> instances which map to range-specific
        /// functions.
        /// </summary>
        /// <value>A <see cref="CommandInputGestureProvider"/> representing additional, range-specific gestures.</value>
        public static CommandInputGestureProvider DefaultRangeGestures => GetDefault(GesturesId.Range);

        /// <summary>
        /// Gets an implementation consisting of <see cref="InputGesture"/> instances which ought to result in a value
        /// being increment or decremented by a single increment.
        /// </summary>
        /// <value>A <see cref="CommandInputGestureProvider"/> representing value-only gestures.</value>
        internal static CommandInputGestureProvider CompassGestures => GetDefault(GesturesId.Compass);

        /// <summary>Gets an implementation consisting of all gestures known to apply to the
        /// <see cref="TimeStampTextBox"/>.</summary>
        /// <value>A <see cref="CommandInputGestureProvider"/> representing every gesture known to apply to the
        /// <see cref="TimeStampTextBox"/>.</value>
        internal static CommandInputGestureProvider TimeStampTextBoxGestures => GetDefault(GesturesId.TimeStamp);

        private static DefaultImplementation GetDefault(GesturesId id)
        {
            var index = (int) id;
            // This cache is filled lazily without a lock. Two threads may build the same set at
            // once, and the last write wins, which gives equal content.
            return _defaults[index] = _defaults[index] ?? CreateDefault(id);
        }

        private static DefaultImplementation CreateDefault(GesturesId id)
        {
            // Each set extends a smaller one: Empty, then Value (Up and Down), then Compass (adds
            // Right and Left), then Range (adds Home and End). TimeStamp extends Value with
            // Alt+Down. A cycle in this chain would recurse without end.
            switch (id)
            {
                case GesturesId.Empty:
                    return DefaultImplementation.Empty.Extend(nameof(EmptyGestures));
                case GesturesId.Value:
                    return GetDefault(GesturesId.Empty).Extend(nameof(DefaultValueGestures),
                        GetGestures(ControlCommands.Id.Increment, new KeyGesture(Key.Up)),
                        GetGestures(ControlCommands.Id.Decrement, new KeyGesture(Key.Down)));
                case GesturesId.Compass:
                    return GetDefault(GesturesId.Value).Extend(nameof(CompassGestures),
                        GetGestures(ControlCommands.Id.Increment, new KeyGesture(Key.Right)),
                        GetGestures(ControlCommands.Id.Decrement, new KeyGesture(Key.Left)));
                case GesturesId.Range:
                    return GetDefault(GesturesId.Compass).Extend(nameof(DefaultRangeGestures), 
                        GetGestures(ControlCommands.Id.SeekMinimum, new KeyGesture(Key.Home)),
                        GetGestures(ControlCommands.Id.SeekMaximum, new KeyGesture(Key.End)));
                case GesturesId.TimeStamp:
                    return GetDefault(GesturesId.Value).Extend(nameof(TimeStampTextBoxGestures),
                        // With any TimeStampTextBox having focus, Alt + Down Arrow Key should open the Calendar Popup if it is closed
                        GetGestures(
                            ControlCommands.Id.OpenPopup, new KeyGesture(Key.Down, ModifierKeys.Alt)));
                // Only GestureCount or an undefined id reaches this branch, and it returns null.
                default:
                    return null;
            }
        }

        private static KeyValuePair<ControlCommands.Id, InputGesture[]> GetGestures(
            ControlCommands.Id id, params InputGesture[] gestures)
        {
            return Create.Dictionary(id, gestures);
        }

        private static ReadOnlyCollection<InputGesture> Combine(
            ReadOnlyCollection<InputGesture> oldGestures, InputGesture[] newGestures)
        {
            // The array is sized exactly for both inputs, and the old gestures keep their leading
            // positions.
            var newValue = new InputGesture[oldGestures.Count + newGestures.Length];
            oldGestures.CopyTo(newValue, 0);
            newGestures.CopyTo(newValue, oldGestures.Count);
            return newValue.ToReadOnlyCollection();
        }

        /// <summary>Initializes a new instance of the <see cref="CommandInputGestureProvider"/> class.</summary>
        protected CommandInputGestureProvider()
        {
        }

        /// <summary>Gets the commands for which this instance can provide input gestures.</summary>
        /// <value>A collection of <see cref="ICommand"/> instances, each of which corresponds to a command this
        /// <see cref="CommandInputGestureProvider"/> knows about.</value>
        public abstract IEnumerable<ICommand> SupportedCommands { get; }

        /// <summary>Determines the input gestures which can invoke a particular <paramref name="command"/>.</summary>
        /// <param name="command">The command for which to obtain input gestures.</param>
        /// <returns>A collection of input gestures which map directly to the given <paramref name="command"/>.</returns>
        public abstract IEnumerable<InputGesture> GetInputGestures(ICommand command);
    }
}
