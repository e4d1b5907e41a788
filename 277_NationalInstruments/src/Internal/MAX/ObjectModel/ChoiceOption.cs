using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Stores the option parameters to be passed into a ChoicePropertyModel.
    /// This is an alternative to an explicit list of choices.
    /// </summary>
    public class ChoiceOption
    {
        /// <summary>
        /// Initialzies a new instance of ChoiceOption
        /// </summary>
        public ChoiceOption()
        {
        }

        /// <summary>
        /// The class value of the option.
        /// </summary>
        public virtual object Value
        {
            get;
            set;
        }

        /// <summary>
        /// The caption for the implemented class.
        /// </summary>
        public string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>
    /// Implements a list of ChoiceOption as a real class
    /// </summary>
    public class ChoiceOptionList : List<ChoiceOption>, System.Collections.ICollection
    {
        /// <summary>
        /// Default Construtor
        /// </summary>
        public ChoiceOptionList()
            : base()
        { 
        }

        /// <summary>
        /// Construtor to give initial size
        /// </summary>
        /// <param name="capacity">The initial size of the list</param>
        public ChoiceOptionList(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Construtor to initialized the list with preset values using an enumberator. See
        /// Generics List for details <seealso cref="System.Collections.Generic.List{T}"/>
        /// </summary>
        /// <param name="collection">An object that implements IEnumberable</param>
        public ChoiceOptionList(IEnumerable<ChoiceOption> collection)
            : base(collection) 
        { 
        }

        /// <summary>
        /// Returns the first ChoiceOption which has a matching Value. This method uses Convert.ChangeType to compare
        /// values, and is thus tolerant of differently-typed but otherwise identical values (i.e. long to Int, etc).
        /// </summary>
        /// <param name="value">The value to attempt to cast and compare against.</param>
        /// <returns>The option that was fouund, or null if no corrolary was found.</returns>
        public ChoiceOption FindOptionForValue(object value)
        {
            // A null value never matches, because its type is needed as the conversion target.
            if (value == null)
                return null;
            foreach (ChoiceOption option in this)
            {
                try
                {
                    // Each option value is converted to the type of the probe, so an option stored
                    // as long 5 matches an int 5 probe.
                    object tmpValue = Convert.ChangeType(option.Value, value.GetType(), CultureInfo.InvariantCulture);
                    // Options whose value cannot be cast are skipped rather than ending the
                    // search; the first match in list order wins.
                    if ((tmpValue != null) && tmpValue.Equals(value))
                        return option;
                }
                catch (InvalidCastException)
                {
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Checks to see if a value has a ChoiceOption. This method uses Convert.ChangeType to compare
        /// values, and is thus tolerant of differently-typed but otherwise identical values (i.e. long to Int, etc).
        /// </summary>
        /// <param name="value">The value to attempt to cast and compare against.</param>
        /// <returns>True, if a ChoiceOption exists for this Value, false otherwise.</returns>
        public bool ContainsValue(object value)
        {
            return FindOptionForValue(value) != null;
        }
    }
}
