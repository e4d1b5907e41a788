namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// Written new: an envoy service that tells the user where an item that failed to resolve comes from (part 259's
    /// package interface names the package that owns it), as the hint of the compiler's no-valid-target message.
    /// </summary>
    public interface IResolveFailedHintService
    {
        /// <summary>Gets the hint, or <see cref="ResolveFailedHint.None"/>.</summary>
        ResolveFailedHint ResolveFailedHint { get; }
    }
}
