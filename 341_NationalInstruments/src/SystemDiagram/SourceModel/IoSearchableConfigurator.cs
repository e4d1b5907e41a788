/*
 * Configures search entries for system-model content so each searchable is tagged with the IOKind
 * name as its element type.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal sealed class IoSearchableConfigurator : NationalInstruments.SourceModel.SystemModelSearchableConfigurator
   {
      protected override void ConfigureCore(NationalInstruments.SourceModel.ISearchable searchable, NationalInstruments.SourceModel.ISystemModelContent content)
      {
         searchable.ElementType = NationalInstruments.SystemModel.IOKind.Name.ToString();
      }
   }
}
