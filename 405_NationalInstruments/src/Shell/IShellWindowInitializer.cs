namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059's is the older generation's, over a FrameworkElement):
    // what the shell's windows call on the exported initializers when a window's edit site opens and closes.

    /// <summary>Initializes what a shell window needs when its edit site opens, and cleans it up when it closes.</summary>
    public interface IShellWindowInitializer
    {
        /// <summary>Called when the edit site of a shell window opens.</summary>
        void InitializeShellWindow(DocumentEditSite editSite);

        /// <summary>Called when the edit site of a shell window closes.</summary>
        void CleanUpInitializer(DocumentEditSite editSite);
    }
}
