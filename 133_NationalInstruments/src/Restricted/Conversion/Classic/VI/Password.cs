using NationalInstruments.Conversion.Classic;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// Interface for prompting the user for a password. Intended for injection via MEF.
    /// An example implementation of this interface prompts the user through a dialog box.
    /// </summary>
    internal interface IPasswordPrompt
    {
        /// <summary>
        /// Prompts the user for a password and reports whether a correct password was entered
        /// or the user wants to skip this file.
        /// The validate password function can be called to check a possible password.
        /// </summary>
        /// <param name="fileName">The file name of the file to be converted.</param>
        /// <param name="validatePassword">
        /// A function to validate a possible password. Should return true if the given password is the correct
        /// password for the file and false otherwise.
        /// The validatePassword function does not do any diagnostics, while PromptForPassword is allowed to do so.
        /// </param>
        PasswordPromptResult PromptForPassword(string fileName, Func<string, bool> validatePassword);
    }

    /// <summary>
    /// Interface for getting the set of passwords that describe what VIs have passwords. Intended for injection via MEF.
    /// </summary>
    internal interface IPasswordStore
    {
        /// <summary>
        /// A boolean indicating whether the Password Store should care about the casing of a given path.
        /// </summary>
        bool CaseSensitive { get; }

        /// <summary>
        /// Returns a sequence of strings that all are potential matches for the given path.
        /// </summary>
        /// <param name="path">The path to find the passwords for</param>
        IEnumerable<string> GetPasswordsForPath(LVPath path);

        /// <summary>
        /// Adds a password to be found later on. Can be called more than once.
        /// </summary>
        /// <param name="fileNamePattern">The file name pattern to match against</param>
        /// <param name="password">The password corresponding to that file name</param>
        void AddPassword(string fileNamePattern, string password);
    }

    /// <summary>
    /// Describes possible outcomes of prompting the user for a password.
    /// </summary>
    internal enum PasswordPromptResult
    {
        /// <summary>
        /// The user has entered a correct password and it can now be used for conversion
        /// on demand.
        /// </summary>
        CorrectPasswordEntered,

        /// <summary>
        /// The user wants to skip the file by not entering a password.
        /// </summary>
        UserSkipped
    }
}

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    using System.IO;
    using System.Text;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Types;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;

    /// <summary>
    /// The stored password of a VI: the raw bytes of its password resource, as read.
    /// </summary>
    internal class PasswordResourceData
    {
        public PasswordResourceData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    /// <summary>
    /// What a password check of a VI is made from beside the stored password: its connector pane type and version.
    /// </summary>
    internal class PasswordIngredients
    {
        public PasswordIngredients(FunctionType connectorPaneType, LabVIEWVersion version)
        {
            ConnectorPaneType = connectorPaneType;
            Version = version;
        }

        public FunctionType ConnectorPaneType { get; }

        public LabVIEWVersion Version { get; }
    }

    /// <summary>
    /// The VI password. The tree holds no algorithm for it and none is written: a VI that stores a password refuses
    /// every password, so it stays closed and is reported as password-protected; a VI that stores none is open.
    /// </summary>
    internal static class Password
    {
        /// <summary>
        /// Reads the VI's password resource (instance 0); null when the VI stores none.
        /// </summary>
        public static PasswordResourceData ParsePassword(ResourceStore store, IMessageLog errorLog)
        {
            ResourceInstance instance;
            return store.TryToGetInstance(ResourceTypeFourLetterId.Password, 0, out instance)
                ? new PasswordResourceData(instance.Data)
                : null;
        }

        /// <summary>
        /// Keeps what the check is made from beside the stored password.
        /// </summary>
        public static PasswordIngredients ExtractPasswordIngredients(
            ResourceStore store, FunctionType connectorPaneType, LabVIEWVersion version, Encoding stringEncoding, IMessageLog errorLog)
        {
            return new PasswordIngredients(connectorPaneType, version);
        }

        /// <summary>
        /// True only for a VI that stores no password: a stored password refuses every password hash.
        /// </summary>
        public static bool CheckPassword(
            PasswordResourceData storedPassword, PasswordIngredients ingredients, byte[] passwordHash, LabVIEWVersion version)
        {
            return storedPassword == null;
        }
    }
}
