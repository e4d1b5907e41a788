/*
 * Holds one named global value whose name, kind, type and deletable flag are fixed at
 * construction. Only Value can change later, and each change is recorded in the current
 * transaction.
 */
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    public class NamedGlobalDatum : Content
    {
        public NamedGlobalDatum(string name, NamedGlobalDatumKind datumKind, X3Type datumType, bool undeletable, string value)
        {
            Name = name;
            DatumKind = datumKind;
            DatumType = datumType;
            Undeletable = undeletable;
            Value = value;
        }

        public X3Type DatumType { get; private set; }
        public NamedGlobalDatumKind DatumKind { get; private set; }
        public string Name { get; private set; }
        public bool Undeletable { get; private set; }

        public string Value
        {
            get { return _value; }
            set
            {
                if (value == _value)
                    return;
                // Any change to a Variable throws, so a Variable can only be built with a null
                // value, which the equality check above lets through.
                if (DatumKind == NamedGlobalDatumKind.Variable)
                    throw new System.InvalidOperationException("Can't set non-null value on variable");
                string oldValue = _value;
                _value = value;
                // The undo/redo callback writes the field directly, so it skips the equality and
                // kind checks.
                TransactionRecruiter.EnlistPropertyItem(this, "Value", oldValue, _value,
                    (t, _) => { _value = t; }, TransactionHints.Semantic | TransactionHints.Visual);
            }
        }

        private string _value;

        public override bool CanDelete
        {
            get { return !Undeletable; }
        }
    }
}
