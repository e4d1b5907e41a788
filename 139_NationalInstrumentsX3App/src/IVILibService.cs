using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// This is an OBSOLETE interface that is used inside <see cref="X3FolderLoaderDefinitionService.GetPathForTarget"/> to reformat
    /// the path of a resource to look under the target name's folder.  It has been replaced by using a TargetManifest and platform sets.
    /// </summary>
    public interface IVILibService
    {
        /// <summary>
        /// Given the name of a given VI lib project, select the appropriate directory based on the Target you're in.
        /// Currently, this works by using the global <see cref="PlatformInformationUtility.TargetType"/> to select the path as
        /// &lt;viLibName&gt;\&lt;targetNameOrIdentifier&gt;\ as the subloader definition prefix.</summary>
        /// <param name="viLibName">The name of the ViLib.</param>
        /// <param name="target"> The target the ViLib is for</param>
        /// <returns></returns>
        string GetPath(string viLibName,QualifiedName target);
    }
}
