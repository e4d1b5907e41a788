// Stand-in for the FPGA module's terminal mode of an algorithm node's terminals (how data crosses them), with the
// members its callers in 238 name; no numbers (in-process only).
namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// How an algorithm node's terminals take their data.
    /// </summary>
    public enum TerminalMode
    {
        Implicit,
        NotAllowed,
        Stream,
        ScalarMode,
        ArrayMode
    }
}
