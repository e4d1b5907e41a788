using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted.Design;

// Written new: the tools' visuals in the designer. The tools take the input of the designer's surface through handlers
// on their own visuals (the selection tool's pointer, drag and placement handlers, the panel tool's placement handler,
// the placement tool's drop, the navigate tool's pan), so the designer nests them around its content, the first tool
// outermost, in the order a tool set gives them (part 318's panel edit control: its panel tool innermost).
namespace NationalInstruments.Design
{
    public partial class DesignerEditControl
    {
        private readonly List<ContentControl> _toolVisuals = new List<ContentControl>();
        private ContentControl _toolHost;
        private object _toolContent;

        /// <summary>Nests the visuals of the designer's tools around its content: the preview input passes them from the
        /// first tool in, the other input and the events raised in the content (a placement's
        /// <see cref="Shell.DocumentEditControl.NewItemAddedEvent"/>) from the last tool out. A selection tool's visual is
        /// made here (its view model makes none). When the designer's content is its scroll viewer, the tools lie inside it,
        /// around what it scrolls.</summary>
        private void HostTools()
        {
            var tools = (ActiveTool as AutoToolViewModel)?.Tools ?? new[] { ActiveTool };
            foreach (var tool in tools)
            {
                var visual = tool is SelectionToolViewModel selectionTool ? CreateSelectionToolVisual(selectionTool) : (tool as DesignerToolViewModel)?.Tool as ContentControl;
                if (visual != null)
                {
                    _toolVisuals.Add(visual);
                }
            }
            if (_toolVisuals.Count == 0)
            {
                return;
            }
            _toolHost = Content as ScrollViewer ?? (ContentControl)this;
            _toolContent = _toolHost.Content;
            _toolHost.Content = null;
            for (int i = 1; i < _toolVisuals.Count; ++i)
            {
                _toolVisuals[i - 1].Content = _toolVisuals[i];
            }
            _toolVisuals[_toolVisuals.Count - 1].Content = _toolContent;
            _toolHost.Content = _toolVisuals[0];
        }

        private ContentControl CreateSelectionToolVisual(SelectionToolViewModel tool)
        {
            var visual = new SelectionTool(tool) { Designer = ViewModel };
            visual.Initialize();
            return visual;
        }

        /// <summary>Takes the tools' visuals out: the designer's content is its own again.</summary>
        private void UnhostTools()
        {
            if (_toolVisuals.Count == 0)
            {
                return;
            }
            _toolHost.Content = null;
            _toolVisuals.ForEach(visual => visual.Content = null);
            _toolVisuals.Clear();
            _toolHost.Content = _toolContent;
            _toolHost = null;
            _toolContent = null;
        }

        /// <summary>Raises a routed event inside the designer's tools, so that each of them hears it as it bubbles out: on
        /// the designer's panel, else on its content.</summary>
        /// <param name="args">The event's arguments.</param>
        internal void RaiseEventInTools(RoutedEventArgs args)
        {
            (EditPanel.AsUIElement ?? _toolContent as UIElement ?? _toolVisuals.LastOrDefault() ?? (UIElement)this).RaiseEvent(args);
        }
    }
}
