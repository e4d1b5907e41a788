namespace NationalInstruments.VI.Compiler
{
  using NationalInstruments.Compiler;
  using NationalInstruments.Composition;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  using System.Collections.Generic;

  /// <summary>
  /// This class provides an extension method to SourceModel.Envoys.Project to set the target model on a project to generate compile code. 
  /// </summary>
  public static class ProjectExtension
  {
    /// <summary>
    /// Adds target model to the compile cache.
    /// </summary>
    /// <param name="project">The project.</param>
    /// <param name="targetModel">The target model. </param>
    /// <returns>an ITargetScopeService containing the new target model.</returns>
    public static ITargetScopeService AddTargetModel(this Project project, ITargetModel targetModel)
    {
      // Each method forwards to TargetManager, so this class adds no state or rules of its own.
      return TargetManager.AddTargetModel(project, targetModel);
    }

    /// <summary>
    /// Changes the target model to the new model, will take care of removing and adding.
    /// </summary>
    /// <param name="project">The project.</param>
    /// <param name="targetModel">The target model.</param>
    public static void ChangeTargetModel(this Project project, ITargetModel targetModel)
    {
      // Removal of the old model and addition of the new one are both left to TargetManager.
      TargetManager.ChangeTargetModel(project, targetModel);
    }

    /// <summary>
    /// Convenience method for getting the combined list of target models from the host.
    /// </summary>
    /// <param name="host">The composition host.</param>
    /// <returns>The target models known to the host.</returns>
    public static IList<ITargetModel> GetTargetModels(ICompositionHost host)
    {
      // The host decides which target models are visible; this returns them as TargetManager
      // combines them.
      return TargetManager.GetTargetModels(host);
    }
  }
}
