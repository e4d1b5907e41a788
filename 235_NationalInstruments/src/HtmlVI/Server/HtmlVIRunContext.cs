using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System.Linq;

namespace NationalInstruments.HtmlVI.Server
{
    /// <summary>
    /// Context information about the web vi currently being run
    /// </summary>
    public class HtmlVIRunContext
    {
        /// <summary>
        /// Name (hierarchy of namespaces and file name)
        /// </summary>
        public QualifiedName VIName { get; }

        /// <summary>
        /// Name of the component which contains the VI
        /// Examples:
        ///     Test.lvlibp/PC
        ///     Test.lvlibp/Linux_RT
        ///     Test.lvlibp/Target -or- Test.lvlibp/Item_For_WebServer
        ///     Application Component
        /// </summary>
        public QualifiedName ComponentName { get; }

        /// <summary>
        /// Name of the root namespace the VI is in.
        /// Example -  my namespace
        /// </summary>
        public QualifiedName RootNamespaceName { get; }

        /// <summary>
        /// Whether this context is for running a deployed webvi
        /// </summary>
        public bool IsDeployContext { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viName"> Full qualified name to get to the VI </param>
        /// <param name="componentName"> Name of component (application component or deployed component) the VI belongs to </param>
        /// <param name="rootNamespaceName"> Name of the root namespace </param>
        /// <param name="isDeployContext"> Whether the task is to run a deployed WebVI </param>
        public HtmlVIRunContext(QualifiedName viName, QualifiedName componentName, QualifiedName rootNamespaceName, bool isDeployContext)
        {
            VIName = viName;
            ComponentName = componentName;
            RootNamespaceName = rootNamespaceName;
            IsDeployContext = isDeployContext;
        }

        /// <summary>
        /// Returns the relative file path to a file in the project with the given file QN.
        /// </summary>
        /// <param name="dependencyName"> Qualified name of the dependency </param>
        /// <param name="dependencyComponentName"> Name of the component the dependency belongs to </param>
        /// <param name="dependencyRootNamespaceName"> Name of the root namespace of the dependency </param>
        /// <param name="dependencyOwningTargetScopeName"> The name of the target scope that owns the dependency </param>
        /// <returns>The string path to the file relative to the WebVI with dependencyFileName</returns>
        public string GetRelativePath(QualifiedName dependencyName, QualifiedName dependencyComponentName, QualifiedName dependencyRootNamespaceName, QualifiedName dependencyOwningTargetScopeName)
        {
            // Starts empty; with zero traversals the result is only the relative part built below.
            string result = string.Empty;

            //Determine the number of directories we need to traverse up to get to the mutual directory. If this is a RT dependency then we
            //will have to traverse up one more directory. Unlike WebModules, NI-RT dependencies will not have their root namespaces in the same
            //directory as this VI/Deployment
            int countDirectories = CalculateNumberOfDirectoriesToTraverseUp(dependencyName, dependencyComponentName);
            // Each pass appends one ".." segment; a count of 2 gives "../..". A zero or negative
            // count adds nothing.
            for (int i = 0; i < countDirectories; i++)
            {
                result = LongPath.Combine(result, "..");
            }

            //If the component names are different, add the component name onto the end of the path and remove the qualification on the dependency
            QualifiedName relativePath = QualifiedName.Empty;

            // Across components, the path is a component or target scope prefix followed by the
            // dependency's name relative to its own root namespace. Within a component, it is
            // simply the dependency's name relative to this VI.
            if (IsDependencyAcrossComponents(dependencyComponentName))
            {
                //Remove the qualification of the root namespace from the dependencyName. The root namespace will then become the component for dependencies across components
                relativePath = QualifiedName.MakeRelativeQualifiedName(dependencyRootNamespaceName, dependencyName);

                //Calculate the relative qualified name to the root from the owning target scope (namespace.lvlib/target)
                QualifiedName relativeToRoot = QualifiedName.MakeRelativeQualifiedName(dependencyOwningTargetScopeName, dependencyRootNamespaceName);

                // If we are a packaged project library (".lvlibp") or target scope ("/target"), the vi path will be a branch off the root the packed library or the target scope.
                // So we have to take into account, that component exists above the root namespce 
                // Glossary for Targetscope naming convention is {root-namespace}.lvlib/target for all the targetscopes
                // Glossary for packaged project library (.lvlibp) is {package-name}.lvlibp/{component-name} and the namespace nested within the package
                // In both cases; if there is no component within the target scope and packaged library, then we need to use RootNamespaceName.
                QualifiedName componentNameToUse = IsDeployContext ?
                    // During deployment we only need the vi name
                    new QualifiedName(LongPath.GetFileNameWithoutExtension(dependencyComponentName.Last)) :
                    // At run time, we need to know the path of the vi relative to the shared network path /target_library.lvlibp/{target_scope}/
                    relativeToRoot;

                // The prefix goes first so the dependency's namespaces sit under the component or
                // target scope folder. In deploy context the prefix is only the component's last
                // identifier without its extension.
                relativePath = QualifiedName.Join(componentNameToUse, relativePath);
            }
            else
            {
                //Calculate the relative path of the dependency from this file's directory
                relativePath = QualifiedName.MakeRelativeQualifiedName(VIName, dependencyName);
            }

            // The identifiers are joined into one path, then appended after the ".." prefix; with
            // no prefix the joined path is returned on its own.
            return LongPath.Combine(result, LongPath.Combine(relativePath.Identifiers.ToArray()));
        }

        private int CalculateNumberOfDirectoriesToTraverseUp(QualifiedName dependencyName, QualifiedName dependencyComponentName)
        {
            // Both branches below rely on the same cross-component test as GetRelativePath, so the
            // ".." count and the path shape always agree on which case applies.
            int countDirectories = 0;

            //Check to see if we are loading a file which resides in another another or not
            if (IsDependencyAcrossComponents(dependencyComponentName))
            {
                //Trim off the root namespace name and the . (period) at the end and use the resulting string to count the number of directories we need to jump up
                QualifiedName qualifiedPathToSharedNamespaces = QualifiedName.MakeRelativeQualifiedName(RootNamespaceName, VIName);
                // The last identifier is the VI file itself, not a directory, hence the minus one.
                // A relative name of 3 identifiers gives 2 levels up. Outside deploy context one
                // more is added, making 3.
                countDirectories += (qualifiedPathToSharedNamespaces.NumberOfIdentifiers - 1);

                // We need to jump up one more directory in this case
                if (!IsDeployContext)
                {
                    // For Arbitrary RT Targets, components are assumed to be included/deployed in their corresponding folders in the Target.
                    // eg: For VI dependency path https://localhost:3000/static/_JSLibraries/JSLibraryOne.lvlib/JSLibraryOne.js, in deploy, the folder is 
                    // under My Computer ("{projectpath}/Application.lvproj/My Computer/ JSLibraryOne.lvlib/JSLibraryOne.js).
                    // At run time , the folder is under the LV2020 RTOS target configuration ( TargetScope.lvlib /TargetTwo . In order to load dependency in the run time
                    // from RT , we need to jump up directories, and find the vi . for the example its When running on LV2020 Target configuration, 
                    // current directory : target_libary.lvlibp/TargetScope.lvlib/TargetTwo then dependency of DependencyOne 
                    // dependencyPath = ../JSLibraryOne.lvlib/JSLibraryOne.js.
                    // we need to jump up one more time to get into the mutual directory namespace 
                    countDirectories += 1;
                }
            }
            else
            {
                //Use the dependency name to count the number of directories we need to jump up
                countDirectories = QualifiedName.MakeRelativeQualifiedName(dependencyName, VIName).NumberOfIdentifiers - 1;
            }

            // May be negative when the relative name has no identifiers; the loop in
            // GetRelativePath then adds no "..".
            return countDirectories;
        }

        private bool IsDependencyAcrossComponents(QualifiedName dependencyComponentName)
        {
            // Any inequality between the two qualified names counts as a different component.
            return ComponentName != dependencyComponentName;
        }
    }
}
