namespace NationalInstruments.X3.Base
{
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// Responsible for creating and destroying LabVIEW VI's we may depend on through the SourceModel
    /// </summary>
    public interface IX3VIDependencyCreator
    {
        /// <summary>
        /// Create a new VI that may be depended on - will be saved in the same directory the current project resides.  
        /// The element forWho will be notified (via IProvideDependencies on the view model) when the IDependencyInfo objects expire.
        /// This can happen when VIs are moved/deleted/renamed.
        /// </summary>
        /// <param name="forWho">Element who depends on the new VI</param>
        /// <param name="prefix">Prefix to append to the new VI's name</param>
        /// <param name="persistent">Is the VI perisistent</param>
        /// <returns>File system path to the newly created VI</returns>
        string CreateNewX3VI(Element forWho, string prefix, bool persistent);

        /// <summary>
        /// Destroy a previously created VI dependency
        /// </summary>
        /// <param name="forWho">Element who depends on the new VI</param>
        /// <param name="fileName">File to destroy</param>
        void DestroyX3VI(Element forWho, string fileName);
    }
}
