namespace NationalInstruments.RepositoryService.WebApi.Errors
{
   /// <summary>
   /// This class tells NS user error information
   /// </summary>
   [System.Serializable]
   public class Error : System.Runtime.Serialization.ISerializable
   {
      /// <summary>
      /// Error name
      /// </summary>
      public string Name => ((NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode)this.Code).ToString();

      /// <summary>
      /// Internal use only
      /// </summary>
      public NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode Code { get; }

      /// <summary>
      /// Actual error info
      /// </summary>
      public string? Info { get; }

      /// <summary>
      /// Arguments that are used to format Info message
      /// </summary>
      public System.Collections.Generic.List<string>? Args { get; }

      /// <summary>
      /// Error constructor which takes only error as a parameter.
      /// </summary>
      /// <param name="errorCode">Error Name</param>
      public Error(NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode errorCode)
          : this(errorCode, (string[]?)null)
      { }

      /// <summary>
      /// Constructor to create the error object.
      /// </summary>
      /// <param name="errorCode">ErrorCode.</param>
      /// <param name="info">Info.</param>
      /// <param name="args">args.</param>
      public Error(NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode errorCode, string? info, System.Collections.Generic.List<string>? args)
      {
         this.Code = errorCode;
         this.Info = info;
         this.Args = args;
      }

      /// <summary>
      /// Error constructor with varying number of parameters which can be passed as array
      /// </summary>
      /// <param name="errorCode">Error Name</param>
      /// <param name="args">params array in order to format error message</param>
      public Error(NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode errorCode, params string[]? args)
      {
         this.Code = errorCode;
         // Message text comes from the code. With arguments, that text is a format string: a
         // message "Feed {0} not found" with ["a"] gives Info "Feed a not found", and
         // string.Format throws if the message has more placeholders than arguments.
         if (!string.IsNullOrEmpty(this.Code.Message))
         {
            if (args != null)
            {
               this.Info = string.Format(this.Code.Message, args);
               this.Args = new System.Collections.Generic.List<string>(args);
            }
            else
               this.Info = this.Code.Message;
         }
         else
         {
            // With no message on the code, the first argument becomes Info as is and Args stays
            // null; an empty array throws because there is no first element.
            if (args != null)
               this.Info = args[0];
         }
      }

      /// <summary>
      /// Constructor, only called from GetObject() internally done
      /// </summary>
      private Error()
      { }

      /// <summary>
      /// Constructor used while deserializing
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      protected Error(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      {
         // Field names must match those written in GetObjectData, or deserialization throws.
         Code = (global::NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode)info.GetValue("Code", typeof(global::NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode));
         this.Info = (string)info.GetString("Info");
         this.Args = (global::System.Collections.Generic.List<string>)info.GetValue("Args", typeof(global::System.Collections.Generic.List<string>));
      }

      /// <summary>
      /// This method is called while serialization.
      /// </summary>
      /// <param name="info">SerializationInfo.</param>
      /// <param name="context">StreamingContext.</param>
      public virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      {
         // The three names written here are what the serialization constructor reads back, so
         // renaming one breaks round-tripping.
         info.AddValue("Code", (object)Code, typeof(global::NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode));
         info.AddValue("Info", (object)this.Info, typeof(string));
         info.AddValue("Args", (object?)this.Args, typeof(global::System.Collections.Generic.List<string>));
      }

      /// <summary>
      /// Returns error name and info.
      /// </summary>
      /// <returns>Returns the string format of error</returns>
      public override string ToString()
      {
         string name = ((global::NationalInstruments.SystemLink.ServiceBase.ErrorHandling.ErrorCode)this.Code).ToString();
         // Invariant culture keeps the "Name: Info" text identical on every server locale; without
         // Info only the name is returned.
         return string.IsNullOrEmpty(this.Info) ? name : string.Format((System.IFormatProvider?)System.Globalization.CultureInfo.InvariantCulture, "{0}: {1}", (object)name, (object)this.Info);
      }
   }
}
