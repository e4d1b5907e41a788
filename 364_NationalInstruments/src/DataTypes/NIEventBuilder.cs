using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Defines a type builder for events
    /// </summary>
    public class NIEventBuilder : NIFunctionOrEventBuilderBase
    {
        /// <summary>
        /// Name and access scope are held by the shared function/event base; an event adds nothing
        /// of its own to create.
        /// </summary>
        internal NIEventBuilder(ValriTorFactory factory, string name, NIAccessScope accessScope)
            : base(factory, name, accessScope)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="NIEventBuilder"/> class.
        /// </summary>
        /// <param name="sourceEvent">The source event.</param>
        internal NIEventBuilder(ValriTor sourceEvent)
            : base(sourceEvent)
        {
        }

        /// <summary>
        /// Creates the type.
        /// </summary>
        /// <returns>The new ValriTor object.</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            // Only the event kind differs from functions; parameters and scope are applied by the
            // base CreateTypeInternal.
            var typeBuilder = Factory.NewEvent();
            return CreateTypeInternal(typeBuilder);
        }

        /// <summary>Calls the VisitEventBuilder().</summary>
        /// <param name="visitor">The visitor to call.</param>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
            // Double dispatch lets visitors treat events apart from functions that share the same
            // base builder.
            visitor.VisitEventBuilder(this);
        }
    }
}
