namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Written new (371's commands set <c>UIType = ShellCommandUIType.Button</c>; no part declared it): the names of the
    /// kinds of control a command's <c>UIType</c> asks for, as the tree's commands write them.
    /// </summary>
    public static class ShellCommandUIType
    {
        /// <summary>A push button (the tree's commands write "button").</summary>
        public const string Button = "button";
    }
}
