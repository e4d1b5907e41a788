using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Shell
{
    // Written new: the find service by the compiler's name of an element, which the output window calls to lead from a
    // message's source to its definition in the active project.
    public partial class DocumentEditSite
    {
        /// <summary>
        /// Finds the view model of the definition a name names, in the active project of the site's document manager
        /// (see <see cref="FindViewModelForModelElementAsync(SourceModel.Project, Core.QualifiedName, System.Func{SourceModel.Envoys.Envoy, SourceModel.Element}, FindViewModelOptions)"/>).
        /// </summary>
        /// <param name="name">The name of the definition.</param>
        /// <param name="options">How the view model is found; gets the error info.</param>
        /// <returns>The view model, or null.</returns>
        public Task<IViewModel> FindViewModelForModelElementAsync(ExtendedQualifiedName name, FindViewModelOptions options)
        {
            var project = Host?.GetSharedExportedValueOrDefault<IDocumentManager>()?.ActiveProject;
            return FindViewModelForModelElementAsync(project, name.Name, envoy => envoy.ReferenceDefinition, options);
        }
    }
}
