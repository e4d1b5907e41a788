namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that carries a value.
    /// </summary>
    public partial class ValueCommandParameter : BaseCommandParameter, IValueCommandParameter
    {
        private object _value;

        public ValueCommandParameter()
        {
        }

        public ValueCommandParameter(ICommandEx baseCommand)
            : base(baseCommand)
        {
        }

        /// <summary>
        /// The value; setting a different one raises a change of "Value".
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                if (!Equals(_value, value))
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }
    }
}
