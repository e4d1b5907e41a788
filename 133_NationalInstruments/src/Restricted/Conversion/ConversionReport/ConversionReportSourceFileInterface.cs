/*
 * Starts Classic LabVIEW pages from conversion report requests. When the object is built, it finds
 * the newest Classic LabVIEW install listed in the registry, but only if the HTTP service locator
 * is running. Each request waits for that search to finish. For versions 9.0 and 10.0 it starts
 * LabVIEW with the file path. For other versions it sends the request arguments to that version's
 * HelpServer on localhost, starting LabVIEW first if the service is not registered. Warnings are
 * shown through the dispatcher of the thread that made the request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Web;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	internal class ConversionReportSourceFileInterface
	{
		/// <summary>
		/// The three parts join with the version between them; version "19.0" gives the service
		/// "National Instruments/LabVIEW/LabVIEW/19.0/HelpServer".
		/// </summary>
		private const string ServicePrefix = "National Instruments/LabVIEW/LabVIEW/";
		private const string ServiceName = "/HelpServer";
		private const string LocalHostPrefix = "http://localhost:";
		private const string LabVIEWExec = "LabVIEW.exe";
		/// <summary>
		/// 40 polls 500 ms apart means the code waits about 20 seconds for a newly started
		/// HelpServer.
		/// </summary>
		private const int TimeOutCount = 40;
		private const int WaitTime = 500;

		private readonly uint _minRecognizedVersion;
		private readonly uint _maxRecognizedVersion;
		/// <summary>
		/// Started once in the constructor and awaited by every request, so the registry is scanned
		/// at most once for each instance.
		/// </summary>
		private readonly Task<VersionInformation> _initializeVersionTask;

		private IHttpServiceLocator ServiceLocator { get; }

		public ConversionReportSourceFileInterface(IHttpServiceLocator serviceLocator)
		{
			ServiceLocator = serviceLocator;
			_minRecognizedVersion = 9;
			// Upper bound of the registry scan, as the last two digits of next year; in 2024 this
			// is 25, so keys 9.0 through 25.0 are tried.
			_maxRecognizedVersion = (uint)(DateTime.Now.Year + 1) % 100;
			_initializeVersionTask = InitializeVersionAsync();
		}

		private async Task<VersionInformation> InitializeVersionAsync()
		{
			// A locator that is down at construction gives null for good, so every later request
			// ends in the Service Locator warning even if the locator starts afterwards.
			return await ServiceLocator.IsRunningAsync(CancellationToken.None) ?
				FindLatestVersion() :
				null;
		}

		public Task InitializeAsync()
		{
			return _initializeVersionTask;
		}

		/// <summary>
		/// Fire-and-forget; call this on the UI thread, because the dispatcher captured here is the
		/// one that later shows the warning boxes.
		/// </summary>
		public void ContactCurrentGenHelpServer(string requestArguments)
		{
			var taskItem = new TaskItem
			{
				RequestArguments = requestArguments,
				UiDispatcher = Dispatcher.CurrentDispatcher
			};
			ContactCurrentGenHelpServerAsync(taskItem, CancellationToken.None).IgnoreAwait("ContactCurrentGenHelpServer");
		}

		private async Task ContactCurrentGenHelpServerAsync(TaskItem taskItem, CancellationToken cancellationToken)
		{
			var versionInformation = await _initializeVersionTask;
			if (versionInformation != null && (versionInformation.VersionNumber == "9.0" ||
				versionInformation.VersionNumber == "10.0"))
			{
				// A 9.0 or 10.0 version number is set only when an executable was found, so
				// LatestVersion is not null here.
				StartFromCommandLine(taskItem, versionInformation);
			}
			else
			{
				await ContactHelpServerAsync(taskItem, versionInformation, cancellationToken);
			}
		}

		private void StartFromCommandLine(TaskItem taskItem, VersionInformation versionInformation)
		{
			// Each '&'-separated argument that contains "Path=" starts LabVIEW with the text after
			// it; "a=1&Path=C:\x.vi" starts it with "C:\x.vi".
			var requestArguments = taskItem.RequestArguments.Split('&');
			foreach (var argument in requestArguments)
			{
				var pathStart = argument.IndexOf(@"Path=", StringComparison.Ordinal);
				if (pathStart > -1)
				{
					versionInformation.LatestVersion.Arguments = argument.Substring(pathStart + @"Path=".Length);
					Process.Start(versionInformation.LatestVersion);
					// Cleared because the same ProcessStartInfo is reused by later requests and by
					// the HelpServer start-up path.
					versionInformation.LatestVersion.Arguments = string.Empty;
				}
			}
		}

		private async Task ContactHelpServerAsync(TaskItem taskItem, VersionInformation versionInformation, CancellationToken cancellationToken)
		{
			// A null versionInformation means the locator was down when the object was built or
			// the version search returned nothing, so it gets the same warning.
			if (!await ServiceLocator.IsRunningAsync(cancellationToken) || versionInformation == null)
			{
				taskItem.UiDispatcher.BeginInvoke(new Action(ConversionReportErrorResponder.ServiceLocatorDown)).Task.IgnoreAwait("ContactHelpServerAsync");
				return;
			}

			var service = ServicePrefix + versionInformation.VersionNumber + ServiceName;

			if (await ServiceLocator.IsRunningAsync(cancellationToken) &&
				!await ServiceLocator.HasServiceAsync(service, cancellationToken))
			{
				//service is not running
				if (versionInformation.LatestVersion != null)
				{
					//try to run the service through the conversion report
					Process.Start(versionInformation.LatestVersion);

					// The loop stops when the service appears or after TimeOutCount attempts; in
					// both cases the code goes on to ask for the port.
					var attemptedNumber = 0;

					//wait for the service to start
					while (attemptedNumber < TimeOutCount && !await ServiceLocator.HasServiceAsync(service, cancellationToken))
					{
						attemptedNumber++;
						await Task.Delay(WaitTime);
					}
				}
				else
				{
					// After this warning the code still goes on to the port lookup and request
					// below.
					taskItem.UiDispatcher.BeginInvoke(new Action(ConversionReportErrorResponder.ClassicLabVIEWNotFound)).Task.IgnoreAwait("ContactHelpServerAsync");
				}
			}

			var port = await ServiceLocator.GetServicePortAsync(service, cancellationToken);
			var uri = new Uri(LocalHostPrefix + port + @"/" + taskItem.RequestArguments);

			try
			{
				// Only sending the request matters, so the response is disposed at once; a
				// WebException is swallowed and the user sees nothing.
				using (await WebRequest.Create(uri).GetResponseAsync())
				{
				}
			}
			catch (WebException)
			{
			}
		}

		/// <summary>
		/// Both registry views are scanned, and a 32-bit install is preferred: the 64-bit list is
		/// used only when the 32-bit list is empty. Sort compares whole executable paths as
		/// strings, so the last entry is the path that sorts last, and that entry is taken as the
		/// latest.
		/// </summary>
		private VersionInformation FindLatestVersion()
		{
			// Do search in Wow64 node and native node.
			// Use 32 bit registry.
			var versions = ScanRegistry(RegistryView.Registry32);

			// Use 64 bit registry.
			var versions64 = ScanRegistry(RegistryView.Registry64);

			versions.Sort();
			versions64.Sort();
			var latestVersion = versions.LastOrDefault() ?? versions64.LastOrDefault();

			// No install found leaves LatestVersion and VersionNumber null.
			var latestVersionInfo = string.IsNullOrEmpty(latestVersion) ? null : new ProcessStartInfo(latestVersion);
			string versionNumber = null;
			if (latestVersionInfo != null)
			{
				var latestVersionString = latestVersionInfo.FileName;
				// Assumes the install path contains a "20yy" folder followed by a backslash; e.g.
				// "...\LabVIEW 2019\LabVIEW.exe" gives "19.0" and "...\LabVIEW 2009\LabVIEW.exe" gives "9.0".
				// A path without that pattern leaves the version number unset.
				var parsedVersionBegin = latestVersionString.IndexOf("20", StringComparison.Ordinal);
				// If "20" is missing, begin and end are both -1, so the length check below fails.
				var parsedVersionEnd = parsedVersionBegin < 0 ? -1 :
					latestVersionString.IndexOf(@"\", parsedVersionBegin, StringComparison.Ordinal);
				int parsedVersion;
				if (parsedVersionEnd - parsedVersionBegin >= 4 &&
					int.TryParse(latestVersionString.Substring(parsedVersionBegin + 2, 2), NumberStyles.None, CultureInfo.InvariantCulture, out parsedVersion))
				{
					versionNumber = parsedVersion.ToString(CultureInfo.InvariantCulture) + ".0";
				}
			}

			var versionInformation = new VersionInformation
			{
				LatestVersion = latestVersionInfo,
				VersionNumber = versionNumber
			};

			return versionInformation;
		}

		/// <summary>
		/// Tries keys SOFTWARE\National Instruments\LabVIEW\N.0 for N from the minimum to the
		/// maximum. It keeps Path plus "LabVIEW.exe" when that file exists. Path is joined without
		/// a separator, so it must end in a backslash. Access errors skip that version only.
		/// </summary>
		private List<string> ScanRegistry(RegistryView view)
		{
			// Access LabVIEW key directly here is to avoid launch LV and create registry entry.
			// If we have a compatibility interop interface, we can use that for checking LV version.
			var versions = new List<string>();
			using (var regMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
			{
				for (var i = _minRecognizedVersion; i <= _maxRecognizedVersion; ++i)
				{
					try
					{
						using (var lvKey =
							regMachine.OpenSubKey(string.Format(CultureInfo.InvariantCulture,
								@"SOFTWARE\National Instruments\LabVIEW\{0}.0", i)))
						{
							if (lvKey == null)
							{
								continue;
							}

							var pathValue = lvKey.GetValue("Path");
							if (pathValue == null)
							{
								continue;
							}

							// A Path value that is not a string becomes null and is skipped.
							var path = pathValue as string;
							if (!string.IsNullOrEmpty(path) && LongPathFile.Exists(path + LabVIEWExec))
							{
								versions.Add(path + LabVIEWExec);
							}
						}
					}
					catch (SecurityException)
					{
					}
					catch (IOException)
					{
					}
					catch (UnauthorizedAccessException)
					{
					}
				}
			}
			return versions;
		}

		/// <summary>
		/// VersionNumber has the form "19.0", or is null if the path could not be parsed;
		/// LatestVersion is one shared start info that the start paths change for each launch.
		/// </summary>
		private class VersionInformation
		{
			public string VersionNumber { get; set; }

			public ProcessStartInfo LatestVersion { get; set; }
		}

		/// <summary>
		/// Captured for each request, so warnings are shown on the thread that asked.
		/// </summary>
		private class TaskItem
		{
			public string RequestArguments { get; set; }

			public Dispatcher UiDispatcher { get; set; }
		}

		private static class ConversionReportErrorResponder
		{
			public static void ServiceLocatorDown()
			{
				const string warningMessage = "This project has a conversion report associated with it, but the NI Service Locator is not running. LabVIEW will not be able to open classic files from the conversion report.";
				const string warningTitle = "NI Service Locator not detected";
				NIMessageBox.Show(warningMessage, warningTitle, NIMessageBoxButton.OK, MessageBoxImage.Exclamation);
			}

			public static void ClassicLabVIEWNotFound()
			{
				const string warningMessage = "This project has a conversion report associated with it, but no installations of Classic LabVIEW could be found in expected locations. LabVIEW will not be able to open classic files from the conversion report.";
				const string warningTitle = "Classic LabVIEW not detected";
				NIMessageBox.Show(warningMessage, warningTitle, NIMessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
		}
	}
}
