using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{

    /// <summary>
    /// Type of notifier refnum
    /// </summary>
    public class EventRegistrationReferenceType : RefnumType
    {
        /// <summary>
        /// Gets the entries of the notifier
        /// </summary>
        /// <value>List of EventRegistrationReferenceIdEntry</value>
        public List<EventRegistrationReferenceIdEntry> Entries => (Identifier as EventRegistrationReferenceID).Entries;

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">Classic flavor visitor that will visit this type.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see this exact refnum class.
            visitor.VisitEventRegistrationReferenceType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <typeparam name="T">Extra double dispatch argument for the visitor</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>Extra single dispatch result for the visitor</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitEventRegistrationReferenceType(this);
        }
    }
}
