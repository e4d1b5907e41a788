using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeChangeNumericValueEventArgs.xml' path='BeforeChangeNumericValueEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{NewValue={NewValue} OldValue={OldValue} Action={Action}}")]
    public class BeforeChangeNumericValueEventArgs : ActionCancelEventArgs
    {
        /// <summary>
        /// Both values are fixed at construction, so handlers see the values the change was checked
        /// with.
        /// </summary>
        private double oldValue;
        private double newValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeChangeNumericValueEventArgs" /> class.
        /// </summary>
        /// <param name="oldValue">The old value of the numeric.</param>
        /// <param name="newValue">The new value of the numeric.</param>
        /// <param name="action">The <see cref="T:NationalInstruments.UI.Action" /> corresponding to the event.</param>
        /// <param name="cancel">Determines whether to cancel the event. This has no effect on the state of the control.</param>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeChangeNumericValueEventArgs.xml' path='BeforeChangeNumericValueEventArgs/Constructor/Overview/*'/>
        public BeforeChangeNumericValueEventArgs(
          double oldValue,
          double newValue,
          Action action,
          bool cancel)
          : base(action, cancel)
        {
            // The old and new values are stored as given; no check is made that they differ or
            // that either is finite.
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>
        /// Specifies the old value of the numeric.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeChangeNumericValueEventArgs.xml' path='BeforeChangeNumericValueEventArgs/OldValue/*'/>
        public double OldValue
        {
            get
            {
                return this.oldValue;
            }
        }

        /// <summary>
        /// Specifies the new value of the numeric.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeChangeNumericValueEventArgs.xml' path='BeforeChangeNumericValueEventArgs/NewValue/*'/>
        public double NewValue
        {
            get
            {
                return this.newValue;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> containing the name of the <see cref="T:System.Type" />, and the <see cref="P:NationalInstruments.UI.BeforeChangeNumericValueEventArgs.NewValue" /> property.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeChangeNumericValueEventArgs.xml' path='BeforeChangeNumericValueEventArgs/ToString/Overview/*'/>
        public override string ToString() => string.Format((IFormatProvider)CultureInfo.CurrentCulture, "{0}: NewValue={1}", (object)this.GetType().Name, (object)this.NewValue);
    }
}
