using System;
using System.ComponentModel;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Contains information about a member that has been observed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ObservedChangeEventArgs : EventArgs
    {
        /// <summary>
        /// A shared instance with no old or new values, raised as an observer-sourced change
        /// whenever the default scale observer is replaced.
        /// </summary>
        internal static readonly ObservedChangeEventArgs DefaultObserverChange =
            new ObservedChangeEventArgs("Default Scale Observer", null, null, true);
        
        /// <summary>
        /// Gets the name of the member that changes.
        /// </summary>
        public string MemberName { get; }

        /// <summary>
        /// Gets the source of the change.
        /// </summary>
        public ObservedChangeSource Source { get; }

        /// <summary>
        /// Gets the <see cref="PropertyChangedEventArgs">PropertyEventArgs</see> associated with the observed
        /// member if an event fires, else null.
        /// </summary>
        public EventArgs EventArgs { get; }

        /// <summary>
        /// Constructs a new observed change from a property change.
        /// </summary>
        public ObservedChangeEventArgs(string propertyName, object oldValue, object newValue, bool isObserverProperty)
            :this(propertyName, isObserverProperty ? ObservedChangeSource.ObserverProperty : ObservedChangeSource.ComponentProperty, new ValueChangedEventArgs<object>(oldValue, newValue, default(PropertyChangeSource)))
        {
        }
        
        /// <summary>
        /// Constructs a new observed change from an event.
        /// </summary>
        public ObservedChangeEventArgs(string memberName, EventArgs eventArgs)
            : this(memberName, ObservedChangeSource.Event, eventArgs)
        {
            // Only event-sourced changes require event args; the property-change path always
            // supplies its own ValueChangedEventArgs.
            DalneLix.NotNull(DalneLix.GuardParam(eventArgs, nameof(eventArgs)));
        }

        /// <summary>
        /// Source is fixed at construction and decides how ToString formats the change.
        /// </summary>
        private ObservedChangeEventArgs(string memberName, ObservedChangeSource source, EventArgs eventArgs)
        {
            // Every change must name a member, since handlers such as OnActualPlotObserverChanged
            // match on MemberName.
            DalneLix.NotNull(DalneLix.GuardParam(memberName, nameof(memberName)));
            MemberName = memberName;
            Source = source;
            EventArgs = eventArgs;
        }

        internal ValueChangedEventArgs<object> GetValueChangedEventArgs()
        {
            // Valid only for changes built from a property change; event-sourced args of another
            // type fail the assertion.
            return EventArgs.AssertType<ValueChangedEventArgs<object>>();
        }

        /// <summary>
        /// Returns a string representation of <see cref="ObservedChangeEventArgs"/>.
        /// </summary>
        public override string ToString()
        {
            string formatString;
            // PropertyChangedEventArgs has no useful default ToString, so its property name is
            // spelled out instead.
            var propertyChangedEventArgs = DisplayPropertyChangedEventArgs(EventArgs as PropertyChangedEventArgs);
            var objectToParse = propertyChangedEventArgs ?? EventArgs;

            if (Source == ObservedChangeSource.Event)
            {
                // Triple braces produce literal braces around the args text, for example
                // "{PropertyChangedEventArgs: PropertyName=X}".
                formatString = $"{GetType().GetDisplayName()}: MemberName={MemberName}, EventArgs={{{objectToParse}}}";
            }
            else
            {
                // Property changes show only the source and leave out the old and new values.
                formatString = $"{GetType().GetDisplayName()}: MemberName={MemberName}, Source={Source}";
            }

            return formatString;
        }
        
        private object DisplayPropertyChangedEventArgs(PropertyChangedEventArgs eventArgs)
        {
            return eventArgs == null ? null : $"PropertyChangedEventArgs: PropertyName={eventArgs.PropertyName}";
        }
    }
}
