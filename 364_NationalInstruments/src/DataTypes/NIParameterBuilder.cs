namespace NationalInstruments.DataTypes
{
    using System;
    using Restricted.DataTypes;

    /// <summary>
    /// Parameter Type Builder
    /// </summary>
    public class NIParameterBuilder : ValriTorNamePairBuilder
    {
        internal NIParameterBuilder(
            ValriTor type,
            string name,
            NIParameterPassingRule inputParameterPassingRule,
            NIParameterPassingRule outputParameterPassingRule) : base(type, name)
        {
            InputParameterPassingRule = inputParameterPassingRule;
            OutputParameterPassingRule = outputParameterPassingRule;
        }

        internal NIParameterBuilder(
            ValriTorBuilder typeBuilder,
            string name,
            NIParameterPassingRule inputParameterPassingRule,
            NIParameterPassingRule outputParameterPassingRule) : base(typeBuilder, name)
        {
            InputParameterPassingRule = inputParameterPassingRule;
            OutputParameterPassingRule = outputParameterPassingRule;
        }

        /// <summary>
        /// Both passing rules are taken from the source parameter, so a rebuilt parameter keeps its
        /// direction.
        /// </summary>
        internal NIParameterBuilder(ValriTor sourceParameter) : base(sourceParameter)
        {
            InputParameterPassingRule = sourceParameter.GetInputParameterPassingRule();
            OutputParameterPassingRule = sourceParameter.GetOutputParameterPassingRule();
        }

        /// <summary>
        /// Gets or sets the name the parameter is shown to users by (null to show its name). The function built keeps it
        /// (see <see cref="ValriTorExtensions.GetUserVisibleParameterName"/>); it is no part of the type: it doesn't
        /// count in the type's equality.
        /// </summary>
        public string UserVisibleName { get; set; }
        /// <summary>
        /// Gets or sets the input parameter passing rule.
        /// </summary>
        public NIParameterPassingRule InputParameterPassingRule { get; set; }

        /// <summary>
        /// Gets or sets the output parameter passing rule.
        /// </summary>
        public NIParameterPassingRule OutputParameterPassingRule { get; set; }

        /// <summary>
        /// CreateType Method.
        /// </summary>
        /// <returns>ValriTor</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            var entry = new ParameterTypeTableEntry(Factory);
            ValriTor.SetInputParameterPassingRule(entry, InputParameterPassingRule);
            ValriTor.SetOutputParameterPassingRule(entry, OutputParameterPassingRule);
            return CreateTypeInternal(entry);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
          visitor.VisitParameterBuilder(this);
        }
    }
}
