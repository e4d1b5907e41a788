/*
 * Default tool base: every input hook is an empty virtual method and PreviewColor is null, so a
 * tool overrides only the events it handles.
 */
using System.Windows.Media;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class ToolBase : ITool
    {
        public virtual void GridTapped(IToolContext context) { }
        
        public virtual void GridRightTapped(IToolContext context) { }

        public virtual void GridDraggedOver(IToolContext context) { }

        public virtual void GridHoveredOver(IToolContext context) { }

        public virtual void Aborted(IToolContext context){ }

        public virtual void KeyTyped(IToolContext context, string key){  }

        public virtual void GridDragEnded(IToolContext context) { }

        public virtual void GridDragStarted(IToolContext context) { }

        public virtual void SelectionChanged(IToolContext context) { }
        
        public virtual Color? PreviewColor { get { return null; } }

        /// <summary>
        /// Equality depends only on the runtime type: two PenTool instances are equal, but a
        /// PenTool and an EraseTool are not. GetHashCode uses the type as well, so equal tools
        /// produce the same hash.
        /// </summary>
        public override bool  Equals(object obj)
        {
if(obj == null) return false;
            return obj.GetType() == this.GetType();
        }

        public override int  GetHashCode()
        {
            return this.GetType().GetHashCode();
        }
    }
}
