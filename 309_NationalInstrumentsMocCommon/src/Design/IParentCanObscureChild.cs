namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Interface to express whether a child of a node is resizable or not
    /// </summary>
    public interface IParentCanObscureChild
    {
        /// <summary>
        /// Can Literal be resized
        /// </summary>
        /// <param name="child">Literal view of the child to check</param>
        /// <returns>True if the child should be resizable.  False otherwise.</returns>
        bool ChildShouldBeResizable(LiteralViewModel child);
    }
}
