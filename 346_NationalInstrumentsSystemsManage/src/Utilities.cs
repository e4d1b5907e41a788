  /*
   * Wraps JavaScriptSerializer so that JSON read and write failures come out as
   * SystemsManagementException with ErrorCode.FormatNotRecognized. GetSpecificType runs a
   * conversion from a generic request or result to a typed one, which is where those parse errors
   * become FormatException for public callers.
   */
  using System;
  using System.Web.Script.Serialization;

  namespace NationalInstruments.SystemsManagement.State
  {
    internal static class Utilities
    {
      public static T Deserialize<T>(string jsonString) where T : class
      {
        // Null or empty input yields null instead of an error, so callers such as the
        // ApplyStateStringFunctionArgs constructor must check for null themselves.
        if (string.IsNullOrEmpty(jsonString))
        {
          return null;
        }
        try
        {
          var serializer = new JavaScriptSerializer();
          // The limit only ever grows, and only to this input's own length, so a long payload is
          // never rejected for its size.
          if (jsonString.Length > serializer.MaxJsonLength)
          {
            serializer.MaxJsonLength = jsonString.Length;
          }
          return serializer.Deserialize<T>(jsonString);
        }
        catch (ArgumentException)
        {
          // All parse failure types map to the same error code, which GetSpecificType then
          // turns into FormatException.
          throw new SystemsManagementException(ErrorCode.FormatNotRecognized, string.Format("Could not deserialize\n{0}", jsonString));
        }
        catch (InvalidOperationException)
        {
          throw new SystemsManagementException(ErrorCode.FormatNotRecognized, string.Format("Could not deserialize\n{0}", jsonString));
        }
        catch (MissingMethodException)
        {
          throw new SystemsManagementException(ErrorCode.FormatNotRecognized, string.Format("Could not deserialize\n{0}", jsonString));
        }
        catch (InvalidCastException)
        {
          // Mono's serializer reports a value of the wrong type this way.
          throw new SystemsManagementException(ErrorCode.FormatNotRecognized, string.Format("Could not deserialize\n{0}", jsonString));
        }
      }

      internal static string Serialize(object jsonObject)
      {
        try
        {
          // Output length is uncapped, matching Deserialize, which accepts any input length.
          var serializer = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
          return serializer.Serialize(jsonObject);
        }
        catch (ArgumentException)
        {
          throw new SystemsManagementException(ErrorCode.FormatNotRecognized);
        }
        catch (InvalidOperationException)
        {
          throw new SystemsManagementException(ErrorCode.FormatNotRecognized);
        }
      }

      internal static T2 GetSpecificType<T1, T2>(T1 genericObject, Func<T1, T2> convertFunc)
      {
        try
        {
          return convertFunc(genericObject);
        }
        catch (SystemsManagementException ex)
        {
          // Any other error code is rethrown unchanged, and the bare throw keeps the original
          // stack trace.
          if (ex.ErrorCode == ErrorCode.FormatNotRecognized)
          {
            throw new FormatException(ex.Message, ex);
          }
          throw;
        }
      }
    }
  }
