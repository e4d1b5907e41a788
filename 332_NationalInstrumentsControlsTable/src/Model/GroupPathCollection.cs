using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Collection of group paths, taking the hierarchy into account. Adding specialized
    /// Paths will also add their parent paths.
    /// </summary>
    public class GroupPathCollection : IEnumerable<GroupPathData>
    {
        /// <summary>
        /// Initializes an instance of the class with an empty collection.
        /// </summary>
        public GroupPathCollection()
        {

        }

        /// <summary>
        /// Initializes an instance of the class with an origin collection of group paths.
        /// </summary>
        public GroupPathCollection(IEnumerable<GroupPathData> groupPaths)
        {
            foreach (GroupPathData path in groupPaths)
            {
                Add(path);
            }
        }

        /// <summary>
        /// Adds a group path to the collection
        /// </summary>
        /// <param name="groupPath">The path to add</param>
        public void Add(GroupPathData groupPath)
        {
            _groupPaths.Add(groupPath);
            // The parent chain is added recursively, so adding a three-element path also adds its
            // two- and one-element prefixes.
            AddParents(groupPath);
        }

        private void AddParents(GroupPathData groupPath)
        {
            // A single-element path has no parent, which ends the recursion.
            if (groupPath.ElementCount < 2)
            {
                return;
            }
            // The parent is rebuilt as a plain GroupPathData so it hashes and compares like other
            // entries.
            GroupPathData parent = new GroupPathData(groupPath.GetParentPath().Elements);
            Add(parent);
        }
 
        /// <summary>
        /// Checks if the collection contains a GroupPath
        /// </summary>
        /// <param name="path">The path to check</param>
        /// <returns>True, if the path is contained in the collection, otherwise false</returns>
        public bool Contains(GroupPathData path)
        {
            return _groupPaths.Contains(path);
        }

        /// <see cref="IEnumerable.GetEnumerator()"/>
        public IEnumerator<GroupPathData> GetEnumerator()
        {
            return _groupPaths.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _groupPaths.GetEnumerator();
        }

        /// <summary>
        /// A set: duplicates and shared parents are stored once, and enumeration order is not
        /// defined.
        /// </summary>
        private readonly HashSet<GroupPathData> _groupPaths = new HashSet<GroupPathData>();
    }
}
