namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Provides simple interface for Graph Programming Window control delegates
    /// </summary>
    public interface IGraphProgrammingWindow
    {
        /// <summary>
        /// Allows visuals to show graph programming window
        /// </summary>
        void ShowGraphProgramming();

        /// <summary>
        /// Allows visuals to hide graph programming window
        /// </summary>
        void HideGraphProgramming();

        /// <summary>
        /// Allows visuals to set graph programming window document
        /// </summary>
        /// <param name="fileName">The file name to load</param>
        void SetGraphProgrammingDocument(string fileName);

        /// <summary>
        /// Allows visuals to set the visibility of the graph programming sheet in the diagram activity
        /// </summary>
        /// <param name="isVisible">Sheet visibility</param>
        void SetGraphProgrammingSheetVisibility(bool isVisible);
    }
}
