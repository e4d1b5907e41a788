/*
 * Adds formatting and abort helpers on top of the errors provider's string AddError. Three of them
 * turn a format string, an exception or an envoy load failure into a single message. The other two
 * throw DistributionBuildAbortedDueToErrorException: one always does so after recording its
 * message, and the other only when errors are already recorded.
 */
using System;
using System.Globalization;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  public static class DistributionBuildErrorsProviderExtensions
  {
    public static void AddError(
      this IDistributionBuildErrorsProvider buildErrors,
      string format,
      params object[] args)
    {
      Verifier.VerifyArgumentIsNotNull(buildErrors, nameof (buildErrors));
      Verifier.VerifyArgumentIsNotNull(format, nameof (format));
      // Formatted with the current culture; a literal brace in format must be doubled or
      // string.Format throws.
      buildErrors.AddError(string.Format((IFormatProvider) CultureInfo.CurrentCulture, format, args));
    }

    public static void AddError(
      this IDistributionBuildErrorsProvider buildErrors,
      Exception exception)
    {
      Verifier.VerifyArgumentIsNotNull(buildErrors, nameof (buildErrors));
      Verifier.VerifyArgumentIsNotNull(exception, nameof (exception));
      buildErrors.AddError(ExceptionLocalizer.GetUserVisibleMessage(exception));
    }

    public static void AddEnvoyLoadError(
      this IDistributionBuildErrorsProvider buildErrors,
      Envoy envoy,
      EnvoyLoadException exception)
    {
      Verifier.VerifyArgumentIsNotNull(buildErrors, nameof (buildErrors));
      Verifier.VerifyArgumentIsNotNull(envoy, nameof (envoy));
      Verifier.VerifyArgumentIsNotNull(exception, nameof (exception));
      // The message is the localized header with the envoy's last name segment, a newline, then
      // the inner exception's message if there is one, else the exception's own.
      string message = exception.InnerException?.Message ?? exception.Message;
      buildErrors.AddError(string.Format((IFormatProvider) CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, (object) envoy.Name.Last) + Environment.NewLine + message);
    }

    public static void AddErrorAndAbortBuild(
      this IDistributionBuildErrorsProvider buildErrors,
      string errorMessage)
    {
      Verifier.VerifyArgumentIsNotNull(buildErrors, nameof (buildErrors));
      Verifier.VerifyArgumentIsNotNull(errorMessage, nameof (errorMessage));
      buildErrors.AddError(errorMessage);
      // Never returns normally; the error is recorded first so it is still reported after the
      // abort.
      throw new DistributionBuildAbortedDueToErrorException();
    }

    public static void AbortBuildIfErrors(this IDistributionBuildErrorsProvider buildErrors)
    {
      Verifier.VerifyArgumentIsNotNull(buildErrors, nameof (buildErrors));
      if (!buildErrors.HasErrors)
        return;
      throw new DistributionBuildAbortedDueToErrorException();
    }
  }
}
