/*
 * Tracks how many users share one command visual: AddRef counts one more and re-shows its
 * parameter if it was auto-hidden, while Release drops a count and, at zero, removes the visual
 * from its parent.
 */
namespace NationalInstruments.Core {
    //**********************************************************************************************

    public class ManagedCommandSource {
        int _refCount;

        internal ManagedCommandSource(ICommandSourceParent parent, ICommandSourceEx visual) {
            _refCount = 1;

            Visual = visual;

            Parent = parent;
        }

        public ICommandSourceEx Visual { get; private set; }

        public ICommandSourceParent Parent { get; private set; }

        public bool AutoHidden { get; set; }

        public void AddRef() {
            _refCount++;
            var parameter = Visual.CommandParameter as ICommandParameter;
            if (parameter != null && AutoHidden) {
                parameter.Visible = true;
            }
        }

        public bool Release() {
            // Returns false only when this call brings the count to zero; for example, after one
            // AddRef, the second Release does.
            if (--_refCount == 0) {
                if (Parent != null) {
                    Parent.RemoveItem(Visual);
                }
                return false;
            }
            return true;
        }
    }
}
