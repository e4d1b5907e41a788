namespace NationalInstruments.ComponentEditor.Design
{
/// <summary>
   /// Information for creating a FilteredMenuCommand for the Filter Commands service
   /// </summary>
   class ComponentFilterCommandCreationInfo
   {
      /// <summary>
      /// The unique identifier for the command
      /// </summary>
      public string CommandId
      {
         // Assigned only by the constructor; there is no later change.
         get;
         private set;
      }

      /// <summary>
      /// The Name of the command as it should appear in the context menu.
      /// </summary>
      public string CommandLabelTitle
      {
         get; private set;
      }

      /// <summary>
      /// The method delegate to run when the filter is invoked.
      /// </summary>
      public ComponentFilterMethod FilterMethod
      {
         get; private set;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="commandId">Unique identifier for the command.</param>
      /// <param name="commandLablelTitle">Title to use for the command.</param>
      /// <param name="filterMethod">Filter method to apply when the command is executed.</param>
      public ComponentFilterCommandCreationInfo(string commandId, string commandLablelTitle, ComponentFilterMethod filterMethod)
      {
         // Values are stored as given, with no null or uniqueness checks here.
         CommandId = commandId;
         CommandLabelTitle = commandLablelTitle;
         FilterMethod = filterMethod;
      }

   }
}
