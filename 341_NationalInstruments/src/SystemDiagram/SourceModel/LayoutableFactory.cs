/*
 * Builds a layoutable for content that implements ILayoutableFactory; other content yields null.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal static class LayoutableFactory
   {
      public static ILayoutable Create(ISystemDiagramContent content, LayoutPolicy policy) => (content as ILayoutableFactory)?.Create(policy);
   }
}
