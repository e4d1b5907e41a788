/*
 * Builds a tree of named nodes. Creating a node with a parent appends it to that parent's child
 * list. With makeUnique, the new node first gets a numeric suffix until no sibling shares its
 * name.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace NationalInstruments.CVI
{
    class Identifier
    {

        private String _name;

        /// <summary>
        /// Stays null until the first child is added. GetNumChildren reports zero then, but
        /// GetChildren returns the null.
        /// </summary>
        private ArrayList _children;

        public Identifier(String name, Identifier parent, bool makeUnique)
        {
            _children = null;
            _name = name;
            if (parent != null)
            {
                // This runs inside the constructor, so with makeUnique the parent may rewrite
                // _name before the constructor returns.
                parent.AddChild(this, makeUnique);
            }
        }

        public String GetName()
        {
            return _name;
        }

        public int GetNumChildren()
        {
            ArrayList children = _children;
            int result;
            if (children != null)
            {
                result = children.Count;
            }
            else
            {
                result = 0;
            }
            return result;

        }

        public ArrayList GetChildren()
        {
            return _children;
        }

        private void AddChild(Identifier ident, bool makeUnique)
        {
            if (_children == null)
            {
                _children = new ArrayList();
            }
            if (makeUnique)
            {
                // Suffixes are always built from the name as passed in, so a clash with "x_1"
                // gives "x_2", not "x_1_1".
                string originalName = string.Copy(ident._name);
                IEnumerator enumerator = _children.GetEnumerator();
                int renameCount = 0;
                if (enumerator.MoveNext())
                {
                    do
                    {
                        // Each child is compared with the current name, which may already have a
                        // suffix; after a rename the scan starts again from the first child.
                        // Children "x", "x_1" turn a new "x" into "x_2".
                        if (((Identifier)enumerator.Current)._name.Equals(ident._name))
                        {
                            renameCount = renameCount + 1;
                            int suffix = renameCount;
                            ident._name = originalName + "_" + suffix.ToString();
                            enumerator.Reset();
                        }
                    } while (enumerator.MoveNext());
                }
            }
            // When makeUnique is false, duplicate sibling names are kept.
            _children.Add(ident);
        }
    }

}
