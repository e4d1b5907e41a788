// Stand-in for the FPGA module's FIFO resource node (a DFIR node the module's compiler adds for each FIFO). The module
// is absent, so no such node is ever made here; the type stands for the checks that look for it.
namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// A FIFO resource on an FPGA DFIR diagram.
    /// </summary>
    public abstract class FifoResource : NationalInstruments.Dfir.Node
    {
        protected FifoResource(NationalInstruments.Dfir.Node parentNode)
            : base(parentNode)
        {
        }
    }
}
