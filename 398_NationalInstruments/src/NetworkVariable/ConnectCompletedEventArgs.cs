using System; 
using System.ComponentModel;
namespace NationalInstruments.NetworkVariable
{
   /// <summary>
	/// Contains the results of an completed asynchronous connection operation.  
   /// </summary>
   public class ConnectCompletedEventArgs : AsyncCompletedEventArgs
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ConnectCompletedEventArgs"/> class.
      /// </summary>
      /// <param name="error">Error while connecting.</param>
      /// <param name="canceled">If true, canceled while connecting; otherwise false.</param>
      /// <param name="userState">Event state.</param>
      public ConnectCompletedEventArgs(Exception error, bool canceled, Object userState)
         : base(error, canceled, userState)
      {
      }
   }
}
