/*
 * Type converter registered for FlexibleLayoutVerticalContentAlignment under that name; all
 * conversion comes from the generic enum serializer base, and the preserve attribute keeps every
 * member.
 */
namespace NationalInstruments.PanelCommon.SourceModel {
  [Foundation.PreserveAttribute(AllMembers=true)] [NationalInstruments.Core.ExportTypeConverterAttribute(typeof(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutVerticalContentAlignment), "FlexibleLayoutVerticalContentAlignment")] public class FlexibleLayoutVerticalContentAlignmentTypeConverter : NationalInstruments.RuntimeSerialization.EnumSerializer<NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutVerticalContentAlignment> {
    public FlexibleLayoutVerticalContentAlignmentTypeConverter() {}
  }
}
