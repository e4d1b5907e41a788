using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>Provider for a scripting target that distribution member content types can use while determining build targets.</summary>
   internal interface IDistributionScriptingTargetProvider
   {
      /// <summary>Gets the scripting target. Creates it, if necessary. This method should be called before any calls to AddToScriptingTargetAsync.</summary>
      /// <returns>The scripting target.</returns>
      Task<ITargetScopeService> GetOrCreateScriptingTargetAsync();

      /// <summary>Adds the path to the scripting target, if it isn't already present.</summary>
      /// <param name="path">The project path.</param>
      /// <param name="modelDefinitionType">The model definition type.</param>
      /// <returns>The corresponding destination.</returns>
      /// <remarks>path must be a normalized absolute path to a file or directory.</remarks>
      Task<Envoy> AddToScriptingTargetAsync(string path, BindingKeyword modelDefinitionType);

      /// <summary>Disposes the target.</summary>
      Task DisposeScriptingTargetAsync();
   }
}
