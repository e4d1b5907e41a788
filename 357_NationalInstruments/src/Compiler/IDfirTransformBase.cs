namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A step that changes or checks a DFIR graph. The scheduler runs each one as what it also is: an
    /// <see cref="IDfirTransform"/> in place, an <see cref="IAsyncDfirTransform"/> awaited, an
    /// <see cref="IDfirReflectionTransform"/> on the reflector's thread.
    /// </summary>
    public interface IDfirTransformBase
    {
    }
}
