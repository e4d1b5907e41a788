using System;

namespace NationalInstruments
{
    /// <summary>
    /// Marks code that its owner means to rework.
    /// </summary>
    public sealed class TodoAttribute : Attribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Who means to do the work.</param>
        /// <param name="description">What is to be done.</param>
        public TodoAttribute(string owner, string description)
        {
        }
    }
}
