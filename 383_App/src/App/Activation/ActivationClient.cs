/*
 * Builds activation requests for a license server, sends them either as form data or as an XML
 * document with an access token, and parses the two reply formats back into ActivationResponse
 * objects. On the form path, PrepareActivationData picks the parameter set and address by whether
 * the request is an evaluation, then the data is posted through LicenseServerClient;
 * ParseActivationForm reads the key=value reply. On the XML path, the service address is fetched,
 * BuildActivationRequestXml serializes the packages, GetRequestHeadersAsync gathers headers
 * including a token, and the document is posted; ParseActivationXml reads the reply. The
 * synchronous wrappers block on the async methods and turn any failure into a logged null, while
 * the parsers throw FormatException on replies they cannot read. The class holds only constants,
 * so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace App.Activation
{
  /// <summary>
  /// Being static and non-generic lets this class declare the extension methods ToPackageElements
  /// and ToPackageElement.
  /// </summary>
  internal static class ActivationClient
  {
    internal const string ProductId = "00000000-0000-0000-0000-000000000000";
    internal const string Features = "features";
    internal const string BatchFeatures = "batchFeatures";

    /// <summary>
    /// Sends the Activation Request as form data and returns the server response.
    /// </summary>
    public static string RequestActivation(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
    {
      // Blocks on the async call with no cancellation; .Result wraps the task's failure in an
      // AggregateException, which the catch below logs, so a failed post reaches the caller as
      // null rather than as an exception.
      try
      {
        return ActivationClient.RequestActivationAsync(activationRequest, CancellationToken.None).Result;
      }
      catch (Exception ex)
      {
        NationalInstruments.LicenseManagement.Engine.Logger.LogException(ResourceStrings.ActivationRequestFailed(), ex);
        return (string) null;
      }
    }

    public static async Task<string> RequestActivationAsync(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, CancellationToken cancellationToken)
    {
      Dictionary<string, string> parameters;
      string url;
      // Both out values feed the post, so this must run first.
      ActivationClient.PrepareActivationData(activationRequest, out parameters, out url);
      return await LicenseServerClient.PostFormCancellableAsync(url, parameters, cancellationToken);
    }

    /// <summary>
    /// Sends the Activation Request in XML format and returns the server response.
    /// </summary>
    public static string RequestActivationXml(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
    {
      // Same blocking and logging pattern as RequestActivation; a null return covers address,
      // token and post failures, and also the ArgumentException thrown when no package can be
      // serialized.
      try
      {
        return ActivationClient.RequestActivationXmlAsync(activationRequest, CancellationToken.None).Result;
      }
      catch (Exception ex)
      {
        NationalInstruments.LicenseManagement.Engine.Logger.LogException(ResourceStrings.ActivationRequestFailed(), ex);
        return (string) null;
      }
    }

    public static async Task<string> RequestActivationXmlAsync(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, CancellationToken cancellationToken)
    {
      // The address is resolved before the body is built, so a failure here stops the request
      // before any package is serialized.
      string url = await ActivationClient.GetActivationCodeUrlAsync(cancellationToken);
      // Throws ArgumentException when no package survives serialization; inside this async method
      // that becomes a faulted task.
      string requestXml = ActivationClient.BuildActivationRequestXml(activationRequest);
      // Headers are built after the body, so the access token is requested only once a non-empty
      // XML body exists.
      IEnumerable<KeyValuePair<LicenseServerClient.HeaderKind, string>> headers = await ActivationClient.GetRequestHeadersAsync(cancellationToken);
      return await LicenseServerClient.PostStringAsync(url, headers, requestXml, cancellationToken);
    }

    /// <summary>
    /// Gets the Activation Response from a response in form format.
    /// </summary>
    /// <param name="response">
    /// The server response in form format.
    /// </param>
    /// <returns>
    /// The result code and, when it is zero, the failed package responses together with
    /// the keycode responses, and the entitlement line responses.
    /// </returns>
    public static ActivationResponse ParseActivationForm(string response)
    {
      // An empty or whitespace reply gives an empty dictionary, which then makes GetResultCode
      // throw FormatException.
      Dictionary<string, string> ab = ActivationClient.ParseResponseParameters(response);
      int ac = ActivationClient.GetResultCode(ab);
      // Any nonzero result code stops parsing: both package lists in the response are null, not
      // empty, so callers must check the code before enumerating them.
      if (ac != 0)
        return new ActivationResponse(ac, (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) null, (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) null);
      // Each of the three readers requires its key to be present and throws FormatException
      // otherwise; only the status value must also be non-empty.
      IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> ad = ActivationClient.GetFailedPackageResponses(ab);
      IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> ae = ActivationClient.GetKeycodeResponses(ab);
      IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> af = ActivationClient.GetEntitlementLineResponses(ab);
      // Failed packages and keycode successes are merged into the first list in that order, while
      // entitlement line successes form the second list.
      return new ActivationResponse(ac, ad.Concat<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>(ae), af);
    }

    /// <summary>
    /// Gets the Activation Response from a response in XML format.
    /// </summary>
    /// <param name="response">
    /// The server response in XML format.
    /// </param>
    /// <returns>
    /// The result code and, when it is zero, the package responses and the batch package responses.
    /// </returns>
    public static ActivationResponse ParseActivationXml(string response)
    {
      // Throws XmlException when the reply is not well-formed XML.
      XElement ab = XElement.Parse(response);
      int ac = ActivationClient.GetResultCode((XContainer) ab);
      if (ac != 0)
        return new ActivationResponse(ac, (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) null, (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) null);
      // A missing packages or batch packages element throws NullReferenceException here, but both
      // sequences are lazy Select results, so errors inside a single package surface only when the
      // caller enumerates them.
      return new ActivationResponse(ac, ActivationClient.GetPackageResponses((XContainer) ab), ActivationClient.GetBatchPackageResponses((XContainer) ab));
    }

    /// <summary>HTTP Service responses are internally 200 for a 401s.</summary>
    public static bool IsUnauthorizedResponse(string response)
    {
      // The null-conditional makes a missing HTTP code element yield null, which is treated as not
      // unauthorized.
      string str = XElement.Parse(response).Element((XName) ResourceStrings.HttpCodeElement())?.Value;
      if (str != null)
      {
        int result;
        // A present but non-integer code throws instead of returning false.
        if (!int.TryParse(str, NumberStyles.Integer, (IFormatProvider) CultureInfo.InvariantCulture, out result))
          throw new FormatException(ResourceStrings.InvalidHttpCodeMessage());
        // Only exactly 401 counts; every other code returns false.
        if (result == 401)
          return true;
      }
      return false;
    }

    internal static async Task<bool> CheckActivationStatusAsync(
      string identifier,
      string code,
      NationalInstruments.LicenseManagement.ClientInteraction.SourceOfActivation source,
      NationalInstruments.LicenseManagement.ClientInteraction.TypeOfActivation activationType)
    {
      bool isActivated = false;
      // The form carries a fixed action value, the code, the identifier, and the enum names of
      // source and activation type as produced by ToString.
      Dictionary<string, string> dictionary = new Dictionary<string, string>()
      {
        {
          ResourceStrings.ActionKey(),
          ResourceStrings.ActionValue()
        },
        {
          ResourceStrings.CodeKey(),
          code
        },
        {
          ResourceStrings.KeycodeKey(),
          identifier
        },
        {
          ResourceStrings.SourceKey(),
          source.ToString()
        },
        {
          ResourceStrings.ActivationTypeKey(),
          activationType.ToString()
        }
      };
      try
      {
        // Posted to the address returned by ConfigValues.GetVendorName(); this call takes no
        // cancellation token.
        string response = await LicenseServerClient.PostFormAsync(ConfigValues.GetVendorName(), dictionary);
        string str;
        int num;
        // Activated only when the reply has a status key whose value parses as the integer 0; this
        // parse uses the current culture, unlike the invariant-culture parses elsewhere in the
        // class.
        if (ActivationClient.ParseResponseParameters(response).TryGetValue(ResourceStrings.StatusKey(), out str) && int.TryParse(str, out num) && num == 0)
          isActivated = true;
      }
      catch
      {
        // Any exception, including a network failure or a reply that ParseResponseParameters
        // cannot split, is reported as not activated instead of being propagated.
        isActivated = false;
      }
      return isActivated;
    }

    /// <summary>
    /// Gets the parameters to send for the AR, including the Contact and Organization information,
    /// in a form of a dictionary in which each key is a parameter name, and the corresponding value
    /// is the value of the parameter, together with the address to send them to.
    /// </summary>
    /// <param name="activationRequest">
    /// The AR to get the information from.
    /// </param>
    /// <param name="parameters">
    /// A dictionary containing the request parameters and the Contact and Organization information.
    /// </param>
    /// <param name="url">
    /// The address the parameters are sent to.
    /// </param>
    internal static void PrepareActivationData(
      NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest,
      out Dictionary<string, string> parameters,
      out string url)
    {
      // Non-evaluation requests send request fields 1 to 8 to the address from
      // ConfigValues.GetProductName(); evaluation requests send fields 1 to 3 plus the evaluation
      // flag to the address from ConfigValues.GetProductVersion().
      if (!activationRequest.IsEvaluation)
      {
        parameters = ActivationClient.BuildLicenseParameters(activationRequest);
        url = ConfigValues.GetProductName();
      }
      else
      {
        parameters = ActivationClient.BuildBasicParameters(activationRequest);
        url = ConfigValues.GetProductVersion();
      }
      // Appends the user info entries to the chosen set and rebuilds one dictionary; ToDictionary
      // throws ArgumentException if a user info key repeats a request key, and a null UserInfo
      // throws NullReferenceException inside BuildUserInfoParameters.
      parameters = ((IEnumerable<KeyValuePair<string, string>>) parameters).Concat<KeyValuePair<string, string>>((IEnumerable<KeyValuePair<string, string>>) ActivationClient.BuildUserInfoParameters(activationRequest.UserInfo)).ToDictionary<KeyValuePair<string, string>, string, string>((Func<KeyValuePair<string, string>, string>) (p => p.Key), (Func<KeyValuePair<string, string>, string>) (p => p.Value));
    }

    /// <summary>
    /// Evaluation set: the evaluation flag, request fields 1 to 3, then the same application id,
    /// computer id, engine version and locale entries that BuildLicenseParameters sends. The
    /// collection initializer calls Add, so two equal keys would throw ArgumentException.
    /// </summary>
    internal static Dictionary<string, string> BuildBasicParameters(
      NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
    {
      return new Dictionary<string, string>()
      {
        {
          ResourceStrings.EvaluationKey(),
          ResourceStrings.EvaluationValue()
        },
        {
          ResourceStrings.RequestField1Key(),
          activationRequest.GetRequestField1()
        },
        {
          ResourceStrings.RequestField2Key(),
          activationRequest.GetRequestField2()
        },
        {
          ResourceStrings.RequestField3Key(),
          activationRequest.GetRequestField3()
        },
        {
          ResourceStrings.ApplicationIdKey(),
          ResourceStrings.ApplicationId()
        },
        {
          ResourceStrings.ComputerIdKey(),
          activationRequest.ComputerId
        },
        {
          ResourceStrings.EngineVersionKey(),
          NationalInstruments.LicenseManagement.Activation.ActivationRequest.IxridexVersion
        },
        {
          ResourceStrings.LocaleKey(),
          ActivationClient.GetLocaleCode(CultureInfo.CurrentUICulture)
        }
      };
    }

    /// <summary>
    /// Full set for non-evaluation requests: request fields 1 to 8 followed by the shared
    /// application id, computer id, engine version and locale entries; unlike BuildBasicParameters
    /// it carries no evaluation flag.
    /// </summary>
    internal static Dictionary<string, string> BuildLicenseParameters(
      NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
    {
      return new Dictionary<string, string>()
      {
        {
          ResourceStrings.RequestField1Key(),
          activationRequest.GetRequestField1()
        },
        {
          ResourceStrings.RequestField2Key(),
          activationRequest.GetRequestField2()
        },
        {
          ResourceStrings.RequestField3Key(),
          activationRequest.GetRequestField3()
        },
        {
          ResourceStrings.RequestField4Key(),
          activationRequest.GetRequestField4()
        },
        {
          ResourceStrings.RequestField5Key(),
          activationRequest.GetRequestField5()
        },
        {
          ResourceStrings.RequestField6Key(),
          activationRequest.GetRequestField6()
        },
        {
          ResourceStrings.RequestField7Key(),
          activationRequest.GetRequestField7()
        },
        {
          ResourceStrings.RequestField8Key(),
          activationRequest.GetRequestField8()
        },
        {
          ResourceStrings.ApplicationIdKey(),
          ResourceStrings.ApplicationId()
        },
        {
          ResourceStrings.ComputerIdKey(),
          activationRequest.ComputerId
        },
        {
          ResourceStrings.EngineVersionKey(),
          NationalInstruments.LicenseManagement.Activation.ActivationRequest.IxridexVersion
        },
        {
          ResourceStrings.LocaleKey(),
          ActivationClient.GetLocaleCode(CultureInfo.CurrentUICulture)
        }
      };
    }

    /// <summary>
    /// Values are taken as given and may be null, which Dictionary allows for values.
    /// </summary>
    internal static Dictionary<string, string> BuildUserInfoParameters(
      NationalInstruments.LicenseManagement.Activation.UserInfo userInfo)
    {
      return new Dictionary<string, string>()
      {
        {
          ResourceStrings.ProfileIdKey(),
          userInfo.ProfileId
        },
        {
          ResourceStrings.FirstNameKey(),
          userInfo.FirstName
        },
        {
          ResourceStrings.LastNameKey(),
          userInfo.LastName
        },
        {
          ResourceStrings.EmailAddressKey(),
          userInfo.EmailAddress
        },
        {
          ResourceStrings.OrganizationKey(),
          userInfo.Organization
        }
      };
    }

    /// <summary>
    /// Converts the CultureInfo argument to a string recognized by the activation server.
    /// </summary>
    /// <param name="culture">
    /// The CultureInfo value to be converted.
    /// </param>
    /// <returns>
    /// The string representing the given culture.
    /// </returns>
    internal static string GetLocaleCode(CultureInfo culture)
    {
      // Matching is by two-letter ISO language code, so every region of a matched language gets
      // the same locale code, except for the sixth language below.
      string name = culture.TwoLetterISOLanguageName;
      if (name == ResourceStrings.LanguageCode1())
        return ResourceStrings.LocaleCode1();
      if (name == ResourceStrings.LanguageCode2())
        return ResourceStrings.LocaleCode2();
      if (name == ResourceStrings.LanguageCode3())
        return ResourceStrings.LocaleCode3();
      if (name == ResourceStrings.LanguageCode4())
        return ResourceStrings.LocaleCode4();
      if (name == ResourceStrings.LanguageCode5())
        return ResourceStrings.LocaleCode5();
      // The sixth language maps only for three exact culture names compared ordinally, so its
      // other regions and its neutral culture fall through to the default.
      if (name == ResourceStrings.LanguageCode6() && (culture.Name.Equals(ResourceStrings.CultureName1(), StringComparison.Ordinal) || culture.Name.Equals(ResourceStrings.CultureName2(), StringComparison.Ordinal) || culture.Name.Equals(ResourceStrings.CultureName3(), StringComparison.Ordinal)))
        return ResourceStrings.LocaleCode6();
      // Any unmatched language falls back to the same code as the first language.
      return ResourceStrings.LocaleCode1();
    }

    /// <summary>
    /// Gets the Keycode Request in XML format.
    /// </summary>
    internal static string BuildActivationRequestXml(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
    {
      // This sequence is lazy: Any below evaluates it up to the first kept package, and the
      // XElement constructor evaluates it again in full, so ToPackageElement runs again for the
      // packages Any already visited.
      IEnumerable<XElement> ab = ActivationClient.ToPackageElements(activationRequest.PackageActivationRequests);
      // Packages dropped for incomplete entitlement data do not count, so a request whose packages
      // are all incomplete is rejected here as if it had none.
      if (!ab.Any<XElement>())
      {
        NationalInstruments.LicenseManagement.Engine.Logger.AssertMessage(ResourceStrings.NoPackagesMessage());
        throw new ArgumentException(ResourceStrings.NoPackagesMessage(), ResourceStrings.KeycodeRequestElement());
      }
      // When batch features yield no elements, the batch packages element is written empty rather
      // than left out.
      IEnumerable<XElement> ac = ActivationClient.ToPackageElements(activationRequest.BatchFeatures);
      XElement xelement1 = new XElement(ResourceStrings.PackagesElement(), (object) ab);
      XElement xelement2 = new XElement(ResourceStrings.BatchPackagesElement(), (object) ac);
      XElement xelement3 = new XElement(ResourceStrings.ApplicationIdElement(), (object) ResourceStrings.ApplicationId());
      XElement xelement4 = new XElement(ResourceStrings.ComputerIdElement(), (object) activationRequest.ComputerId);
      XElement xelement5 = new XElement(ResourceStrings.EngineVersionElement(), (object) NationalInstruments.LicenseManagement.Activation.ActivationRequest.IxridexVersion);
      XElement xelement6 = new XElement(ResourceStrings.ProfileIdElement(), (object) activationRequest.UserInfo.ProfileId);
      // Child order is packages, batch packages, application id, computer id, engine version,
      // profile id; XElement.ToString uses its default indented formatting.
      return new XElement(ResourceStrings.KeycodeRequestElement(), (object) xelement1, (object) xelement2, (object) xelement3, (object) xelement4, (object) xelement5, (object) xelement6).ToString();
    }

    private static IEnumerable<XElement> ToPackageElements(
      this IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest> packageRequests)
    {
      // Filtering out nulls is what removes packages that carry only one of entitlement line id
      // and hash.
      return packageRequests.Select<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest, XElement>((Func<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest, XElement>) (p => ActivationClient.ToPackageElement(p))).Where<XElement>((Func<XElement, bool>) (e => e != null));
    }

    private static XElement ToPackageElement(
      this NationalInstruments.LicenseManagement.Activation.PackageActivationRequest packageRequest)
    {
      XElement xelement1 = new XElement(ResourceStrings.NameElement(), (object) packageRequest.PackageName);
      XElement xelement2 = new XElement(ResourceStrings.VersionElement(), (object) packageRequest.PackageVersion);
      XElement xelement3 = new XElement(ResourceStrings.LicenseVersionElement(), (object) packageRequest.LicenseVersion);
      XElement xelement4 = ActivationClient.CreateExpirationDateElement(packageRequest.ExpirationDate);
      // Three cases by entitlement data: neither id nor hash gives a plain package, exactly one
      // gives null plus an assert, and both append the two elements after the optional expiration
      // date.
      if (string.IsNullOrEmpty(packageRequest.EntitlementLineId) && string.IsNullOrEmpty(packageRequest.EntitlementLineHash))
      {
        if (xelement4 == null)
          return new XElement(ResourceStrings.PackageElement(), (object) xelement1, (object) xelement2, (object) xelement3);
        return new XElement(ResourceStrings.PackageElement(), (object) xelement1, (object) xelement2, (object) xelement3, (object) xelement4);
      }
      // Reached only when at least one value is set, so this test means exactly one is missing.
      if (string.IsNullOrEmpty(packageRequest.EntitlementLineId) || string.IsNullOrEmpty(packageRequest.EntitlementLineHash))
      {
        NationalInstruments.LicenseManagement.Engine.Logger.AssertMessage(ResourceStrings.IncompleteEntitlementMessage());
        return (XElement) null;
      }
      XElement xelement5 = new XElement(ResourceStrings.EntitlementLineIdElement(), (object) packageRequest.EntitlementLineId);
      XElement xelement6 = new XElement(ResourceStrings.EntitlementLineHashElement(), (object) packageRequest.EntitlementLineHash);
      if (xelement4 == null)
        return new XElement(ResourceStrings.PackageElement(), (object) xelement1, (object) xelement2, (object) xelement3, (object) xelement5, (object) xelement6);
      return new XElement(ResourceStrings.PackageElement(), (object) xelement1, (object) xelement2, (object) xelement3, (object) xelement4, (object) xelement5, (object) xelement6);
    }

    /// <summary>
    /// Returns null for an empty, permanent or undefined date as judged by ActivationCodeValidator,
    /// so the expiration element is written only for other dates, with the string as given.
    /// </summary>
    private static XElement CreateExpirationDateElement(string expirationDate)
    {
      if (string.IsNullOrEmpty(expirationDate) || global::Licensing.ActivationCodeValidator.IsPermanent(expirationDate) || global::Licensing.ActivationCodeValidator.IsUndefined(expirationDate))
        return (XElement) null;
      return new XElement(ResourceStrings.ExpirationDateElement(), (object) expirationDate);
    }

    /// <summary>Gets the address of the activation code service.</summary>
    private static async Task<string> GetActivationCodeUrlAsync(CancellationToken cancellationToken)
    {
      // Plain string concatenation, so the service address and the path must already agree on the
      // separator between them.
      return await ActivationCodeProvider.GetServiceUrlAsync(cancellationToken) + ResourceStrings.ActivationCodePath();
    }

    /// <summary>Gets the Response parameters</summary>
    private static Dictionary<string, string> ParseResponseParameters(string response)
    {
      // A null, empty or whitespace reply gives an empty dictionary instead of throwing.
      if (string.IsNullOrWhiteSpace(response))
        return new Dictionary<string, string>();
      // Splits on both separators, dropping empty pieces, then splits each piece at '='. Example:
      // pieces "a=1" and "b=2" give {a: 1, b: 2}. A piece with no '=' throws
      // IndexOutOfRangeException, text after a second '=' is dropped, and a repeated key makes
      // ToDictionary throw ArgumentException.
      return ((IEnumerable<string>) response.Split(new string[2]{
        ResourceStrings.ResponseSeparator(),
        ResourceStrings.ResponseLineSeparator()
      }, StringSplitOptions.RemoveEmptyEntries)).Select<string, string[]>((Func<string, string[]>) (p => p.Split(new char[1]{
        '='
      }))).ToDictionary<string[], string, string>((Func<string[], string>) (p => p[0]), (Func<string[], string>) (p => p[1]));
    }

    /// <summary>Gets the resultCode in the response dictionary.</summary>
    private static int GetResultCode(Dictionary<string, string> parameters)
    {
      string s;
      int result;
      // A missing key and a non-integer value both throw FormatException; there is no default
      // code.
      if (!parameters.TryGetValue(ResourceStrings.ResultCodeKey(), out s) || !int.TryParse(s, NumberStyles.Integer, (IFormatProvider) CultureInfo.InvariantCulture, out result))
        throw new FormatException(ResourceStrings.InvalidResultCodeMessage());
      return result;
    }

    /// <summary>Gets the resultCode in the response element tree.</summary>
    private static int GetResultCode(XContainer root)
    {
      // Looks only at direct children of the root element.
      string str = root.Element((XName) ResourceStrings.ResultCodeElement())?.Value;
      int result;
      if (str == null || !int.TryParse(str, NumberStyles.Integer, (IFormatProvider) CultureInfo.InvariantCulture, out result))
        throw new FormatException(ResourceStrings.InvalidResultCodeElementMessage());
      return result;
    }

    /// <summary>
    /// Assembles the HTTP headers for the activation code request, including the access token.
    /// </summary>
    private static async Task<IEnumerable<KeyValuePair<LicenseServerClient.HeaderKind, string>>> GetRequestHeadersAsync(CancellationToken cancellationToken)
    {
      // The headers are returned in the order Accept, CacheControl, custom header, Authorization.
      KeyValuePair<LicenseServerClient.HeaderKind, string> accept = new KeyValuePair<LicenseServerClient.HeaderKind, string>(LicenseServerClient.HeaderKind.Accept, ResourceStrings.AcceptHeaderValue());
      // CacheControl is sent as the text of bool.TrueString, "True".
      KeyValuePair<LicenseServerClient.HeaderKind, string> cacheControl = new KeyValuePair<LicenseServerClient.HeaderKind, string>(LicenseServerClient.HeaderKind.CacheControl, bool.TrueString);
      KeyValuePair<LicenseServerClient.HeaderKind, string> customHeader = new KeyValuePair<LicenseServerClient.HeaderKind, string>(LicenseServerClient.HeaderKind.CustomHeader, ResourceStrings.CustomHeaderValue());
      // The token is placed in the Authorization value exactly as returned; no scheme prefix is
      // added here.
      string accessToken = await ActivationClient.GetAccessTokenAsync(cancellationToken);
      KeyValuePair<LicenseServerClient.HeaderKind, string> authorization = new KeyValuePair<LicenseServerClient.HeaderKind, string>(LicenseServerClient.HeaderKind.Authorization, accessToken);
      return (IEnumerable<KeyValuePair<LicenseServerClient.HeaderKind, string>>) new List<KeyValuePair<LicenseServerClient.HeaderKind, string>>()
      {
        accept,
        cacheControl,
        customHeader,
        authorization
      };
    }

    private static async Task<string> GetAccessTokenAsync(CancellationToken cancellationToken)
    {
      // A new account service is created for each token request.
      NationalInstruments.LicenseManagement.EngineInterface.IUserAccountService accountService = NationalInstruments.LicenseManagement.EngineInterface.UserAccountServiceProvider.CreateUserAccountService();
      // Runs the synchronous token call on the thread pool; the token only stops it from starting
      // and does not interrupt a call already running.
      return await Task.Run<string>((Func<string>) (() => accountService.GetAccessTokenWithActivationCodeScope()), cancellationToken);
    }

    /// <summary>
    /// Gets the failed Package Activation Responses as an IEnumerable&lt;PackageActivationResponse&gt;.
    /// </summary>
    private static IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> GetFailedPackageResponses(
      Dictionary<string, string> parameters)
    {
      string s;
      // A missing or empty status value throws FormatException.
      if (!parameters.TryGetValue(ResourceStrings.StatusKey(), out s) || string.IsNullOrEmpty(s))
        throw new FormatException(ResourceStrings.MissingStatusMessage());
      // Status is a comma-separated list of entries, each split at ':'; fields 0 and 1 go to the
      // response and field 2 must be an integer. Example: "A:1.0:0,B:2.0:7" yields one response
      // for B with code 7, and A is skipped. An entry with fewer than three fields throws
      // IndexOutOfRangeException.
      IEnumerable<string[]> source1 = ((IEnumerable<string>) s.Split(new char[1]
      {
        ','
      })).Select<string, string[]>((Func<string, string[]>) (p => p.Split(new char[1]{
        ':'
      })));
      List<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> source2 = new List<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>();
      foreach (string[] array in source1)
      {
        int result;
        if (!int.TryParse(array[2], NumberStyles.Integer, (IFormatProvider) CultureInfo.InvariantCulture, out result))
          throw new FormatException(ResourceStrings.InvalidStatusCodeMessage());
        // Zero codes are left out here; successes come from the keycode and entitlement line
        // lists.
        if (result != 0)
          source2.Add(new NationalInstruments.LicenseManagement.Activation.PackageActivationResponse(array[0], array[1], result, (string) null, (string) null, (string) null));
      }
      return (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) source2;
    }

    /// <summary>
    /// Gets the keycode Package Activation Responses as an IEnumerable&lt;PackageActivationResponse&gt;.
    /// </summary>
    private static IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> GetKeycodeResponses(
      Dictionary<string, string> parameters)
    {
      string s;
      // The key must be present, but an empty value is allowed and yields an empty list.
      if (!parameters.TryGetValue(ResourceStrings.KeycodeKey(), out s))
        throw new FormatException(ResourceStrings.MissingKeycodeMessage());
      List<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> activationResponseList = new List<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>();
      if (!string.IsNullOrEmpty(s))
      {
        // Each comma-separated entry needs at least four colon-separated fields; fields 0 and 1, a
        // fixed status of 0, then fields 2 and 3 go to the constructor, and a fifth field becomes
        // the last argument only when there are exactly five. Example: "P:1:K:T" gives null,
        // "P:1:K:T:X" gives X, and six fields also give null.
        foreach (string[] array in ((IEnumerable<string>) s.Split(new char[1]
        {
          ','
        })).Select<string, string[]>((Func<string, string[]>) (p => p.Split(new char[1]{
          ':'
        }))))
        {
          string str = (array.Length == 5 ? array[4] : (string) null);
          activationResponseList.Add(new NationalInstruments.LicenseManagement.Activation.PackageActivationResponse(array[0], array[1], 0, array[2], array[3], str));
        }
      }
      return (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) activationResponseList;
    }

    /// <summary>
    /// Gets the entitlement line Package Activation Responses as an IEnumerable&lt;PackageActivationResponse&gt;.
    /// </summary>
    private static IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> GetEntitlementLineResponses(
      Dictionary<string, string> parameters)
    {
      string s;
      // Same layout and rules as GetKeycodeResponses, read from the entitlement line key.
      if (!parameters.TryGetValue(ResourceStrings.EntitlementLineKey(), out s))
        throw new FormatException(ResourceStrings.MissingEntitlementLineMessage());
      List<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> activationResponseList = new List<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>();
      if (!string.IsNullOrEmpty(s))
      {
        foreach (string[] array in ((IEnumerable<string>) s.Split(new char[1]
        {
          ','
        })).Select<string, string[]>((Func<string, string[]>) (p => p.Split(new char[1]{
          ':'
        }))))
        {
          string str = (array.Length == 5 ? array[4] : (string) null);
          activationResponseList.Add(new NationalInstruments.LicenseManagement.Activation.PackageActivationResponse(array[0], array[1], 0, array[2], array[3], str));
        }
      }
      return (IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) activationResponseList;
    }

    /// <summary>Gets the Package Activation Responses from the XML</summary>
    private static IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> GetPackageResponses(
      XContainer root)
    {
      // A missing packages element throws NullReferenceException at once; each package is parsed
      // only when the result is enumerated.
      return root.Element((XName) ResourceStrings.PackagesElement()).Elements((XName) ResourceStrings.PackageElement()).Select<XElement, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>((Func<XElement, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) (p => ActivationClient.GetPackageResponse((XContainer) p)));
    }

    /// <summary>
    /// Gets the Package Activation Responses for the batch features from the XML
    /// </summary>
    private static IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> GetBatchPackageResponses(
      XContainer root)
    {
      // Same as GetPackageResponses, but read from under the batch packages element.
      return root.Element((XName) ResourceStrings.BatchPackagesElement()).Elements((XName) ResourceStrings.PackageElement()).Select<XElement, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>((Func<XElement, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse>) (p => ActivationClient.GetPackageResponse((XContainer) p)));
    }

    /// <summary>Gets a Package Activation Response</summary>
    private static NationalInstruments.LicenseManagement.Activation.PackageActivationResponse GetPackageResponse(
      XContainer element)
    {
      // Name, version and status code are required in every package; a missing one throws
      // NullReferenceException.
      string str1 = element.Element((XName) ResourceStrings.NameElement()).Value;
      string str2 = element.Element((XName) ResourceStrings.VersionElement()).Value;
      int result1;
      if (!int.TryParse(element.Element((XName) ResourceStrings.StatusCodeElement()).Value, NumberStyles.Integer, (IFormatProvider) CultureInfo.InvariantCulture, out result1))
        throw new FormatException(ResourceStrings.InvalidStatusCodeMessage());
      // A nonzero status returns here, so failed packages need none of the success elements and
      // get null strings and a default ExpirationInfo.
      if (result1 != 0)
        return new NationalInstruments.LicenseManagement.Activation.PackageActivationResponse(str1, str2, result1, (string) null, (string) null, default (ExpirationInfo), (string) null);
      // For status 0, the keycode, transaction id, entitlement line id and hash, details and
      // window size elements must all be present, and a missing one throws NullReferenceException.
      string str3 = element.Element((XName) ResourceStrings.KeycodeElement()).Value;
      string str4 = element.Element((XName) ResourceStrings.TransactionIdElement()).Value;
      string str5 = element.Element((XName) ResourceStrings.EntitlementLineIdElement()).Value;
      string str6 = element.Element((XName) ResourceStrings.EntitlementLineHashElement()).Value;
      string str7 = element.Element((XName) ResourceStrings.DetailsElement()).Value;
      int result2;
      if (!int.TryParse(element.Element((XName) ResourceStrings.WindowSizeElement()).Value, NumberStyles.Integer, (IFormatProvider) CultureInfo.InvariantCulture, out result2))
        throw new FormatException(ResourceStrings.InvalidWindowSizeMessage());
      // Entitlement line id, hash and window size are bundled into ExpirationInfo instead of being
      // passed as separate arguments.
      ExpirationInfo p = new ExpirationInfo(str5, str6, result2);
      return new NationalInstruments.LicenseManagement.Activation.PackageActivationResponse(str1, str2, result1, str3, str4, p, str7);
    }
  }
}
