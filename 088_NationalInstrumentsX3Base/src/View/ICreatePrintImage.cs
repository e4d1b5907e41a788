namespace NationalInstruments.X3.Base.View
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Used to implement dynamic printing
    /// </summary>
    public interface ICreatePrintImage
    {
        /// <summary>
        /// Gets the activity content window visual element
        /// </summary>
        /// <returns>Framework element</returns>
        FrameworkElement GetActivityControl();

        /// <summary>
        /// Gets the index of the current slide
        /// </summary>
        /// <returns>The current slide index</returns>
        SavedSlidePosition GetCurrentSlideIndex();

        /// <summary>
        /// Sets the current slide index back after printing activity
        /// </summary>
        /// <param name="savedSlidePosition">Saved slide position</param>
        void SetCurrentSlideIndex(SavedSlidePosition savedSlidePosition);

        /// <summary>
        /// Creates a print preview image
        /// </summary>
        /// <param name="pageVisual">Grid that has been modified for printing</param>
        /// <returns>Print preview image</returns>
        WriteableBitmap CreatePrintPreviewImage(Grid pageVisual);

        /// <summary>
        /// Prints current page image
        /// </summary>
        /// <param name="options">Print options</param>
        /// <param name="currentPageTempFolder">Folder to save temp image to</param>
        /// <returns>Returns file path to current page image</returns>
        string PrintCurrentPage(PrintOptions options, string currentPageTempFolder);

        /// <summary>
        /// Prints current activity
        /// </summary>
        /// <param name="activityControl">Framework element that acts as view</param>
        /// <param name="options">Print options</param>
        /// <param name="activityImagesFolder">Folder to save images to</param>
        /// <param name="specificPages">Pages specified by user in string format</param>
        /// <param name="maxImages">Max Images</param>
        /// <param name="updateUIActionValueMax">Action to update UI </param>
        /// <param name="currentSlideWithBuildInstructions">Current slide with building instructions</param>
        /// <param name="currentSlide">Current slide</param>
        void PrintActivityImages(
            FrameworkElement activityControl,
            PrintOptions options,
            string activityImagesFolder,
            List<int> specificPages,
            int maxImages,
            System.Action<int, int> updateUIActionValueMax,
            bool currentSlideWithBuildInstructions,
            SavedSlidePosition currentSlide);

        /// <summary>
        /// Parse string specific pages
        /// </summary>
        /// <param name="pages">Pages in string</param>
        /// <returns>List of ints for page numbers</returns>
        List<int> ParseSpecificPages(string pages);

        /// <summary>
        /// Checks to see if activity has slides
        /// </summary>
        /// <returns>True/False</returns>
        bool ActivityHasSlides();

        /// <summary>
        /// Checks if current activity has building instructions
        /// </summary>
        /// <returns>True/False</returns>
        bool HasBuildingInstructionSlides();
    }
}
