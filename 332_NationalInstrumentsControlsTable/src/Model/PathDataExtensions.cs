namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Contains extension methods for the <see cref="PathData"/> class
    /// </summary>
    public static class PathDataExtensions
    {
        /// <summary>
        /// Checks if the current path data is a parent / direct ancestor of the possible child path.
        /// </summary>
        /// <param name="pathData">The path data which we are checking to see if it is the parent / direct ancestor.</param>
        /// <param name="possibleChild">The path data of the element which we want to check to see if it is a child of this path data or not.</param>
        /// <returns>True if the possible child is a child of the current path data, and false otherwise.</returns>
        public static bool IsParentOf(this PathData pathData, PathData possibleChild)
        {
            // Equals ignores separators. Every single-element path has the empty path as its
            // parent.
            return possibleChild.GetParentPath().Equals(pathData);
        }

        /// <summary>
        /// Checks if the current path data is an ancestor of the possible child path.
        /// </summary>
        /// <param name="pathData">The path data which we are checking to see if it is the ancestor.</param>
        /// <param name="possibleChild">The path data of the element which we want to check to see if it is a child of this path data or not.</param>
        /// <returns>True if the possible child is a child of the current path data, and false otherwise.</returns>
        public static bool IsAncestorOf(this PathData pathData, PathData possibleChild)
        {
            // Walks up one level per pass and stops at the empty path. A path is never its own
            // ancestor, and the empty path is an ancestor of every non-empty path.
            while (!possibleChild.IsEmpty())
            {
                if (IsParentOf(pathData, possibleChild))
                {
                    return true;
                }
                possibleChild = possibleChild.GetParentPath();
            }
            return false;
        }

        /// <summary>
        /// Checks if the possible child is a child or the actual path itself.
        /// </summary>
        /// <param name="pathData">The path data of the element.</param>
        /// <param name="possibleChild">The path data of the element which we want to check to see if it is a child of this path data or the actual path itself.</param>
        /// <returns>True if the possible child is a child of the current path data, and false otherwise.</returns>
        public static bool IsSelfOrAncestorOf(this PathData pathData, PathData possibleChild)
        {
            // Equal paths count, so the empty path is self-or-ancestor of every path.
            return pathData.Equals(possibleChild) || IsAncestorOf(pathData, possibleChild);
        }

        /// <summary>
        /// Checks whether the path is empty.
        /// </summary>
        /// <returns>Whether the path is empty</returns>
        public static bool IsEmpty(this PathData pathData)
        {
            // A path is empty when it has no elements, whatever its separator. A new empty
            // PathData is built on every call.
            return pathData.Equals(new PathData(string.Empty));
        }
    }
}
