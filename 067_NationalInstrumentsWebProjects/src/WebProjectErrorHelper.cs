/*
 * Turns a caught exception into a `WebProjectError` for display. A `ServiceException`'s error
 * code, or the type of a web, security or isolated-storage exception, picks a resource key stem.
 * The info and suggestion strings are then loaded from this assembly's resources under the keys
 * "ProjSvc_" + stem + "_Info" and "ProjSvc_" + stem + "_Suggestions". Exceptions that are not
 * recognized leave `Error` and `Suggestions` null, while `Details` holds the exception's
 * `ToString` text. `ResourceManager` must have been imported by MEF before `GetErrorMessage` is
 * called.
 */
using System;
using System.ComponentModel.Composition;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Windows;

using NationalInstruments.SourceModel.ResourceManager;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Helper for extracting error message from exceptions caught in web project scenarios
    /// </summary>
    [Export(typeof(WebProjectErrorHelper))]
    public class WebProjectErrorHelper
    {
        /// <summary>
        /// Matches the `ProvidedResourcesPrefix` exported by `WebProjectResources`, which is how
        /// these keys find their strings.
        /// </summary>
        const string ProviderResourceNamePrefix = "ProjSvc_";

        /// <summary>
        /// Gets an IResourceManager instance.
        /// </summary>
        [Import]
        public IResourceManager ResourceManager { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "Casting is necessary to determine the correct error message")]
        public WebProjectError GetErrorMessage(Exception exception)
        {
            WebProjectError error = new WebProjectError();
            string errorPrefix = ProviderResourceNamePrefix;
            string errorText = null;

            ServiceException serviceException = exception as ServiceException;
            if (serviceException != null)
            {
                switch (serviceException.ErrorCode)
                {
                    case ErrorCode.CompilationFailed:
                        errorText = "CompilationError";
                        break;
                    case ErrorCode.DeployThinClientFailed:
                        errorText = "DeployFailed";
                        break;
                    case ErrorCode.NoBetaAccess:
                        errorText = "NoBetaAccess";
                        break;
                    case ErrorCode.NotAuthorized:
                    // An expired session is reported with the same message as a missing
                    // authorization.
                    case ErrorCode.ExpiredSession:
                        errorText = "NotAuthorized";
                        break;
                    case ErrorCode.InternalError:
                        errorText = "InternalError";
                        break;
                    // Any other service error code leaves `errorText` null, so only `Details` gets
                    // filled in.
                    default:
                        break;
                }
            }
            else
            {
                // Type checks are reached only for exceptions that are not `ServiceException`; any
                // other type leaves `errorText` null.
                if ((exception is WebException) || (exception is SecurityException))
                {
                    errorText = "ConnectionError";
                }
                else if (exception is IsolatedStorageException)
                {
                    errorText = "LocalStorageError";
                }
            }

            if (errorText != null)
            {
                // For example, `CompilationFailed` loads the key "ProjSvc_CompilationError_Info"
                // here and "ProjSvc_CompilationError_Suggestions" on the next line.
                error.Error = ResourceManager.LoadString(Assembly.GetExecutingAssembly(), errorPrefix + errorText + "_Info");
                error.Suggestions = ResourceManager.LoadString(Assembly.GetExecutingAssembly(), errorPrefix + errorText + "_Suggestions");
            }

            // Set in every case, including when no message key matched, so the full exception text
            // is always available to show.
            error.Details = exception.ToString();

            return error;
        }
    }
}
