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
