using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This interface is used to provide information about an component such as whether it's the top level 
    /// component or a default generic type, and to provide information about a specific component method
    /// </summary>
    public interface IComponentInformationProvider
    {
        /// <summary>
        /// Uses information about a component to determine if an member is exported by it.
        /// </summary>
        bool IsMemberExportedByComponent(Envoy component, Envoy member);

        /// <summary>
        /// Uses ComponentInformation to tell us if a name is a default component name or not
        /// </summary>
        /// <param name="component"> a string path of the component</param>
        bool IsDefaultComponent(string component);

        /// <summary>
        /// Uses information to tell us if an envoy is a default component name or not.
        /// </summary>
        /// <param name="component"> the envoy representing the component</param>
        bool IsDefaultComponent(Envoy component);

        /// <summary>
        /// Stub replacement for TypeName.ConstructComponentName, to be removed on future modifications to get rid
        /// of SR stuff and naming standard.f
        /// </summary>
        /// <param name="component">an already processed component name, like "DefaultShared" from "..\DefaultShared.Component.lvclass"</param>
        /// <returns>A more completed component name, like "DefaultShared.Shared.lvlib:DefaultShared.Component.lvclass"</returns>
        string ConstructInEditComponentName(string component);

        /// <summary>
        /// Determine if an envoy is a component envoy.
        /// In the future whether something is a component might come from a lib path property
        /// rather then an extension.
        /// </summary>
        bool IsComponentEnvoy(Envoy envoy);
    }
}
