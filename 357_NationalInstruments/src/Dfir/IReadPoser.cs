/*
 * A poser paired with its write counterpart, which WritePoser exposes.
 */
namespace NationalInstruments.Dfir
{
    public interface IReadPoser : IPoser
    {
        IWritePoser WritePoser { get; }
    }
}
