/*
 * Lays out a system hardware diagram each time its bounds change. On the first call it builds a
 * layoutable tree from the root, using a policy taken from the root's border treatment. Later
 * calls reuse that tree. Each call lays the tree out from top offset 0 across the root's full
 * width, with no accessory slot label width.
 */
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal sealed class LayoutManager : ISystemDiagramLayoutManager
   {
      private readonly SystemHardware _systemHardwareRoot;
      private ILayoutable _rootLayoutable;

      public ISystemDiagramContent RootElement { get; }

      public LayoutManager(ISystemDiagramContent rootElement)
      {
         RootElement = rootElement;
         _systemHardwareRoot = RootElement as SystemHardware;
      }

      public void OnBoundsChanged()
      {
         if (_systemHardwareRoot == null)
         {
            // layout manager is only able to handle SystemHardware as the root element
            return;
         }

         // The policy is built only once, so a later change to HasRootBorderTreatment does not
         // reach the cached layoutable.
         if (_rootLayoutable == null)
         {
            var policy = new LayoutPolicy(_systemHardwareRoot.HasRootBorderTreatment);
            _rootLayoutable = LayoutableFactory.Create(RootElement, policy);
         }

         var layoutableData = LayoutableData.CreateHardwareLayoutData(0, _systemHardwareRoot.Width, 0);
         _rootLayoutable.Layout(layoutableData);
      }
   }
}
