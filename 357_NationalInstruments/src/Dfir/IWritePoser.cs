/*
 * Write-side poser, paired with its read side through ReadPoser.
 */
namespace NationalInstruments.Dfir
{
    public interface IWritePoser : IPoser
    {
        IReadPoser ReadPoser { get; }
    }
}
