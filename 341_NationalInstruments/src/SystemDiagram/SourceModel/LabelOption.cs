namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// Holds the different options in label and sub-label settings.
   /// </summary>
   public class LabelOption
   {
      /// <summary>
      /// The raw value of the option.
      /// </summary>
      public string RawValue
      {
         get;
         private set;
      }

      /// <summary>
      /// The name displayed to the user.
      /// </summary>
      public string VisibleName
      {
         get;
         private set;
      }

      /// <summary>
      /// Creates a label option.
      /// </summary>
      /// <param name="rawValue">The raw value of the option.</param>
      /// <param name="visibleName">The name displayed to the user.</param>
      public LabelOption(string rawValue, string visibleName)
      {
         // Both values are stored as given; null is not checked here.
         RawValue = rawValue;
         VisibleName = visibleName;
      }
   }
}
