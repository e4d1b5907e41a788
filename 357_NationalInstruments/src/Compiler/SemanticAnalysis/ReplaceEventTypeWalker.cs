using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Replaces the event types inside a type (the fields of a cluster of event sources, the elements of arrays) and
    /// rebuilds the type around the replacements.
    /// </summary>
    internal static class ReplaceEventTypeWalker
    {
        /// <summary>
        /// Returns <paramref name="type"/> with each event type in it replaced by what <paramref name="replaceEvent"/>
        /// makes of it (the contents of type definitions are left as they are).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="replaceEvent">Makes the replacement of an event type.</param>
        /// <returns>The type with the events replaced; <paramref name="type"/> itself when it holds none.</returns>
        public static ValriTor ReplaceEvents(ValriTor type, Func<ValriTor, ValriTor> replaceEvent)
        {
            return type.ReplaceTypeWithTypeExcludingInternalsOfNamedTypes(t => t.IsEvent() ? replaceEvent(t) : t);
        }
    }
}
