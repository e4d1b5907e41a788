/*
 * Supports command-line option parsing with two types. OptionContext holds the state of the option
 * being processed: the matched option, the name as written, its index, the owning set and its
 * values. OptionException reports a bad option together with its name and keeps that name across
 * serialization under the "OptionName" key.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
    public class OptionContext
    {
        Option option;
        string name;
        int index;
        OptionSet set;
        OptionValueCollection c;

        public OptionContext(OptionSet set)
        {
            this.set = set;
            // The value collection is given this context, so it can reach the current option and
            // its set.
            this.c = new OptionValueCollection(this);
        }
        
        public Option Option
        {
            get { return option; }
            set { option = value; }
        }

        public string OptionName
        {
            get { return name; }
            set { name = value; }
        }

        public int OptionIndex
        {
            get { return index; }
            set { index = value; }
        }

        public OptionSet OptionSet
        {
            get { return set; }
        }

        public OptionValueCollection OptionValues
        {
            get { return c; }
        }
    }

    [Serializable]
    public class OptionException : Exception
    {
        private string option;

        /// <summary>
        /// OptionName stays null with this constructor.
        /// </summary>
        public OptionException()
        {
        }

        public OptionException(string message, string optionName)
            : base(message)
        {
            this.option = optionName;
        }

        public OptionException(string message, string optionName, Exception innerException)
            : base(message, innerException)
        {
            this.option = optionName;
        }

        protected OptionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This key must match the one written in GetObjectData, or the option name is lost on
            // deserialization.
            this.option = info.GetString("OptionName");
        }

        public string OptionName
        {
            get { return this.option; }
        }

        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OptionName", option);
        }
    }
}
