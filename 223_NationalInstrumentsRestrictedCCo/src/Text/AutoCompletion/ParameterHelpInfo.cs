using NationalInstruments.Restricted.CCode.Text.Parsing;

namespace NationalInstruments.Restricted.CCode.Text.AutoCompletion
{
    /// <summary>
    /// Used to store the Parameter help UI information about the types and the help string associated with it.
    /// </summary>
    internal class ParameterHelpInfo
    {
        /// <summary>
        /// Both values are stored as given, without null checks, and cannot change after
        /// construction.
        /// </summary>
        internal ParameterHelpInfo(string declaration, string help)
        {
            Declaration = declaration;
            Help = help;
        }
        /// <summary>
        /// Gets the declaration string for that parameter.
        /// </summary>
        internal string Declaration { get; private set; }

        /// <summary>
        /// Gets the help string for that parameter.
        /// </summary>
        internal string Help { get; private set; }
    }
}
