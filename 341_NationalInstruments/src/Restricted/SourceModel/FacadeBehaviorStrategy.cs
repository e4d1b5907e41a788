using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel
{
   /// <summary>
   /// A Facade behavior must be able to handle being asked if it can be manually removed.
   /// </summary>
   internal abstract class FacadeBehaviorStrategy : EnvoyService
   {
      /// <summary>
      /// Checks if the facade can be removed.
      /// </summary>
      /// <param name="content">The content to determine removability upon.</param>
      public abstract bool CanRemove(ISystemModelContent content);
   }
}
