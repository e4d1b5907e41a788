// Written new: how a source-model terminal is used by its node (the terminal's Usage; the compiler's own
// terminal usages are NationalInstruments.Dfir.TerminalUsage).
namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// How a terminal of a source-model node is used: whether it must, should or may be wired, or takes its value
    /// another way. The first three have the numbers of the compiler's usages of the same names.
    /// </summary>
    public enum TerminalUsage
    {
        /// <summary>The terminal may stay unwired (the default).</summary>
        Optional = 0,

        /// <summary>The terminal should be wired (create-constant commands offer it among the recommended).</summary>
        Recommended = 1,

        /// <summary>The terminal must be wired.</summary>
        Required = 2,

        /// <summary>The terminal takes its value from the node's own configuration, not from a wire or a docked
        /// constant (a constant docked on it is undocked).</summary>
        SourceConstant,

        /// <summary>An input that an overloaded node adds for the winning overload's extra terminals.</summary>
        PhantomController,
    }
}
