using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the members of a tool's view model that 309's debugging tool and 381's fixed-point conversion tool use:
    // property change notification, the tool's command bindings on the edit control, the tool of a kind among a
    // replacing (aggregate) tool, the element (a wire near the pointer first) under the pointer, and its designer's host.
    public abstract partial class DesignerToolViewModel : INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the composition host of the designer the tool is active in, or null (381's fixed-point conversion
        /// tool imports the data type configurators from it).</summary>
        public NationalInstruments.Composition.ICompositionHost Host => Designer?.Host;

        /// <summary>Raises <see cref="PropertyChanged"/> for a property.</summary>
        /// <param name="propertyName">The property's name.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Adds the command bindings of the tool's visual to an element (the designer's edit control), so that
        /// the commands the tool handles are enabled while the focus is anywhere in the editor.</summary>
        /// <param name="target">The element.</param>
        protected void AddCommandBindings(UIElement target)
        {
            var toolElement = Tool as UIElement;
            if (target == null || toolElement == null || ReferenceEquals(target, toolElement))
            {
                return;
            }
            foreach (var binding in toolElement.CommandBindings.Cast<System.Windows.Input.CommandBinding>().Where(binding => !target.CommandBindings.Contains(binding)).ToList())
            {
                target.CommandBindings.Add(binding);
            }
        }

        /// <summary>Gets the tool of a kind from a tool: the tool itself, or the one of that kind among an aggregate
        /// tool's tools.</summary>
        /// <typeparam name="T">The kind of tool.</typeparam>
        /// <param name="tool">The tool.</param>
        /// <returns>The tool of that kind, or null.</returns>
        protected static T GetAsTool<T>(IDesignerToolViewModel tool)
            where T : class
        {
            return tool as T ?? (tool as AutoToolViewModel)?.Tools.OfType<T>().FirstOrDefault();
        }

        /// <summary>Gets the view model of what the pointer is over: a wire within the wiring tool's hit distance of
        /// it first (wires are thin), else the innermost selectable element under it.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <returns>The view model, or null.</returns>
        protected IViewElementViewModel GetSelectableItemNearPosition(UIPosition position)
        {
            if (Designer == null || Designer.EditPanel.IsEmpty)
            {
                return null;
            }
            var hit = Designer.GetCurrentHitTest(position);
            var element = hit?.ClosestSelectable?.Element;
            var root = Designer.RootModel;
            var rootDiagram = (root as Diagram)?.FindRootDiagram() ?? root?.Components.OfType<Diagram>().FirstOrDefault();
            var diagram = element as Diagram ?? element?.GetFirstAncestorOfType<Diagram>() ?? rootDiagram;
            if (diagram != null && rootDiagram != null)
            {
                var local = new DiagramPoint(rootDiagram, position.GetPosition(Designer.EditPanel)).TransformTo(diagram);
                var nearest = diagram.Components.OfType<Wire>()
                    .SelectMany(wire => wire.GetNearWireChildren(local, WiringToolViewModel.HitTestDistance, false))
                    .OrderBy(child => child.Distance)
                    .FirstOrDefault();
                var wire = (nearest?.Child as WireSegment)?.Wire ?? (nearest?.Child as WireJoint)?.Wire;
                if (wire != null)
                {
                    return Designer.FindOrCreateViewModelForModel(null, wire) as IViewElementViewModel;
                }
            }
            return hit?.ClosestSelectable as IViewElementViewModel;
        }
    }
}
