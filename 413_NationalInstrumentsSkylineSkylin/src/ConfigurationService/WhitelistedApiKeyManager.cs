/*
 * Reads or creates the whitelisted API key for one configuration section. GetWhitelistedApiKey
 * loads the section through the configuration loader and returns its WhitelistedApiKey value,
 * throwing when the load reports an error. GenerateWhitelistedApiKey runs the AuthConfig
 * executable from the shared program files Security folder. It passes the security keys config,
 * this client's config file and the section name as the service name, logs the tool's output, and
 * throws if the tool cannot run or exits nonzero. The two methods share only the file and section
 * given to the constructor.
 */
using System;
using System.Diagnostics;
using System.IO;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal class WhitelistedApiKeyManager
    {
        private const string AuthConfigExecutable = "NationalInstruments.AuthConfig.exe";
        private const string SecurityKeysConfigFile = "Security.Keys.json";
        private const string SecurityServiceDirectory = "Security";
        private readonly IConfigurationLoader _loader;
        private readonly string _file;
        private readonly string _section;
        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;

        public WhitelistedApiKeyManager(IConfigurationLoader loader, string file, string section, ITraceLogger logger)
        {
            _loader = loader ?? throw new ArgumentNullException("loader");
            _file = file ?? throw new ArgumentNullException("file");
            _section = section ?? throw new ArgumentNullException("section");
            _logger = logger ?? throw new ArgumentNullException("logger");
            _tracePoint = _logger.MakeTracePoint("WhitelistedApiKeys");
        }

        public string GetWhitelistedApiKey()
        {
            const string whitelistedKey = "WhitelistedApiKey";
            var response = _loader.LoadConfiguration(_file, _section);
            if (response.HasError)
            {
                throw new SkylineException(response.Error);
            }

            string whitelistedApiKey;
            // When the value is missing, TryGetValue leaves whitelistedApiKey null, so the caller
            // receives null rather than an exception.
            if (response.Result.Values.TryGetValue(whitelistedKey, out whitelistedApiKey))
            {
                _logger.Log(_tracePoint, "Found existing whitelisted API key in '{0}' section", _section);
            }
            else
            {
                _logger.Log(_tracePoint, "No whitelisted API key found in '{0}' section", _section);
            }

            return whitelistedApiKey;
        }

        public void GenerateWhitelistedApiKey()
        {
            // The using block disposes the Process only after ExitCode has been read below.
            using (var authKeyProcess = new Process())
            {
                authKeyProcess.StartInfo = CreateWhitelistedApiKeyProcess();

                // Handlers are attached before Start so no early lines are lost. Blank lines are
                // dropped, and stderr lines are only logged as errors; they do not make the method
                // fail.
                authKeyProcess.OutputDataReceived += (_, e) =>
                {
                    if (!string.IsNullOrWhiteSpace(e.Data))
                    {
                        _logger.Log(_tracePoint, "Output from {0}: {1}", AuthConfigExecutable, e.Data);
                    }
                };
                authKeyProcess.ErrorDataReceived += (_, e) =>
                {
                    if (!string.IsNullOrWhiteSpace(e.Data))
                    {
                        _logger.Error("Error output from {0}: {1}", AuthConfigExecutable, e.Data);
                    }
                };

                try
                {
                    _logger.Log(_tracePoint, "Running \"{0}\" {1}", authKeyProcess.StartInfo.FileName, authKeyProcess.StartInfo.Arguments);
                    authKeyProcess.Start();
                    // Asynchronous reads of both redirected pipes must begin after Start; they
                    // keep the child from blocking on a full output buffer.
                    authKeyProcess.BeginOutputReadLine();
                    authKeyProcess.BeginErrorReadLine();
                    // Closing the redirected stdin gives the child end of input, so it cannot hang
                    // waiting for a prompt answer.
                    authKeyProcess.StandardInput.Close();
                    // WaitForExit with no timeout blocks until the process exits and its
                    // asynchronously read output has been delivered to the handlers.
                    authKeyProcess.WaitForExit();
                }
                catch (Exception ex)
                {
                    // This wraps any failure to start or wait on the tool and keeps the original
                    // message and the inner exception.
                    throw new SkylineException($"Error running {AuthConfigExecutable}: " + ex.Message, ex);
                }
                finally
                {
                    // Any exception from Kill is swallowed, including the usual case where the
                    // process has already exited.
                    try
                    {
                        // in the case that process did not stop after getting the output of execution, kill it manually
                        authKeyProcess.Kill();
                    }
                    catch
                    {
                        // ignore
                    }
                }

                // This check is reached only after WaitForExit returns, so ExitCode is available;
                // a failed Start has already thrown.
                if (authKeyProcess.ExitCode != 0)
                {
                    throw new SkylineException($"{AuthConfigExecutable} exited with error {authKeyProcess.ExitCode}");
                }
            }
        }

        private ProcessStartInfo CreateWhitelistedApiKeyProcess()
        {
            var programFilesSkylineExe = Path.Combine(SkylinePathConstants.SharedProgramFilesDirectory,"Skyline", SecurityServiceDirectory, AuthConfigExecutable);
            var newUserServiceConfigPath = Path.Combine(SkylinePathConstants.ConfigurationDirectory, SecurityKeysConfigFile);
            var configPath = Path.Combine(SkylinePathConstants.ConfigurationDirectory, _file);
            // Only the section has its quotes escaped: a section a"b becomes
            // --service-name="a\"b". The two paths are quoted but not escaped.
            var arguments = $"--user-service-config=\"{newUserServiceConfigPath}\" --client-config=\"{configPath}\" --service-name=\"{_section.Replace("\"", "\\\"")}\"";

            // UseShellExecute must be false for the three stream redirections to be allowed.
            return new ProcessStartInfo(programFilesSkylineExe, arguments)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
        }
    }
}
