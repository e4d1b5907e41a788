namespace NationalInstruments.SourceModel
{
    // Written new: where a wire is started from (a terminal, a wire's segment or joint), as the VI editor's
    // create-constant/control/indicator commands hand it on and tell it apart by its kind. Nothing calls a member, so it
    // has none.
    public interface IWiringStart
    {
    }

    /// <summary>A wire may be started from a terminal.</summary>
    public abstract partial class WireableTerminal : IWiringStart
    {
    }

    /// <summary>A wire may be started from one of its joints.</summary>
    public partial class WireJoint : IWiringStart
    {
    }
}
