namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Enforces constraints on the instances of an element type. An element type may be restricted
    /// to some maximum number of instances, cause other elements to disappear or change data types,
    /// or automatically place elements in certain spots. <see cref="InstanceRule"/> objects are
    /// registered with <see cref="IElementType.RegisterRule"/>. Diagnostic tagging may outlive the
    /// rule's lifetime, but an instance rule will never outlive the <see cref="IRuleManager"/> when
    /// it is registered.  It is recommended that all rules be registered when a
    /// <see cref="ModelInitializingStatus.Loading"/> or <see cref="ModelInitializingStatus.Adding"/>
    /// status is observed.
    /// </summary>
    public abstract class InstanceRule : ModelBatchRule
    {
        /// <summary>
        /// Gets or sets the element that first registered and thus owned the rule.
        /// </summary>
        public Element RegisteringElement { get; set; }

        /// <summary>
        /// Gets or sets the element that the rule should set constraints on.
        /// </summary>
        public Element TargetElement { get; set; }
    }
}
