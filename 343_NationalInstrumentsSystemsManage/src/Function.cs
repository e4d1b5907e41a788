using NationalInstruments.SystemsManagement.Json;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents a function that is to be executed or that has been executed in Systems Management.
    /// </summary>
    public class Function
    {
        /// <summary>
        /// Initializes a new instance of Function class.
        /// </summary>
        /// <param name="name">The name of the function.</param>
        /// <param name="args">The arguments for the function. The type of these arguments is dependent on the function itself.</param>
        /// <param name="result">The FunctionResult for the function.</param>
        public Function(string name, IFunctionArgs args, FunctionResult result)
        {
            // Arguments and result are stored as given; no null checks are made.
            Name = name;
            Arguments = args;
            Result = result;
        }

        /// <summary>
        /// Used by Job when building functions from JSON; properties are filled in afterwards
        /// through the internal setters.
        /// </summary>
        internal Function()
        {
        }

        /// <summary>
        /// The name of the function.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// The arguments for the function. The type of these arguments is dependent on the function itself.
        /// </summary>
        public IFunctionArgs Arguments { get; internal set; }

        /// <summary>
        /// The result of the function. The type of the return data is dependent on the function.
        /// </summary>
        public FunctionResult Result { get; internal set; }
    }
}
