using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

/// <summary>
/// An <see cref="IDataItemNameScope"/> for the Classic conversion process.
/// </summary>
public class ClassicConverterDataItemNameScope : IDataItemNameScope
{
    private readonly IMessageLog _errorLog;
    private readonly bool _updateAccessorNames;
    /// <summary>
    /// Keyed by name source, so each source is named once and later calls return the cached name;
    /// the values are the set that dedup checks against.
    /// </summary>
    private readonly Dictionary<INameSource, string> _dataItemNames = new Dictionary<INameSource, string>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ClassicConverterDataItemNameScope"/> class.
    /// </summary>
    /// <param name="errorLog">The error log.</param>
    /// <param name="updateAccessorNames">If this is update accessor constructs.</param>
    public ClassicConverterDataItemNameScope(IMessageLog errorLog, bool updateAccessorNames)
    {
        _errorLog = errorLog;
        _updateAccessorNames = updateAccessorNames;
    }

    /// <inheritDoc />
    public string ProcessDataItemName(INameSource uniqueName, bool sanitize)
    {
        // A repeat call for the same source returns the first result even if sanitize differs, and
        // logs nothing again.
        if (!_dataItemNames.TryGetValue(uniqueName, out string dataItemName))
        {
            string originalName = uniqueName.Name;
            dataItemName = originalName;
            if (sanitize)
            {
                dataItemName = SanitizeAccessorNameCore(dataItemName);
            }

            // Runs after sanitizing, so uniqueness is checked on the final form of the name.
            dataItemName = DeduplicateAccessorNameCore(dataItemName);

            // Ordinal, so a change of case alone still counts as a rename and is logged.
            if (!dataItemName.Equals(originalName, StringComparison.Ordinal))
            {
                // Give detailed error message when control names is empty.
                _errorLog?.LogMessage(string.IsNullOrWhiteSpace(originalName) ? ConversionMessageFactory.ControlsMustBeNamed() : ConversionMessageFactory.ControlNameChanged(originalName, dataItemName));
            }

            // The name joins the used set only after dedup, so the next name is checked against
            // it.
            _dataItemNames.Add(uniqueName, dataItemName);
        }

        return dataItemName;
    }

    /// <summary>
    /// Adds a desired name to entry in list of data item names with a matching uniqueName
    /// </summary>
    /// <param name="uniqueName">The name source to register.</param>
    /// <param name="desiredName">The name requested for the name source.</param>
    public void AddDesiredNameForNameSource(INameSource uniqueName, string desiredName)
    {
        // This dedup check is case-insensitive, but the change test below is case-sensitive.
        string deduplicatedName = DeduplicateAccessorNameCore(desiredName);
        if (!deduplicatedName.Equals(desiredName) && _errorLog != null)
        {
            _errorLog.LogMessage(ConversionMessageFactory.ControlNameChanged(desiredName, deduplicatedName));
        }

        // Dictionary.Add throws if this source was already named by either method.
        _dataItemNames.Add(uniqueName, deduplicatedName);
    }

    /// <summary>
    /// Deduplicate the name of the data item so that they are unique. The deduplicated name will be same as the original suffixed by a number.
    /// E.g. If original name is "My Size", the deduplicated name will be "My Size 2". If "MY SIZE 2" is also present, the deduplicated 
    /// name for "My Size" will be "My Size 3"
    /// </summary>
    /// <param name="name">The name to deduplicate.</param>
    /// <returns>A name not yet used in this scope.</returns>
    private string DeduplicateAccessorNameCore(string name)
    {
        int renamePostfix = 2;
        var uniqueName = name;

        // The comparison is culture case-insensitive, so "A" and "a" collide. Each retry rebuilds
        // from the base name, giving "x 2", "x 3" and so on. Cost grows with the retries times the
        // names in scope.
        while (_dataItemNames.Values.Any(dataItemName => dataItemName.Equals(uniqueName, StringComparison.CurrentCultureIgnoreCase)))
        {
            uniqueName = name + ' ' + renamePostfix.ToString(System.Globalization.CultureInfo.CurrentCulture);
            renamePostfix++;
        }

        return uniqueName;
    }

    /// <summary>
    /// Sanitize accessor names
    /// <para>Converts classic data item names to be used as next gen accessor names.</para>
    /// If the UpdateAccessorNames preference is enabled, special handling is performed in the converter.
    /// For example, manipulator postfixes are removed, and capital letters are lowercased when appropriate.
    /// Line breaks are always replaced with spaces.
    /// Also, if control/constant has no name or empty name, give them a default name.
    /// </summary>
    /// <param name="name">The name to sanitize.</param>
    /// <returns>The sanitized name.</returns>
    private string SanitizeAccessorNameCore(string name)
    {
        // Blank names get a fixed default and then go through dedup like any other name.
        name = string.IsNullOrWhiteSpace(name) ? ClassicNodeResources.Unknown : name;
        name = ClassicConversionHelpers.ReplaceLineBreaks(name, " ");
        return (_updateAccessorNames) ? UpdateAccessorNames(name) : name;
    }

    /// <summary>
    /// Updates the access names.
    /// </summary>
    /// <param name="original">The original.</param>
    /// <returns>The updated name.</returns>
    public static string UpdateAccessorNames(string original)
    {
        // (Action)/(Indicator)/(*Data Type*) should be removed for Accessors, but CG Refernce and others have 
        // different Language Specific Representations(that can include an array of parenthesis)
        // So we are calculating where the last open paren is in the string to determine if it is a Uni generated postfix
        if (original.EndsWith(")", StringComparison.OrdinalIgnoreCase))
        {
            // Scans from the end, pairing parentheses. charCount becomes the index of the '(' that
            // balances the trailing ')'. For "Size (I32)" it is 5, and the name trims to "Size".
            int openParenCount = 0;
            int charCount = -1;

            for (int i = (original.Length - 1); i >= 0; i--)
            {
                var c = original[i];
                if (c == ')')
                {
                    openParenCount++;
                    continue;
                }

                if (c == '(')
                {
                    openParenCount--;
                }

                if (openParenCount == 0)
                {
                    charCount = i;
                    break;
                }
            }

            // A result of 0 means the group opens the name; it is kept so the name never becomes
            // empty. The result stays -1 when no balancing '(' is found, and the name is left
            // unchanged.
            if (charCount > 0)
            {
                original = (original.Substring(0, charCount)).TrimEnd();
            }
        }

        original = ApplyFormatForAccessorName(original);
        return original;
    }

    /// <summary>
    /// If original name is not all lower case, lower-cases the first uppercase letter of each word
    /// that is directly followed by a lowercase letter.
    /// Example: "Data Type Name"  # "data type name"
    /// Example: "IsBusy"          # "isBusy"
    /// Example: "DIAdem Library"  # "DIadem library"
    /// Example: "EXit"            # "Exit"
    /// </summary>
    /// <param name="originalName">original name</param>
    /// <returns>
    /// The modified name.
    /// </returns>
    public static string ApplyFormatForAccessorName(string originalName)
    {
        // An all-lowercase or single-character name is returned as is.
        if ((originalName != originalName.ToLower(CultureInfo.CurrentCulture)) && (originalName.Length > 1))
        {
            char[] nameArray = originalName.ToCharArray();
            bool startCondition = false;
            for (int i = 0; i <= (originalName.Length - 2); i++)
            {
                // Only the first Upper-then-lower pair of each word is lowered. A non-letter ends
                // the word and allows the next one, so "IsBusy" becomes "isBusy" because "B" is in
                // the same word.
                if (char.IsUpper(originalName[i]) && char.IsLower(originalName[i + 1]) && !startCondition)
                {
                    nameArray[i] = char.ToLower(originalName[i], CultureInfo.CurrentCulture);
                    startCondition = true;
                }

                if (!char.IsLetter(originalName[i]) & startCondition)
                {
                    startCondition = false;
                }
            }

            originalName = new string(nameArray);
        }

        return originalName;
    }
}
