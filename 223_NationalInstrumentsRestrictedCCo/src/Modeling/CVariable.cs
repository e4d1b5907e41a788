using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// Unit for a variable in the CCode document model.
    /// </summary>
    public class CVariable : NationalInstruments.TextCode.SourceModel.TerminalVariable
    {
        internal const string CXmlVariableName = "CVariable";
        /// <summary>
        /// Only explicit settings are stored here; outputs report fixed regardless of this field.
        /// </summary>
        private bool _isTypeFixed = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected CVariable()
        {
        }

        /// <summary>
        /// CreateInstance factory method for use in the parser factory for the CVariable.
        /// </summary>
        /// <param name="createInfo">The creation info.</param>
        /// <returns>The created CVariable.</returns>
        [XmlParserFactoryMethod(CXmlVariableName, "http://www.vendor.example/CCode")]
        public static CVariable CreateCVariable(IElementCreateInfo createInfo)
        {
            CVariable cVariable = new CVariable();
            cVariable.Init(createInfo);
            return cVariable;
        }

        /// <summary>
        /// Provides the XML element name for this model item.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(CXmlVariableName, "http://www.vendor.example/CCode");
            }
        }

        /// <summary>
        /// Indicates whether the type of the variable can change.
        /// </summary>
        public override bool IsTypeFixed
        {
            get
            {
                // Output variables always report a fixed type, so setting false on an output has
                // no visible effect.
                return _isTypeFixed || Direction == Direction.Output;
            }
            set
            {
                // Nothing is enlisted when the value is unchanged, so no empty undo step is
                // recorded.
                if (_isTypeFixed != value)
                {
                    bool oldValue = _isTypeFixed;
                    _isTypeFixed = value;
                    // The setter lambda lets undo and redo restore the flag without going back
                    // through this property.
                    TransactionRecruiter.EnlistPropertyItem(this, "IsTypeFixed", oldValue, _isTypeFixed, (f, _) => _isTypeFixed = f, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Invoked when the variable name is changed.
        /// </summary>
        protected override void OnVariableNameChanged()
        {
            base.OnVariableNameChanged();
            // Without an owner there are no sibling variables to pair with.
            if (Owner == null)
            {
                return;
            }

            // Because the data type of the output terminal is only editable through the input terminal in
            // the primitive's node frame, we need to clearly define the relationship that the outer terminal
            // data type is the same as the inner terminal data type when a variable name is changed.  Without
            // this, the output terminal would have {} data, which causes two errors to occur, one in DFIR,
            // and one in the compiler (because void ptr to out ptr, out ptr to void ptr)
            var relatedVariable = Owner.Components.OfType<CVariable>()
                                      .Where(v => v.Direction != this.Direction)
                                      .FirstOrDefault(v => v.Name == this.Name);
            // The partner is the opposite-direction variable with the same name. If there is none,
            // the data type is left unchanged.
            if (relatedVariable != null)
            {
                this.DataType = relatedVariable.DataType;
            }
        }

        /// <summary>
        /// Invoked when a nested property is transacted.
        /// </summary>
        /// <param name="item">Transaction item.</param>
        protected override void OnNestedPropertyTransacted(TransactionItem item)
        {
            base.OnNestedPropertyTransacted(item);
            // Only output data type changes are propagated. The matching input receives the type
            // and is then fixed, so it cannot drift from the output.
            if (this.Direction == Direction.Output && item.PropertyName == "DataType")
            {
                // Propagate across name.  CVariables' data types are tied to their visual input/output pairs, but the
                // CVariablesNode is not a part of the visual or DFIR worlds (used to wrap CVariables for the model).
                // We want to preserve the behavior of "dataflow++".
                foreach (var otherVariable in TextCodeNode.TerminalVariables)
                {
                    if (otherVariable.Direction == Direction.Input && otherVariable.Name == this.Name)
                    {
                        otherVariable.DataType = this.DataType;
                        otherVariable.IsTypeFixed = true;
                        // Only the first matching input is updated.
                        break;
                    }
                }
            }
        }
    }
}
