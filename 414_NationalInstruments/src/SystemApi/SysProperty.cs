/*
 * Each property pairs a fixed attribute type with a value. The generic subclass stores the typed
 * value and returns it boxed through Value. The bool, timestamp, int and double subclasses
 * override ToString to give their own text forms. Clone on every concrete class returns a new
 * instance of that same class, so the text form survives copying. ToInternalSysProperty turns any
 * property into the internal representation, passing the value with the type cast across.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace NationalInstruments.SystemApi {
    //==============================================================
    // Class  : SysProperty
    //--------------------------------------------------------------
    // Description: Populated by SystemAPI library, used by higher level services of SystemAPI
    //
    //===============================================================

    public abstract class SysProperty {
        /// <summary>
        /// Set only in the constructor and never changed afterwards, so a property keeps the type
        /// it was created with.
        /// </summary>
        private AttributeType _type;

        public abstract object Value { get; }
        public abstract SysProperty Clone();

        public SysProperty(AttributeType type) {
            _type = type;
        }

        public AttributeType Type {
            get { return _type; }
        }

        /// <summary>
        /// Returns an empty string when Value is null, which a string property set to null
        /// can produce.
        /// </summary>
        public override string ToString() {
            return Value == null ? String.Empty : Value.ToString();
        }

        internal NationalInstruments.Internal.SystemApi.SysProperty ToInternalSysProperty() {
            // The enum cast keeps the numeric value, so each AttributeType maps to the internal
            // PropertyType with the same underlying number.
            return new Internal.SystemApi.SysProperty(Value, (Internal.SystemApi.PropertyType)Type);
        }
    }

    internal class SysProperty<T> : SysProperty {
        protected T _value;

        public SysProperty(T value, AttributeType type) : base(type) {
            _value = value;
        }

        public override object Value {
            get { return TValue; }
        }

        public T TValue {
            get { return _value; }
        }

        /// <summary>
        /// This builds a plain generic instance, so a subclass must override Clone to keep its own
        /// ToString; each subclass below does.
        /// </summary>
        public override SysProperty Clone() {
            return new SysProperty<T>(_value, Type);
        }
    }

    internal class SysPropertyBoolean : SysProperty<bool> {
        public SysPropertyBoolean(bool value) : base(value, AttributeType.Bool) {
        }

        public override string ToString() {
            // Gives "1" or "0", the form that SetProperty(XElement) reads back, where only "1"
            // after trimming counts as true.
            return _value ? "1" : "0";
        }

        public override SysProperty Clone() {
            return new SysPropertyBoolean(_value);
        }
    }

    internal class SysPropertyTimestamp : SysProperty<DateTime> {
        public SysPropertyTimestamp(DateTime value) : base(value, AttributeType.Timestamp) {
        }

        public override string ToString() {
            uint[] ts = Internal.SystemApi.SysTimestampHelper.ConvertTimestampUTC(_value);
            // Each of the four words from the helper is written as uppercase hex without padding
            // and with single spaces between them, e.g. 0, 255, 16, 1 gives "0 FF 10 1";
            // SetProperty(XElement) splits on spaces and parses each word as hex.
            return String.Format("{0:X} {1:X} {2:X} {3:X}", ts[0], ts[1], ts[2], ts[3]);
        }

        public override SysProperty Clone() {
            return new SysPropertyTimestamp(_value);
        }
    }

    /// <summary>
    /// SysProperty Int implementation.
    /// </summary>
    internal class SysPropertyInteger : SysProperty<Int32> {
        public SysPropertyInteger(Int32 value) : base(value, AttributeType.Int) {
        }

        public override string ToString() {
            // "D" with the invariant culture gives plain decimal digits with a leading minus, e.g.
            // -42 becomes "-42", whatever the current culture is.
            return _value.ToString("D", CultureInfo.InvariantCulture);
        }

        public override SysProperty Clone() {
            return new SysPropertyInteger(_value);
        }
    }

    /// <summary>
    /// SysProperty Double implementation.
    /// </summary>
    internal class SysPropertyDouble : SysProperty<Double> {
        public SysPropertyDouble(Double value) : base(value, AttributeType.Double) {
        }

        public override string ToString() {
            // "F" uses the invariant culture's default of two decimals, so 3.14159 becomes "3.14"
            // and any further precision is lost from the text form.
            return _value.ToString("F", CultureInfo.InvariantCulture);
        }

        public override SysProperty Clone() {
            return new SysPropertyDouble(_value);
        }
    }
}
