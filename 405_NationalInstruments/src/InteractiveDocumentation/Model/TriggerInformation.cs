using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.InteractiveDocumentation.Model
{
    /// <summary>
    /// A configured help trigger: the trigger's name and its parameters in the order they are posted to the guided
    /// help page. Written new (declared in no part) from the trigger configurations of 351, 381 and 341, which fill
    /// it with an object initializer (<c>OrderedTriggerParameters = { { "VINAME", name } }</c>).
    /// </summary>
    public class TriggerInformation
    {
        /// <summary>Gets or sets the trigger's name.</summary>
        public string TriggerName { get; set; }

        /// <summary>Gets the trigger's parameters, in order.</summary>
        public TriggerParameterCollection OrderedTriggerParameters { get; } = new TriggerParameterCollection();
    }

    /// <summary>The ordered name/value parameters of a trigger.</summary>
    public class TriggerParameterCollection : Collection<KeyValuePair<string, string>>
    {
        /// <summary>Adds a parameter at the end.</summary>
        public void Add(string name, string value)
        {
            Add(new KeyValuePair<string, string>(name, value));
        }
    }
}
