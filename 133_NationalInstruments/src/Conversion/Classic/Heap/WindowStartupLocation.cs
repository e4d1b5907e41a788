namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// Specific location for window
   /// </summary>
   public enum WindowStartupLocation
   {
      /// <summary>
      /// The window occurs at a location that was preset Window Appearance dialog box (+/-1 pixel).
      /// For VIs that appear as floating windows, this is the VI's saved top-left coordinate.
      /// VIs that appear as dialogs do not save their positions and only use this setting when saved as floating windows.
      /// It is treated as if the Automatically Center On Screen At Run Time was false.
      /// </summary>
      UnchangedPosition=0,

      /// <summary>
      /// The window is centered on the screen and appears as specified in Window Appearance dialog box.
      /// This setting overrides the Automatically Center On Screen At Run Time option.
      /// </summary>
      Centered=1,

      /// <summary>
      /// The window is maximized upon startup filling the screen and appears as specified in Window Appearance dialog box.
      /// It is treated as if the Automatically Center on Screen At Run Time was false.
      /// </summary>
      Maximized=2,

      /// <summary>
      /// The window is minimized, or an icon on the taskbar, at startup.
      /// </summary>
      Minimized=3,

      /// <summary>
      /// Allows you to set the location of the front panel at run time by setting the value of the startTop and startLeft
      /// properties through VI Server. It is treated as if the Automatically Center on Screen At Run Time was false.
      /// </summary>
      Custom=4,
   }
}
