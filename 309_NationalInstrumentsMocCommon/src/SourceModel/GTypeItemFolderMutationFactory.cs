using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Mutation factory for <see cref="GTypeItemFolderMutation"/> mutation.
   /// </summary>
   [ExportProjectMutationFactory("http://www.ni.com/PlatformFramework", "5.0.0d12")]
   public class GTypeItemFolderMutationFactory : IProjectMutationFactory
   {
      /// <summary>
      /// Creates an <see cref="IProjectMutation"/> instance.
      /// </summary>
      /// <param name="project">The project to mutate.</param>
      /// <param name="parsedVersionInformation">The <see cref="IParsableVersionInformation"/> used to create the project being mutated.</param>
      /// <returns>An instance of a concrete <see cref="IProjectMutation"/>.</returns>
      public IProjectMutation CreateMutation(Project project, IParsableVersionInformation parsedVersionInformation)
      {
         // The version information is not used. Whether any work is done depends only on the
         // project contents, through the constructor's scan.
         return new GTypeItemFolderMutation(project);
      }
   }
}
