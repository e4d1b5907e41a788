using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
  public static class CompilePropertiesExtension
  {
    /// <summary>
    /// Disables automatic compilation.
    /// </summary>
    /// <param name="project">The project.</param>
    public static void DisableEagerCompile(this Project project)
    {
      // Creates and attaches the setting if missing, so disabling always leaves a stored value.
      var compileProperties = (CompileProperties)project.GetUserSetting(CompileProperties.ElementName);
      if (compileProperties == null)
      {
        compileProperties = CreateCompileProperties(project);
      }

      compileProperties.EnableEagerCompile = false;
    }

    /// <summary>
    /// Enables automatic compilation in the specified project.
    /// </summary>
    /// <param name="project">The project.</param>
    public static void EnableEagerCompile(this Project project)
    {
      var compileProperties = (CompileProperties)project.GetUserSetting(CompileProperties.ElementName);
      if (compileProperties == null)
      {
        compileProperties = CreateCompileProperties(project);
      }

      compileProperties.EnableEagerCompile = true;
    }

    private static CompileProperties CreateCompileProperties(Project project)
    {
      var compileProperties = new CompileProperties(project);
      // The new setting is attached to the project before it is returned, so later lookups find
      // it.
      project.SetUserSetting(compileProperties);
      return compileProperties;
    }

    /// <summary>
    /// Queries whether eager compilation is enabled in the specified project.
    /// </summary>
    /// <param name="project">The project.</param>
    /// <returns><c>true</c> if yes is enabled, <c>false</c> otherwise.</returns>
    public static bool IsEagerCompileEnabled(this Project project)
    {
      var compileProperties = (CompileProperties)project.GetUserSetting(CompileProperties.ElementName);
      // A project with no stored setting counts as enabled, the default, and reading does not
      // create one.
      return compileProperties == null || compileProperties.EnableEagerCompile;
    }
    
    /// <summary>
    /// Gets the compile properties for the given project
    /// </summary>
    /// <param name="project">The project.</param>
    public static CompileProperties GetCompileProperties(this Project project)
    {
      // Unlike IsEagerCompileEnabled, this creates and attaches the setting when absent.
      var compileProperties = (CompileProperties)project.GetUserSetting(CompileProperties.ElementName);
      if (compileProperties == null)
      {
        compileProperties = CreateCompileProperties(project);
      }

      return compileProperties;
    }
  }
}
