namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Interface to provide skin support
    /// </summary>
    public interface ISkinService
    {
        /// <summary>
        /// Placeholder method.
        /// </summary>
        void SomeMethod();
    }
}
