using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Resources;
using NationalInstruments.Restricted;

namespace NationalInstruments.Core
{
  /// <summary>
  /// This static class contains helper methods to support localization efforts.
  /// </summary>
  public static class LocalizationHelpers
  {
    [NotLocalized]
    public static readonly string ResourcesExtension = ".resources".NotLocalized();

    [NotLocalized]
    public static readonly string ResourcesNamespaceFragment = ".Resources.".NotLocalized();

    /// <summary>
    /// The default string table that resources will be looked up if not defined or explicitly requested.
    /// </summary>
    [NotLocalized]
    public static readonly string DefaultLocalizedStringsResource = "LocalizedStrings".NotLocalized();

    /// <summary>
    /// The default resource key name to localize the name or display name of a type.
    /// </summary>
    [NotLocalized]
    public static readonly string DefaultLocalizedNameResourceKey = "DisplayName".NotLocalized();

    /// <summary>
    /// The default resource key name to localize the name or display name menu of a type.
    /// </summary>
    [NotLocalized]
    public static readonly string DefaultLocalizedMenuNameResourceKey = "MenuDisplayName".NotLocalized();

    [NotLocalized]
    public const string NeutralResourcesLanguageName = "en-US";

    /// <summary>
    /// This holds the names of the string tables that were resolved and stores them by
    /// assembly full name for future lookups.
    /// </summary>
    private static readonly Dictionary<string, string> _localizedStringsResourceNames = new Dictionary<string, string>();

    /// <summary>
    /// Cultures are cached per assembly for the life of the process.
    /// </summary>
    private static readonly ConcurrentDictionary<Assembly, IEnumerable<CultureInfo>> _availableCultures =
      new ConcurrentDictionary<Assembly, IEnumerable<CultureInfo>>();

    /// <summary>
    /// Contains a dictionary of known cultures.
    /// </summary>
    private static readonly Lazy<Dictionary<string, CultureInfo>> _allCultures =
      new Lazy<Dictionary<string, CultureInfo>>(BuildCultureDictionary);

    private static Dictionary<string, CultureInfo> BuildCultureDictionary()
    {
      // Case-insensitive names let "EN-us" and folder names in any case match. Add would throw if
      // the system reported two cultures with the same name.
      var cultures = new Dictionary<string, CultureInfo>(StringComparer.OrdinalIgnoreCase);
      foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
      {
        cultures.Add(culture.Name, culture);
      }
      return cultures;
    }

    public static CultureInfo GetCultureInfo(string cultureName)
    {
      CultureInfo culture;
      // An unknown name returns null instead of throwing. A null name throws, because the
      // dictionary does not accept null keys.
      _allCultures.Value.TryGetValue(cultureName, out culture);
      return culture;
    }

    /// <summary>
    /// Returns the machine's default UI Culture as a wrapper around the
    /// <see cref="NativeMethods.GetUserDefaultUILanguage">GetUserDefaultUILanguage</see>.
    /// </summary>
    public static CultureInfo DefaultUICulture
    {
      get
      {
        ushort languageId = NativeMethods.GetUserDefaultUILanguage();
        try
        {
          // The language identifier comes from the OS, so a value .NET does not know throws and
          // falls back below.
          return new CultureInfo(languageId);
        }
        catch (CultureNotFoundException)
        {
          // This culture isn't known so return the Installed version as that would be most likely
          // to be used if there is a status where the culture is not valid
          return CultureInfo.InstalledUICulture;
        }
      }
    }

    /// <summary>
    /// Returns the cultures with resoures that are available for this retriever.
    /// </summary>
    /// <param name="retrieveCultures">A delegate to retrieve the available cultures.</param>
    /// <param name="delegateData">The data to be passed in to retrieve available cultures.</param>
    public static IEnumerable<CultureInfo> GetAvailableCultures(
      RetrieveAvailableCultures retrieveCultures, object delegateData)
    {
      IEnumerable<CultureInfo> availableCultures = null;
      // With no delegate this returns null, not an empty sequence.
      if (retrieveCultures != null)
      {
        availableCultures = retrieveCultures(delegateData);
      }
      return availableCultures;
    }

    /// <summary>
    /// Consumers can use this to remove the "TODO localize" warning about static string literals.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string NotLocalized(this string literal)
    {
      return literal;
    }

    /// <summary>
    /// Formats a string literal that is not localized (see <see cref="NotLocalized"/>) with the current culture.
    /// </summary>
    /// <param name="format">The format.</param>
    /// <param name="args">The values.</param>
    /// <returns>The formatted string.</returns>
    public static string FormatCurrentCultureNotLocalized(this string format, params object[] args)
    {
      return string.Format(CultureInfo.CurrentCulture, format, args);
    }

    /// <summary>
    /// This should be used to decorate string literals that need to be localized, but
    /// simply have not been done so yet.
    /// </summary>
    public static string TodoLocalize(this string literal)
    {
      return literal;
    }

    /// <summary>
    /// Gets the available cultures from files in the current executing assembly.
    /// </summary>
    public static IEnumerable<CultureInfo> GetAvailableCultures()
    {
      return GetAvailableCultures(
        d =>
        {
          return RetrieveAvailableCulturesViaType(d as Type);
        },
        typeof(LocalizedStrings));
    }

    /// <summary>
    /// Gets the available cultures from files associated with the specified resource or any
    /// classes in the assembly associated with the resource.
    /// </summary>
    /// <param name="resourceType">Any resource type in an assembly.</param>
    public static IEnumerable<CultureInfo> GetAvailableCultures(Type resourceType)
    {
      return GetAvailableCultures(
        d =>
        {
          return RetrieveAvailableCulturesViaType(d as Type);
        },
        resourceType);
    }

    /// <summary>
    /// Gets the available cultures from files associated with the specified assembly.
    /// </summary>
    public static IEnumerable<CultureInfo> GetAvailableCultures(Assembly assembly)
    {
      return GetAvailableCultures(
        d =>
        {
          return RetrieveAvailableCulturesViaAssembly(d as Assembly);
        },
        assembly);
    }

    /// <summary>
    /// Gets the English names of the specified cultures.
    /// </summary>
    public static IEnumerable<string> GetCultureEnglishDisplayNames(this IEnumerable<CultureInfo> cultures)
    {
      return cultures.Select(culture => culture.EnglishName);
    }

    /// <summary>
    /// Gets the native names of the specified cultures.
    /// </summary>
    public static IEnumerable<string> GetCultureNativeNames(this IEnumerable<CultureInfo> cultures)
    {
      return cultures.Select(culture => culture.NativeName);
    }

    /// <summary>
    /// Determines if the culture is a neutral language.
    /// </summary>
    /// <param name="culture">The <see cref="CultureInfo"/> on which to do the check.</param>
    public static bool IsNeutralLanguage(this CultureInfo culture)
    {
      culture = culture ?? CultureInfo.CurrentUICulture;
      bool isNeutralCulture = IsInvariantOrFallbackLanguage(culture);
      if (!isNeutralCulture)
      {
        // A culture counts as neutral-language when it is the invariant culture, exactly "en-US",
        // or when en-US is its closest match in a one-item list. For example, "en" fails the
        // ancestor pass but passes when its own neutral culture is checked against "en-US"; the
        // answer is "no", since "en" is not "en-US".
        int indexOfClosestMatchingCulture = new[] { new CultureInfo(NeutralResourcesLanguageName) }
          .FindClosestMatchingCulture(culture);
        isNeutralCulture = (indexOfClosestMatchingCulture == 0);
      }
      return isNeutralCulture;
    }

    /// <summary>
    /// Checks whether the passed culture is considered by us to be the fallback language.
    /// </summary>
    /// <param name="culture"> The culture to examine.</param>
    private static bool IsInvariantOrFallbackLanguage(CultureInfo culture)
    {
      return IsInvariantCulture(culture) || culture.Name.Equals(NeutralResourcesLanguageName.NotLocalized(), StringComparison.Ordinal);
    }

    /// <summary>
    /// Searches the parent chain to determine the top-most neutral culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    public static CultureInfo FindNeutralCulture(this CultureInfo culture)
    {
      CultureInfo neutralCulture = culture ?? CultureInfo.CurrentUICulture;
      // This stops at the first neutral culture on the parent chain, for example "zh-Hans" for
      // "zh-CN". Specific cultures parent to a neutral one before reaching invariant.
      while (!neutralCulture.IsNeutralCulture)
      {
        // The invariant culture is not neutral and is its own parent, so without this check it
        // would loop forever.
        if (IsInvariantCulture(neutralCulture))
        {
          return null;
        }
        neutralCulture = neutralCulture.Parent;
      }
      return neutralCulture;
    }

    /// <summary>
    /// Converts a CultureInfo's Name to a string that may be used as a valid XML Key value.
    /// </summary>
    /// <param name="culture">The culture whose name needs to be converted</param>
    /// <returns>XML safe string</returns>
    public static string XmlKeyName(this CultureInfo culture)
    {
      return culture.Name.Replace('-', '_');
    }

    /// <summary>
    /// Converts a xml key name back to a CultureInfo.
    /// </summary>
    /// <param name="xmlKeyName">Culture name that has been converted </param>
    /// <returns>Converted CultureInfo</returns>
    public static CultureInfo CultureInfoFromXmlKeyName(string xmlKeyName)
    {
      CultureInfo culture = null;
      try
      {
        // GetCultureInfo returns a cached, read-only instance. An unknown name gives null instead
        // of throwing.
        culture = CultureInfo.GetCultureInfo(xmlKeyName.Replace('_', '-'));
      }
      catch (CultureNotFoundException)
      {
      }
      return culture;
    }

    /// <summary>
    /// Gets the culture specific list separator with a trailing space if it isn't already a list separator with a trailing space
    /// (for example if the culture-specific list separator was ";" or ";\n", we'll return ";", ";\n " respectively).
    /// </summary>
    /// <param name="culture">Culture info to pull the separator from; if null, then CurrentCulture is used.</param>
    public static string GetListSeparatorWithSpace(this CultureInfo culture)
    {
      culture = culture ?? CultureInfo.CurrentCulture;
      string listSeparator = culture.TextInfo.ListSeparator;
      // A separator that already ends in whitespace is kept as it is. An empty separator becomes a
      // single space.
      if (listSeparator.Length == 0 || !char.IsWhiteSpace(listSeparator[listSeparator.Length - 1]))
      {
        listSeparator = listSeparator + " ";
      }
      return listSeparator;
    }

    /// <summary>
    /// Returns true if culture is either potentialAncestor, or has potentialAncestor as an
    /// ancestor in its culture hierarchy.
    /// </summary>
    /// <remarks>
    /// Parent cultures does not include the "invariant culture" (root culture) so this will
    /// never return true for potentialAncestor of ""
    /// </remarks>
    /// <param name="culture">The culture to check.</param>
    /// <param name="potentialAncestor">The culture name, e.g. "en" or "es-MX".</param>
    public static bool MatchesCulture(this CultureInfo culture, string potentialAncestor)
    {
      bool found = false;
      if (!string.IsNullOrEmpty(potentialAncestor))
      {
        culture = culture ?? CultureInfo.CurrentUICulture;
        // The invariant culture is never compared, so an empty ancestor name could never match
        // anyway. That is why it is rejected at the start.
        while (!found && !IsInvariantCulture(culture))
        {
          found = culture.Name == potentialAncestor;
          culture = culture.Parent;
        }
      }
      return found;
    }

    /// <summary>
    /// Finds the index of the closest matching culture in the list (or index of match if found).
    /// If a direct match isn't found, this will return the closest matching culture.
    /// So if culture "en-GB" is searched for but there is only an "en" in the chain this will
    /// return the index of "en".
    /// If there is no direct match or ancestoral match, the neutral culture of the culture to find is searched for.
    /// </summary>
    /// <param name="culturesToSearch">Cultures to search from.</param>
    /// <param name="cultureToFind">Culture to find. If null the System.Globalization.CultureInfo
    /// of the current thread is used in its place.</param>
    /// <returns>The index of the closest matching culture from the list, or -1 if no closest
    /// culture could be found.</returns>
    public static int FindClosestMatchingCulture(this IEnumerable<CultureInfo> culturesToSearch, CultureInfo cultureToFind)
    {
      // A null culture falls back to CurrentCulture, not CurrentUICulture as most other helpers
      // here use.
      if ((cultureToFind == null))
      {
        cultureToFind = System.Threading.Thread.CurrentThread.CurrentCulture;
      }

      // Detecting an exact match or an ancestoral match
      int match = FindMatchingCultureOrParentCulture(culturesToSearch, cultureToFind);

      // Performing second sweep looking for neutral culture match
      if (match == -1)
      {
        match = FindNeutralCultureMatch(culturesToSearch, cultureToFind);
      }

      // Returning -1 to indicate no perfect match, and all hope is lost.
      return match;
    }

    private static int FindMatchingCultureOrParentCulture(IEnumerable<CultureInfo> culturesToSearch, CultureInfo cultureToFind)
    {
      int match = -1;
      CultureInfo cultureToCheck = cultureToFind;

      // This walks up from the culture through its parents until one is found in the list or the
      // invariant culture is reached. For "en-GB" it checks "en-GB" and then "en".
      while (match == -1)
      {
        // The invariant culture is its own Parent, so without this break a miss would loop
        // forever.
        if (IsInvariantCulture(cultureToCheck))
        {
          break;
        }
        // Each IndexOf enumerates the whole sequence again, so a lazy sequence is evaluated once
        // per ancestor tried.
        match = culturesToSearch.IndexOf(c => c.Name == cultureToCheck.Name);
        cultureToCheck = cultureToCheck.Parent;
      }
      
      return match;
    }

    private static int FindNeutralCultureMatch(IEnumerable<CultureInfo> culturesToSearch, CultureInfo cultureToFind)
    {
      // Determining the neutral culture of the cultureToFind
      CultureInfo neutralCulture = cultureToFind.FindNeutralCulture();
      // Only the invariant culture has no neutral ancestor. It never matches, which is why -1 is
      // returned.
      if(neutralCulture == null)
      {
        return -1;
      }

      // Searching if any of the culturesToSearch matches the neutralCulture
      return culturesToSearch.IndexOf(c => neutralCulture.Name == c.Name);
    }


    private static bool IsInvariantCulture(CultureInfo cultureToCheck)
    {
      return cultureToCheck == CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Finds the closest matching culture in the list.
    /// If a direct match isn't found, this will return the closest matching culture.
    /// So if culture "en-GB" is searched for but there is only an "en" in the chain this will
    /// return "en".
    /// </summary>
    /// <param name="culturesToSearch">Cultures to search from.</param>
    /// <param name="cultureToFind">Culture to find. If null the System.Globalization.CultureInfo
    /// of the current thread is used in its place.</param>
    /// <returns>A closest matching culture from the list, or null if no closest
    /// culture could be found.</returns>
    public static CultureInfo FindClosestMatchingCultureInfo(this IEnumerable<CultureInfo> culturesToSearch, CultureInfo cultureToFind)
    {
      int match = culturesToSearch.FindClosestMatchingCulture(cultureToFind);
      if (match == -1)
      {
        return null;
      }
      else
      {
        return culturesToSearch.ElementAt(match);
      }
    }

    /// <summary>
    /// Searches for resource by walking up the "culture family tree" starting at the specified culture. The first non-null resource
    /// is used as the return value. The local container is checked by calling <paramref name="getResourceContainer"/> with the
    /// <paramref name="resourceIdData"/> initially until an actual container is found, or null assuming the original specified
    /// culture. If we get to the invariant culture without locating the resource, null is returned.
    /// </summary>
    /// <remarks>
    /// This implies that containers must be defined in the structure of the original working directory where the working file is
    /// kept. For example, consider a file specified at absolute path c:\temp\myfile.txt and it is a directory:
    ///   c:\temp\my directory (container) with one file in it my file.txt.
    /// If we desire to place localized versions of this directory in the same working directory, by convention and as an example
    /// we utilize a structure like:
    ///   c:\temp\en-US(container)\my directory(container) with one file in it my file.txt
    ///   c:\temp\en(container)\my directory(container) with one file in it my file.txt
    /// 
    /// It is up to <paramref name="resourceIdData"/> to have all the main containers passed along.
    ///   <paramref name="getResourceContainer"/> would be a simple delegate like:
    /// 
    ///     (dir, culture) => // where dir is the directory and culture is the current culture we are using.
    ///     {
    ///        var localDir = Path.Combine(dir, culture.Name, resourceFileName.Name); // e.g.  "c:\temp\en-US\my?directory";
    ///        if (localDir.Exists()) return localDir;
    ///        
    ///        return null; // no corresponding directory
    ///     }
    /// </remarks>
    public static object FindClosestMatchingContainerForResource(this object resourceIdData, Func<object, CultureInfo, object> getResourceContainer, CultureInfo culture)
    {
      return FindClosestMatchingContainerForResource(resourceIdData, getResourceContainer, culture, (Func<object, object>)null);
    }

    /// <summary>
    /// Searches for resource by walking up the "culture family tree" starting at the specified culture. The first non-null resource
    /// is used as the return value. The local container is checked by calling <paramref name="getLocalizedResource"/> with the
    /// <paramref name="resourceIdData"/> initially until a resource is found, or null assuming the original specified
    /// culture. If we get to the invariant culture without locating the resource, null is returned.
    /// </summary>
    /// <remarks>
    /// This implies that containers must be defined in the structure of the original working directory where the working file is
    /// kept. For example, consider a file specified at absolute path c:\temp\myfile.txt and it is a directory:
    ///   c:\temp\my directory (container) with one file in it my file.txt.
    /// If we desire to place localized versions of this directory in the same working directory, by convention and as an example
    /// we utilize a structure like:
    ///   c:\temp\en-US(container)\my directory(container) with one file in it my file.txt
    ///   c:\temp\en(container)\my directory(container) with one file in it my file.txt
    /// 
    /// It is up to <paramref name="resourceIdData"/> to have all the main containers passed along.
    ///   <paramref name="getLocalizedResource"/> would be a simple delegate like:
    /// 
    ///     (dir, culture) => // where dir is the directory and culture is the current culture we are using.
    ///     {
    ///        var localDir = Path.Combine(dir, culture.Name, resourceFileName.Name); // e.g.  "c:\temp\en-US\my?directory";
    ///        if (localDir.Exists()) return localDir;
    ///        
    ///        return null; // no corresponding directory
    ///     }
    /// </remarks>
    /// <param name="getDefaultResource">If no localized resource is found and this delegate is non-null, it will be called with
    /// <paramref name="resourceIdData"/> and its result will be used as the return value.</param>
    public static object FindClosestMatchingContainerForResource(this object resourceIdData, Func<object, CultureInfo, object> getLocalizedResource, CultureInfo culture, Func<object, object> getDefaultResource)
    {
      Log.AssertIsNotNull(2516335869, culture, "A culture value must be provided!");

      object result = null;
      if (!IsInvariantCulture(culture))
      {
        // Each culture from the given one up to, but not including, the invariant culture is
        // offered to the delegate. For "en-US" that is "en-US" and then "en". An invariant start
        // skips straight to the default.
        while (!IsInvariantCulture(culture) && result == null)
        {
          result = getLocalizedResource(resourceIdData, culture);
          culture = culture.Parent;
        }
      }
      // The default delegate runs only when no localized container was found, so it must not
      // return a culture-specific result.
      if (result == null && getDefaultResource != null)
      {
        result = getDefaultResource(resourceIdData);
      }
      return result;
    }

    /// <summary>
    /// Gets a localized content file from "directory\en\file.txt" in the culture name directory rooted at the current file/directory.
    /// If no file exists with this file/directory name, the original content file/directory is returned.
    /// </summary>
    /// <remarks>
    /// <seealso cref="FindClosestMatchingContainerForResource(object, Func{object, CultureInfo, object}, CultureInfo, Func{object, object})"/>
    /// </remarks>
    /// <param name="originalFile">The original file from which to return the localized version (e.g. c:\temp\myfile.txt)</param>
    /// <param name="fileExists">A method that determines if the file or directory specified (in the culture child container as;
    ///   c:\temp\en-US\myfile.txt) exists.</param>
    /// <param name="forCulture">The culture we expect the file or directory to be localized for in child conatiner culture version.</param>
    public static string GetLocalizedContentFileFromCultureFolder(
      this string originalFile,
      Predicate<string> fileExists,
      CultureInfo forCulture)
    {
      forCulture = forCulture ?? CultureInfo.CurrentUICulture;
      string directory = LongPath.GetDirectoryName(originalFile);
      string fileName = LongPath.GetFileName(originalFile);
      var dirOrFile =
        (string)
        FindClosestMatchingContainerForResource(
          directory,
          (dir, culture) =>
          {
            string localDir = LongPath.Combine((string)dir, culture.Name, fileName);
            if (!fileExists(localDir))
              return null;
            return localDir;
          },
          forCulture,
          fallback => originalFile);

      return dirOrFile;
    }
    
    
    /// <summary>
    /// Filters a list of content files "directory\file.txt" to only return the "Closest Matching Container For Resource" (en-US)
    /// for each if it exists.
    /// </summary>
    /// <param name="filePaths"> Original file path list.</param>
    /// <param name="fileExists">A method that determines if the file or directory specified (in the culture child container as;
    ///   c:\temp\en-US\myfile.txt) exists.</param>
    /// <param name="culture"> The culture we expect the file or directory to be localized for in child conatiner culture version.</param>
    public static IEnumerable<string> FilterFilesByCulture(
      IEnumerable<string> filePaths,
      Predicate<string> fileExists,
      CultureInfo culture)
    {
      var filteredFilePaths = new List<string>();
      foreach (var basePath in GetBasePaths(filePaths))
      {
        var localizedPath = basePath.GetLocalizedContentFileFromCultureFolder(fileExists, culture);
        filteredFilePaths.Add(localizedPath);
      }
      return filteredFilePaths;
    }

    /// <summary>
    /// This keeps only files whose folder is not itself named after a culture, and keeps them in
    /// their original order. The culture-folder check runs once per folder, and later files from a
    /// rejected folder are dropped.
    /// </summary>
    private static IEnumerable<string> GetBasePaths(IEnumerable<string> filePaths)
    {
      var filteredFilePaths = new List<string>();
      var validBaseDirs = new HashSet<string>();
      var invalidBaseDirs = new HashSet<string>();
      foreach (var filePath in filePaths)
      {
        var baseDir = LongPath.GetDirectoryName(filePath);
        if (validBaseDirs.Contains(baseDir))
        {
          filteredFilePaths.Add(filePath);
        }
        else
        {
          if (!invalidBaseDirs.Contains(baseDir))
          {
            if (IsCultureDirectory(baseDir))
            {
              invalidBaseDirs.Add(baseDir);
            }
            else
            {
              validBaseDirs.Add(baseDir);
              filteredFilePaths.Add(filePath);
            }
          }
        }
      }
      return filteredFilePaths;
    }

    public static bool IsCultureDirectory(string directory)
    {
      var dirName = LongPath.GetFileName(directory);
      // The check is by folder name alone and ignores case, so any folder named like a culture,
      // such as "de", counts.
      return !string.IsNullOrEmpty(dirName) && _allCultures.Value.ContainsKey(dirName);
    }

    /// <summary>
    /// Gets a localized directory from "directory\en\dirname" in the culture name directory rooted at the current directory.
    /// If no directory exists with this directory name, the original directory is returned.
    /// </summary>
    /// <remarks>
    /// <seealso cref="FindClosestMatchingContainerForResource(object, Func{object, CultureInfo, object}, CultureInfo, Func{object, object})"/>
    /// </remarks>
    /// <param name="originalPath">The original directory from which to return the localized version (e.g. c:\temp\myfile.txt)</param>
    /// <param name="directoryExists">A method that determines if the directory specified (in the culture child container as;
    ///   c:\temp\en-US\mydirectoryname.txt) exists.</param>
    /// <param name="forCulture">The culture we expect the file or directory to be localized for in child conatiner culture version.</param>
    public static string GetLocalizedDirectoryFromCultureFolder(
      this string originalPath,
      Predicate<string> directoryExists,
      CultureInfo forCulture)
    {
      forCulture = forCulture ?? CultureInfo.CurrentUICulture;
      var dirOrFile =
        (string)
        FindClosestMatchingContainerForResource(
          originalPath,
          (dir, culture) =>
          {
            // The culture folder is looked for inside the directory itself, for example
            // "c:\temp\docs\en-US", not in its parent.
            string localDir = LongPath.Combine((string)dir, culture.Name);
            if (!directoryExists(localDir))
              return null;
            return localDir;
          },
          forCulture,
          fallback => originalPath);

      return dirOrFile;
    }

    /// <summary>
    /// Builds a localized string dictionary from the specified file located in the "culture name" directory that is the child of the directory where the file is located.
    /// </summary>
    /// <param name="originalFile">The original file or direct to try and load a localized string dictionary.</param>
    /// <param name="forCulture">The culture we want to load the dictionary for in the child "culture" version.</param>
    /// <remarks>
    /// The original file is expected to be an English version (though it can be in any language).
    /// </remarks>
    public static LocalizedStringsDictionary GetLocalizedStringsDictionaryFromCultureFolder(this string originalFile,
      CultureInfo forCulture)
    {
      forCulture = forCulture ?? CultureInfo.CurrentUICulture;
      string directory = LongPath.GetDirectoryName(originalFile);
      string dictionaryFileName = LongPath.GetFileName(originalFile) + LocalizedStringsDictionary.FileExtension;
      var localizedDictionary =
        (LocalizedStringsDictionary)
        FindClosestMatchingContainerForResource(
          directory,
          (dir, culture) =>
          {
            return LocalizedStringsDictionary.LoadDictionaryFromPath(LongPath.Combine((string)dir, culture.Name, dictionaryFileName));
          },
          forCulture);
      return localizedDictionary;
    }

    /// <summary>
    /// Gets the localized string from the enum value.
    /// </summary>
    /// <typeparam name="T">The enum type.</typeparam>
    /// <param name="enumValue">The enum value.</param>
    /// <returns>Returns a non-empty string.  If the enum doesn't have a display name, then this returns
    /// the string value of the enum as a fallback.</returns>
    public static string GetLocalizedEnumString<T>(this T enumValue)
    {
      return GetLocalizedEnumString<T>(enumValue, typeof(T));
    }

    /// <summary>
    /// Gets the localized string from the enum value.
    /// </summary>
    /// <typeparam name="T">The enum type.</typeparam>
    /// <param name="enumValue">The enum value.</param>
    /// <param name="enumType">Type of the enum.  It is required because this method is used in places where
    /// T may be inferred as object instead of the underlying enum type.</param>
    /// <returns>Returns a non-empty string.  If the enum value doesn't have a display name, then this returns
    /// the string value of the enum as a fallback.</returns>
    public static string GetLocalizedEnumString<T>(this T enumValue, Type enumType)
    {
      string displayName = GetLocalizedEnumString(enumValue, enumType, null);

      // An empty result falls back to the enum's own value text, so this overload never returns
      // null for an enum value.
      if (string.IsNullOrEmpty(displayName))
      {
        displayName = enumValue.ToString();
      }

      return displayName;
    }

    /// <summary>
    /// Gets the localized string from the enum value.
    /// </summary>
    /// <typeparam name="T">The enum type.</typeparam>
    /// <param name="enumValue">The enum value.</param>
    /// <param name="enumType">Type of the enum.  It is required because this method is used in places where
    /// T may be inferred as object instead of the underlying enum type.</param>
    /// <param name="fallbackValue">The value to return when a display name can't be found for the enum value.</param>
    /// <returns>Returns the localized display name for the enum value.  If no display name is found, it returns
    /// <paramref name="fallbackValue"/>.</returns>
    public static string GetLocalizedEnumString<T>(T enumValue, Type enumType, string fallbackValue)
    {
      Log.Assert(2593467409, enumType.IsEnum, "This can only be used for enums.");
      // The key is the enum's full name with '.' and '+' turned into '_', plus "_" and the value.
      // For example, nested enum A.B+Mode value On gives "A_B_Mode_On". The value is inserted with
      // its ToString.
      string enumValueKey = enumType.FullName.Replace('.', '_').Replace('+', '_') + "_" + enumValue;

      string displayName = GetLocalizedString(enumType, enumValueKey);
      
      if (string.IsNullOrEmpty(displayName))
      {
        displayName = fallbackValue;
      }

      return displayName;
    }

    /// <summary>
    /// Gets a localized value from a specific key.
    /// </summary>
    /// <param name="stringsDictionary">The LocalizedStrings instance from which
    /// to retrieve the localized value.</param>
    /// <param name="key">The specific key from which to retrieve the localized value.</param>
    /// <param name="fallbackValue">The value that will be returned if the localizedStrings instance is null or if there is no
    ///   localized string in the instance located at the specified key.</param>
    /// <returns>A localized value, if possible. Returns a value obtained from fallbackValue parameter
    /// if something went wrong when trying to retrieve a localized string from LocalizedStrings instance, or if
    /// said instance is null.</returns>
    public static string GetLocalizedString(this LocalizedStringsDictionary stringsDictionary, string key, string fallbackValue = null)
    {
      string localizedString = fallbackValue;

      // A null dictionary or an empty key returns fallbackValue without a lookup.
      if (stringsDictionary != null && !string.IsNullOrEmpty(key))
      {
        localizedString = stringsDictionary.GetString(key, fallbackValue);
      }

      return localizedString;
    }

    /// <summary>
    /// Returns the localized name for the item.  This is assumed to be contained in a string table named LocalizedStrings
    /// with a key of DisplayName, Example: MyResources.Resources.LocalizedStrings.DisplayName.
    /// </summary>
    /// <param name="typeToLocateResources"> The type which resources belong.</param>
    /// <returns> The localized name, or null if the localized string can't be found.</returns>
    public static string GetLocalizedString(Type typeToLocateResources)
    {
      return GetLocalizedString(typeToLocateResources, DefaultLocalizedNameResourceKey, null, false, true, null);
    }

    /// <summary>
    /// Returns the localized name for the item.
    /// </summary>
    /// <param name="typeToLocateResources">The type which resources belong.</param>
    /// <param name="resourceKey">The key to the specific resource, i.e. DisplayName.</param>
    /// <returns> The localized name, or null if the localized string can't be found.</returns>
    public static string GetLocalizedString(Type typeToLocateResources, string resourceKey)
    {
      return GetLocalizedString(typeToLocateResources, resourceKey, null, false, true, null);
    }

    /// <summary>
    /// Returns the localized name for the item using the targeted resource, backup resource, and fallbackValue.
    /// </summary>
    /// <param name="typeToLocateResources">The type which resources belong.</param>
    /// <param name="resourceName">The key to the specific resource, i.e. DisplayName.</param>
    /// <param name="backupResourceName">
    /// If the resourceName resource key is missing and this name is defined, then this one will be tried for
    /// a localized string.
    /// </param>
    /// <param name="fallbackValue">
    /// The fallback value used if both the resourceName and backupResourceName aren't found.  If this is empty
    /// then the strings will look something like "Missing String [" + typeToLocateResources.FullName + "." + resourceName + "]"
    /// </param>
    /// <returns> A non-empty string, which will look something like Missing String... or the localized name.</returns>
    public static string GetLocalizedString(Type typeToLocateResources, string resourceName, string backupResourceName, string fallbackValue)
    {
      string localizedString = string.Empty;

      if (typeToLocateResources != null)
      {
        // Both lookups use the missing-string marker as their fallback, with the type name
        // appended, so a miss can be detected below with StartsWith.
        localizedString = GetLocalizedString(typeToLocateResources, resourceName,
          PublicResources.MissingStringResource, true, false,null);

        if (localizedString.StartsWith(PublicResources.MissingStringResource, StringComparison.CurrentCultureIgnoreCase)
          && !string.IsNullOrEmpty(backupResourceName))
        {
          localizedString = GetLocalizedString(typeToLocateResources, backupResourceName,
            PublicResources.MissingStringResource, true, false, null);
        }
      }

      // A marker result is replaced only when fallbackValue is non-empty. Otherwise the marker
      // text containing the type name is returned. A null type leaves "", which becomes
      // fallbackValue.
      if (string.IsNullOrEmpty(localizedString)
        || (!string.IsNullOrEmpty(fallbackValue)
        && localizedString.StartsWith(PublicResources.MissingStringResource, StringComparison.CurrentCultureIgnoreCase)))
      {
        localizedString = fallbackValue;
      }

      return localizedString;
    }

    /// <summary>
    /// Returns the localized name for the item.  This is the method called by all the variations of GetLocalizedName
    /// and can be used to fine tune how resources are returned based on the specified parameters.
    /// </summary>
    /// <param name="typeToLocateResources">Type to find resource strings for. Isn't necessary that resources are for this type or
    /// its base classes.</param>
    /// <param name="resourceKey">Key in resource to look under.</param>
    /// <param name="fallbackName">The fallback value if the resource key isn't found for the type.</param>
    /// <param name="appendTypeNameToFallback">If this is true, then the full type name is appended to the end of the resource fallback value preceded by a colon (:)</param>
    /// <param name="returnNullIfNotFound">If the resource isn't found and the fallback is empty or null, this will return null instead of
    /// "Missing Localization String".</param>
    /// <param name="culture">The instance for the culture to be used to look up the localized string if null culture of the current user interface culture is used.
    /// </param>
    /// <returns>Returns a non-empty string, which will look something like "Missing String" or the value for the resource.</returns>
    public static string GetLocalizedString(Type typeToLocateResources, string resourceKey, string fallbackName, bool appendTypeNameToFallback, bool returnNullIfNotFound, CultureInfo culture = null)
    {
      // The fallback gets ": <full type name>" appended only when the caller asks for it and the
      // fallback is not blank. The result of the lookup replaces it only when that result is
      // non-empty.
      string localizedName = fallbackName;

      if (appendTypeNameToFallback && !string.IsNullOrWhiteSpace(fallbackName))
      {
        localizedName = localizedName + ": " + typeToLocateResources.FullName;
      }
      // A resources class named after the type, such as "<ns>.Resources.<TypeName>", is preferred.
      // The assembly-wide LocalizedStrings table is used only when no such class is found.
      string stringResourceFullName = GetResourcesTypeNameFromType(typeToLocateResources);
      if (stringResourceFullName == null)
      {
        stringResourceFullName = GetValidatedLocalizedStringsResourcesName(typeToLocateResources.Assembly, DefaultLocalizedStringsResource);
      }

      if (!string.IsNullOrEmpty(stringResourceFullName))
      {
        var resourceManager = new ResourceManager(stringResourceFullName, typeToLocateResources.Assembly);

        string localizedNameTemp = resourceManager.GetString(resourceKey, culture);

        // Resource keys may also be prefixed by their type name, so look for the prefixed key as well.
        if (localizedNameTemp == null)
        {
          // A missing key returns null but an empty value returns "". Only null triggers the
          // "<TypeName>_<key>" retry, and an empty result from either lookup still leaves the
          // fallback in place.
          localizedNameTemp = resourceManager.GetString(typeToLocateResources.Name + "_" + resourceKey, culture);
        }

        if (!string.IsNullOrEmpty(localizedNameTemp))
        {
          localizedName = localizedNameTemp;
        }
      }

      // When returnNullIfNotFound is true, a blank result is returned as it is, so callers can get
      // null or whitespace back.
      if (string.IsNullOrWhiteSpace(localizedName) && !returnNullIfNotFound)
      {
        localizedName = LocalizedStrings.LocalizerExtension_MissingString;
      }

      return localizedName;
    }

    /// <summary>
    /// Returns the string <paramref name="resourceKey"/> of the string table <paramref name="resourcesName"/> of
    /// <paramref name="assembly"/>, or the missing-string marker followed by the key when there is none.
    /// </summary>
    public static string GetLocalizedString(Assembly assembly, string resourceKey, string resourcesName)
    {
      string localizedString = string.IsNullOrEmpty(resourcesName) ? null : new ResourceManager(resourcesName, assembly).GetString(resourceKey);
      return string.IsNullOrEmpty(localizedString) ? PublicResources.MissingStringResource + ": " + resourceKey : localizedString;
    }

    /// <summary>
    /// Returns a localized string for the application assembly.
    /// </summary>
    /// <param name="assemblyName">Assembly in which the caller is a member of (may not be null or empty).</param>
    /// <param name="typeName">Name of the type in which the caller is a member of (may not be null or empty).</param>
    public static string GetLocalizedString(string assemblyName, string typeName)
    {
      Type type = GetTypeFromAssembly(LoadAssemblyByName(assemblyName), typeName);
      return type == null ? null : GetLocalizedString(
        type,
        DefaultLocalizedNameResourceKey,
        null,
        false, true, null);
    }

    /// <summary>
    /// Returns a localized string for the application assembly.
    /// </summary>
    /// <param name="assemblyName">Assembly in which the caller is a member of (may not be null or empty).</param>
    /// <param name="typeName">Name of the type in which the caller is a member of (may not be null or empty).</param>
    /// <param name="resourceKey">Unique name of the StringTable key to use to query the string table for a localized string.</param>
    public static string GetLocalizedString(string assemblyName, string typeName, string resourceKey)
    {
      Type type = GetTypeFromAssembly(LoadAssemblyByName(assemblyName), typeName);
      return type == null ? null : GetLocalizedString(
        type,
        resourceKey,
        null,
        false, true, null);
    }

    /// <summary>
    /// Uses the resource chain and resolves a type reference in the first entry of the chain failing over to the default class.
    /// </summary>
    /// <param name="resourceChain">The chain of resource ids to try in order. If an entry has neither an assembly name nor a
    /// resources class name, the default resource class is used for it; if its key is empty, the default resource key is used.</param>
    /// <param name="defaultResourceClass">The default resource class to search for resources if other resources fail to resolve.</param>
    /// <param name="defaultResourceKey">The default resource key to use for the default resource class if other resources fail to resolve.</param>
    /// <returns>The localized string, or null if it is unable to find the resource.</returns>
    public static string GetLocalizedString(IList<StringResourceId> resourceChain, Type defaultResourceClass, string defaultResourceKey)
    {
      Verifier.VerifyArgumentIsNotNull(resourceChain, "resourceChain");
      Verifier.VerifyArgumentIsNotNull(defaultResourceClass, "defaultResourceClass");
      Verifier.VerifyArgumentIsNotNull(defaultResourceKey, "defaultResourceKey");

      // The Length check is already covered by IsNullOrWhiteSpace.
      if (((defaultResourceKey.Length == 0) || string.IsNullOrWhiteSpace(defaultResourceKey)))
      {
        throw new ArgumentException("defaultResourceKey must not be empty or whitespace.");
      }

      string resourceString = null;
      // Entries are tried in order until one yields a non-null string. A null string is only
      // returned by the inner call when the lookup fails and no fallback text was given.
      for (int chainIndex = 0; (resourceString == null) && (chainIndex < resourceChain.Count); chainIndex++)
      {
        Type resourceClassType = null;
        // An entry that names neither an assembly nor a class uses defaultResourceClass.
        if (!string.IsNullOrWhiteSpace(resourceChain[chainIndex].AssemblyName) || !string.IsNullOrWhiteSpace(resourceChain[chainIndex].ResourcesClassName))
        {
          Assembly assemblyToUse = null;
          if (!string.IsNullOrWhiteSpace(resourceChain[chainIndex].AssemblyName))
          {
            assemblyToUse = LoadAssemblyByName(resourceChain[chainIndex].AssemblyName);
          }

          // An assembly that fails to load falls back to the assembly of the default class, not to
          // skipping the entry.
          if (assemblyToUse == null)
          {
            assemblyToUse = defaultResourceClass.Assembly;
          }

          if (!string.IsNullOrWhiteSpace(resourceChain[chainIndex].ResourcesClassName))
          {
            string resourceClassName = resourceChain[chainIndex].ResourcesClassName;
            // When the class name is not an exact manifest entry, it is split at the last '.' and
            // a broad search is done. A class name with no '.' searches under an empty namespace.
            if (!IsRequestedResourceClassInList(assemblyToUse.GetManifestResourceNames(), resourceClassName))
            {
              //// Specified resource not found, do a more fuzzy search
              string[] splitName = resourceClassName.Split('.');
              string[] namespaceElements = splitName.Take(splitName.Length - 1).ToArray();
              string resourceTypeName = splitName.Last();
              resourceClassName = LocateResourcesClassNameInAssemblyManifestResources(assemblyToUse,
                                                                                      string.Join(".", namespaceElements),
                                                                                      resourceTypeName, true);
            }

            // A failed search gives a null name and a null type, so the entry falls back to
            // defaultResourceClass below.
            resourceClassType = GetTypeFromAssembly(assemblyToUse, resourceClassName);
          }
        }

        if (resourceClassType == null)
        {
          resourceClassType = defaultResourceClass;
        }

        string key = resourceChain[chainIndex].Key;
        if (string.IsNullOrWhiteSpace(key))
        {
          key = defaultResourceKey;
        }

        resourceString = GetLocalizedString(resourceClassType, key, null, false, true, null);
      }

      // Trying the last item in the chain
      if (resourceString == null)
      {
        resourceString = GetLocalizedString(defaultResourceClass, defaultResourceKey, null, false, true, null);
      }

      return resourceString;
    }

    /// <summary>
    /// Gets a localized string for the specified type parameter with the specified culture parameter.
    /// </summary>
    /// <param name="instanceForType">Object that provides the instance of its type that is passed to <see cref="GetLocalizedStringForType(Type, string, CultureInfo)"/>.</param>
    /// <param name="resourceKeyForType">Resource key for the type for which to retrieve localized string.</param>
    /// <param name="culture">Culture to use for ResourceManager to retrieve localized string.</param>
    /// <returns>Localized string.</returns>
    public static string GetLocalizedString(this object instanceForType, string resourceKeyForType, CultureInfo culture)
    {
      return GetLocalizedString(instanceForType, resourceKeyForType, false, culture);
    }

    /// <summary>
    /// Gets a localized string for the specified type parameter with the specified culture parameter.
    /// </summary>
    /// <param name="instanceForType">Object that provides the instance of its type that is passed to <see cref="GetLocalizedStringForType(Type, string, CultureInfo)"/>.</param>
    /// <param name="resourceKeyForType">Resource key for the type for which to retrieve localized string.</param>
    /// <param name="checkOnBaseTypesIfNotFound">
    /// If the localized string is not found for <paramref name="instanceForType"/> check localized string call should be done for
    /// the following base types (of the instance type being checked or the base type of that base type depending on how far the method has looked up the hierarchy)
    /// until a localized value is found and checking all the parent classes in the instance's object chain (i.e. ignoring any interfaces it may implement).</param>
    /// <param name="culture">Culture to use for ResourceManager to retrieve localized string.</param>
    /// <returns>Localized string.</returns>
    public static string GetLocalizedString(this object instanceForType, string resourceKeyForType,
                                            bool checkOnBaseTypesIfNotFound, CultureInfo culture)
    {
      return GetLocalizedStringForType(instanceForType.GetType(), resourceKeyForType, checkOnBaseTypesIfNotFound, culture);
    }

    /// <summary>
    /// Gets a localized string for the specified type parameter with the specified culture parameter.
    /// </summary>
    /// <param name="type">Type for which to retrieve localized string.</param>
    /// <param name="resourceKeyForType">Resource key for the type for which to retrieve localized string.</param>
    /// <param name="culture">Culture to use for ResourceManager to retrieve localized string.</param>
    /// <returns>Localized string.</returns>
    public static string GetLocalizedStringForType(Type type, string resourceKeyForType, CultureInfo culture)
    {
      return GetLocalizedStringForType(type, resourceKeyForType, false, culture);
    }

    /// <summary>
    /// Gets a localized string for the specified type parameter with the specified culture parameter.
    /// </summary>
    /// <param name="type">Type for which to retrieve localized string.</param>
    /// <param name="resourceKeyForType">Resource key for the type for which to retrieve localized string.</param>
    /// <param name="checkOnBaseTypesIfNotFound">
    /// If the localized string is not found for <paramref name="type"/> check localized string call should be done for
    /// the following base types (of the type being checked or the base type of that base type depending on how far the method has looked up the hierarchy)
    /// until a localized value is found and checking all the parent classes in the instance's object chain (i.e. ignoring any interfaces it may implement).</param>
    /// <param name="culture">Culture to use for ResourceManager to retrieve localized string.</param>
    /// <returns>Localized string.</returns>
    public static string GetLocalizedStringForType(Type type, string resourceKeyForType, bool checkOnBaseTypesIfNotFound,
                                                   CultureInfo culture)
    {
      string localizedStringValue = null;
      // The do-while tries the given type at least once. When checkOnBaseTypesIfNotFound is set,
      // it then walks BaseType until a string is found or the chain ends after object.
      do
      {
        string localizedStringValueTemp = null;

        Assembly assembly;
        string resourceFullName = type.GetLocalizedStringsResourcesName(out assembly);

        if (!string.IsNullOrEmpty(resourceFullName))
        {
          // The key is "<TypeName>_<key>", for example "Button_DisplayName". Each base type is
          // therefore looked up under its own name, not under the name of the derived type.
          string resourceKey = type.MakeLocalizedStringResourceKey(resourceKeyForType);
          localizedStringValueTemp = GetLocalizedString(assembly, resourceKey, resourceFullName, culture);
        }

        if (localizedStringValueTemp != null)
        {
          localizedStringValue = localizedStringValueTemp;
        }
        else
        {
          type = type.BaseType;
        }
      }
      while (localizedStringValue == null && checkOnBaseTypesIfNotFound && type != null);

      // A miss never returns null. It returns the shared missing-string text instead.
      if (localizedStringValue == null)
      {
        localizedStringValue = LocalizedStrings.LocalizerExtension_MissingString;
      }

      return localizedStringValue;
    }

    /// <summary>
    /// Gets a localized string from the specified assembly using the specified resource name to find the specified resource key.
    /// </summary>
    /// <param name="assembly">The assembly from which to get a string.</param>
    /// <param name="resourceKey">The resource key used to lookup the string in the resource with name <paramref name="resourceName"/>.</param>
    /// <param name="resourceName">The name of the resource dictionary where resource <paramref name="resourceKey"/> is located.</param>
    /// <param name="culture">The CultureInfo instance that is passed into the ResourceManager's resource request for a string with key
    /// specified by <paramref name="resourceKey"/>.</param>
    /// <returns>Returns the string resource specified by parameters. If the resource is not found, null is returned.</returns>
    public static string GetLocalizedString(Assembly assembly, string resourceKey,
                                            string resourceName, CultureInfo culture)
    {
      string localizedStringValueToReturn = null;
      Verifier.VerifyArgumentIsNotNull(assembly, "assembly");
      Verifier.VerifyArgumentIsNotNullOrEmpty(resourceKey, "resourceKey");
      Verifier.VerifyArgumentIsNotNullOrEmpty(resourceName, "resourceName");
      try
      {
        // Both ResourceManager miss exceptions are swallowed, so a missing table or satellite
        // gives null just like a missing key.
        ResourceManager resourceManager = new ResourceManager(resourceName, assembly);
        localizedStringValueToReturn = resourceManager.GetString(resourceKey, culture);
      }
      catch (MissingManifestResourceException)
      {
        //Could not find key in given assemnly, it is not an error condition. 
      }
      catch (MissingSatelliteAssemblyException)
      {
        // A missing satellite assembly is not an error condition.
      }
      return localizedStringValueToReturn;
    }

    /// <summary>
    /// Makes a valid resource key from the requested type and its children type.
    /// Resource key format is built in the following manner: Type.Name + "_" + <paramref name="resourceKeyForType"/> to build resource
    /// key in parameter <paramref name="resourceKeyForType"/> (e.g. DisplayName).
    /// </summary>
    /// <param name="type">Type for which to build resource key combining with <paramref name="resourceKeyForType"/>.</param>
    /// <param name="resourceKeyForType">Type to use to combine with <paramref name="type"/> to build the full resource key that
    /// would be used to lookup the type name or description.</param>
    /// <returns>Valid resource key for resource from resource file.</returns>
    public static string MakeLocalizedStringResourceKey(this Type type, string resourceKeyForType)
    {
      string resourceKeyValue = type.Name;
      if (!string.IsNullOrWhiteSpace(resourceKeyForType))
      {
        resourceKeyValue = resourceKeyValue + "_" + resourceKeyForType;
      }
      return resourceKeyValue;
    }

    /// <summary>
    /// Gets the full name of the localized strings resource that contains the type name and description strings.
    /// </summary>
    /// <param name="type">Type to get resource name from.</param>
    /// <param name="assembly"> Assembly to get resource name from.</param>
    /// <returns>The full name of the localized strings resource that contains the type name and description
    ///    strings. If any resource with name LocalizedStrings exists.
    ///    </returns>
    internal static string GetLocalizedStringsResourcesName(this Type type, out Assembly assembly)
    {
      assembly = type.Assembly;
      // This always passes null as resourceName, so the assembly's cached or conventional
      // LocalizedStrings table is used.
      return GetValidatedLocalizedStringsResourcesName(assembly, null);
    }

    /// <summary>
    /// Validates and returns the localized string resources name using convention to locate the type and string resource (supports satellite assemblies).
    /// </summary>
    /// <param name="resourceName">The type name provided for the resource. Assumes localized string resource type by default unless this is
    /// provided. This can be null to use the LocalizedStrings resource name or try to find a general string table.</param>
    /// <param name="assembly">The resource's assembly</param>
    public static string GetValidatedLocalizedStringsResourcesName(Assembly assembly, string resourceName)
    {
      return GetValidatedLocalizedStringsResourcesName(assembly, resourceName, null);
    }

    /// <summary>
    /// Validates and returns the localized string resources name using convention to locate the type and string resource (supports satellite assemblies).
    /// </summary>
    /// <param name="resourceName">The type name provided for the resource. Assumes localized string resource type by default unless this is
    /// provided. This can be null to use the LocalizedStrings resource name or try to find a general string table.</param>
    /// <param name="assembly">The resource's assembly</param>
    /// <param name="defaultNamespace">The default namespace to assume for the assembly if the above criteria fails.</param>
    public static string GetValidatedLocalizedStringsResourcesName(Assembly assembly, string resourceName, string defaultNamespace)
    {
      string localizedResourceName;
      // The cache is keyed only by assembly full name, so the first name resolved for an assembly
      // is returned on later calls whatever resourceName or defaultNamespace they pass. Nothing is
      // cached when resolution fails, so a miss is tried again next time.
      bool cached;
      lock (_localizedStringsResourceNames)
      {
        cached = _localizedStringsResourceNames.TryGetValue(assembly.FullName, out localizedResourceName);
      }
      if (!cached)
      {
        bool assumeFound = false;
        //// Name of the built assembly
        //// We assume the namespace of the resource file is the
        //// same as the name of the executing assembly
        var resourcesInAssembly = assembly.GetManifestResourceNames();

        if (string.IsNullOrWhiteSpace(resourceName))
        {
          if (string.IsNullOrEmpty(defaultNamespace))
          {
            // The simple assembly name is taken as the root namespace when none is given.
            var an = new AssemblyName(assembly.FullName);
            defaultNamespace = an.Name;
          }
          // With no resourceName, "<namespace>.Resources.LocalizedStrings" is tried first, then
          // "<namespace>.LocalizedStrings". For an assembly named "Foo" that is
          // "Foo.Resources.LocalizedStrings.resources", then "Foo.LocalizedStrings.resources".
          localizedResourceName = defaultNamespace + ResourcesNamespaceFragment + DefaultLocalizedStringsResource;
          assumeFound = resourcesInAssembly.Contains(localizedResourceName + ResourcesExtension);
          if (!assumeFound)
          {
            localizedResourceName = defaultNamespace + "." + DefaultLocalizedStringsResource;
          }
        }
        else
        {
          localizedResourceName = resourceName;
        }

        // assumeFound is true only when the first guess was confirmed in the manifest. Otherwise
        // the second guess or the supplied name still has to be checked here.
        if (!assumeFound && !resourcesInAssembly.Contains(localizedResourceName + ResourcesExtension))
        {
          // Neither the expected nor the supplied name exists, so take the first manifest resource
          // ending in ".Resources.LocalizedStrings.resources", then any ending in
          // "LocalizedStrings.resources". The ".resources" suffix is then cut off because
          // ResourceManager takes the base name without it.
          localizedResourceName = resourcesInAssembly.FirstOrDefault(r => r.EndsWith(ResourcesNamespaceFragment + DefaultLocalizedStringsResource + ResourcesExtension, StringComparison.Ordinal));
          if (localizedResourceName == null)
          {
            localizedResourceName = resourcesInAssembly.FirstOrDefault(r => r.EndsWith(DefaultLocalizedStringsResource + ResourcesExtension, StringComparison.Ordinal));
          }

          if (!string.IsNullOrEmpty(localizedResourceName))
          {
            localizedResourceName = localizedResourceName.Substring(0, localizedResourceName.Length - ResourcesExtension.Length);
          }
        }

        // Cache the resource name to use next time.
        if (!string.IsNullOrEmpty(localizedResourceName))
        {
          lock (_localizedStringsResourceNames)
          {
            _localizedStringsResourceNames[assembly.FullName] = localizedResourceName;
          }
        }
      }

      return localizedResourceName;
    }

    /// <summary>
    /// Gets the name of the resources type from a specified type.
    /// </summary>
    internal static string GetResourcesTypeNameFromType(Type type)
    {
      return LocateResourcesClassNameInAssemblyManifestResources(type.Assembly, type.Namespace, type.Name, true);
    }

    /// <summary>
    /// Determines if the requested resource class is one of the resource classes in a specified assembly.
    /// </summary>
    /// <returns>
    /// True if the resource class is in the specified resource class list.
    /// </returns>
    internal static bool IsRequestedResourceClassInList(string[] resourceClasses,
                                      string requestedResourceClass)
    {
      bool resourceClassInList = false;
      // Matching is exact and case-sensitive on "<name>.resources". A null list or an empty name
      // counts as not found.
      if (resourceClasses != null && !string.IsNullOrEmpty(requestedResourceClass))
      {
        resourceClassInList = resourceClasses.Contains(requestedResourceClass + ResourcesExtension);
      }
      return resourceClassInList;
    }

    /// <summary>
    /// Searches a namespace within the given assembly for a specified resource type.
    /// </summary>
    /// <param name="assembly">The assembly to search for the specified resource.</param>
    /// <param name="namespaceToInspect">The namespace within the assembly to search for the specified resource.</param>
    /// <param name="resourceTypeName">The name of the localized string type to locate in the specified assembly.</param>
    /// <param name="doBroadSearch">True to perform a broad search, False to perform an exact search.</param>
    /// <returns>
    /// The fully-qualified name of the resource if the requested resource class is found within an assembly; null otherwise.
    /// </returns>
    internal static string LocateResourcesClassNameInAssemblyManifestResources(Assembly assembly, string namespaceToInspect,
                                                                               string resourceTypeName, bool doBroadSearch)
    {
      var resourcesInAssembly = assembly.GetManifestResourceNames();
      // A broad search splits the namespace into tokens so that outer namespaces can also be
      // tried. An exact search keeps it as a single token, so the namespace is never trimmed.
      var localResourceNamespaceTokens = doBroadSearch ? namespaceToInspect.Split('.') : new[] { namespaceToInspect };

      string resourceClassName = null;
      if (resourcesInAssembly != null)
      {
        //// First check for exact resource specification.
        string defaultName = namespaceToInspect + "." + resourceTypeName + ResourcesExtension;
        // The exact "<namespace>.<type>.resources" entry wins before any ".Resources." convention
        // is tried.
        if ((resourcesInAssembly.FirstOrDefault(r => string.CompareOrdinal(r, defaultName) == 0) != null))
        {
          resourceClassName = namespaceToInspect + "." + resourceTypeName;
        }
      }

      // The empty type name is replaced only after the exact check, so the exact check used the
      // name as given.
      if (string.IsNullOrEmpty(resourceTypeName))
      {
        resourceTypeName = DefaultLocalizedStringsResource;
      }

      // On pass i, the last i namespace tokens are dropped. For "A.B.C" with type "T" the
      // candidates are "A.B.C.Resources.T", "A.B.Resources.T" and "A.Resources.T". The loop stops
      // at the first one found in the manifest.
      for (int i = 0; (i < localResourceNamespaceTokens.Length) && string.IsNullOrEmpty(resourceClassName); i++)
      {
        resourceClassName = BuildResourcesClassName(localResourceNamespaceTokens, resourceTypeName, i);
        if (!IsRequestedResourceClassInList(resourcesInAssembly, resourceClassName))
        {
          resourceClassName = null;
        }
      }

      if (resourceClassName == null)
      {
        //// What if the resource is held by Restricted?
        localResourceNamespaceTokens = localResourceNamespaceTokens.Where(s => s != "Restricted".NotLocalized()).ToArray();
        for (int i = 0; (i < localResourceNamespaceTokens.Length) && string.IsNullOrEmpty(resourceClassName); i++)
        {
          resourceClassName = BuildResourcesClassName(localResourceNamespaceTokens, resourceTypeName, i);
          if (!IsRequestedResourceClassInList(resourcesInAssembly, resourceClassName))
          {
            resourceClassName = null;
          }
        }
      }

      return resourceClassName;
    }

    /// <summary>
    /// Gets a type for the specified assembly with the specified assembly qualified type name.
    /// </summary>
    /// <param name="assembly">Assembly name that should contain type name <paramref name="typeNameIncludingNamespace"/>.</param>
    /// <param name="typeNameIncludingNamespace">Type name to find in assembly <paramref name="assembly"/> that includes the namespace prefix (e.g. SomeNameSpace.SomeClassName).</param>
    /// <returns>Type that matches the <paramref name="assembly"/> and <paramref name="typeNameIncludingNamespace"/> arguments, or null if any of
    ///   the arguments are null or invalid, or the type was not found in the assembly.</returns>
    internal static Type GetTypeFromAssembly(Assembly assembly, string typeNameIncludingNamespace)
    {
      Type type = null;
      if (assembly != null && !string.IsNullOrWhiteSpace(typeNameIncludingNamespace))
      {
        // This returns null instead of throwing when the type is missing, so callers fall back to
        // defaults.
        type = assembly.GetType(typeNameIncludingNamespace);
      }
      return type;
    }

    /// <summary>
    /// Loads an assembly by name.
    /// </summary>
    /// <param name="assemblyName">Simple, strong or partial name of assembly to load.</param>
    /// <returns>If the assembly is loaded with the name requested it is returned; Null if not found.</returns>
    public static Assembly LoadAssemblyByName(string assemblyName)
    {
      Assembly assembly = null;
      if ((!string.IsNullOrWhiteSpace(assemblyName)))
      {
        try
        {
          // Only a missing file is treated as "not found". Bad-format or load errors still
          // propagate.
          assembly = Assembly.Load(assemblyName);
        }
        catch (System.IO.FileNotFoundException)
        {
          // This occurs when the assembly specified by resourceAssemblyPath could not be found. It is not an error condition.
        }
      }
      return assembly;
    }

    /// <summary>
    /// Retrieve the culture names that we have resources for in the assembly containing the type specified.
    /// </summary>
    private static IEnumerable<CultureInfo> RetrieveAvailableCulturesViaType(Type type)
    {
      return RetrieveAvailableCulturesViaAssembly(type.Assembly);
    }

    /// <summary>
    /// Retrieve the culture names that we have resources for in the assembly.
    /// </summary>
    private static IEnumerable<CultureInfo> RetrieveAvailableCulturesViaAssembly(Assembly assembly)
    {
      var cultures = Enumerable.Empty<CultureInfo>();
      // The result is cached per assembly and never refreshed, so culture folders added after the
      // first call are not seen. Two threads may both build the list, and the last write wins.
      if (!_availableCultures.TryGetValue(assembly, out cultures))
      {
        var culturesList = new List<CultureInfo>();
        try
        {
          var baseDirectory = LongPath.GetDirectoryName(assembly.Location);
          var directories =
            LongPathDirectory.EnumerateDirectories(baseDirectory);
          // A folder counts only if its name matches a known culture name, ignoring case. Distinct
          // below then collapses duplicates that differ only in case.
          var possibleCultureNames =
            CultureInfo.GetCultures(CultureTypes.AllCultures)
              .Select(c => c.Name)
              .Intersect(directories.Select(d => LongPath.GetFileName(d)),
                StringComparer.OrdinalIgnoreCase).ToList();

          var extension = LongPath.GetExtension(assembly.Location);
          // The satellite file name is the assembly name with ".resources" before its extension.
          // For "Foo.dll" that is "<culture>\Foo.resources.dll" beside the assembly.
          var expectedAssemblyInResourceDir = LongPath.ChangeExtension(LongPath.GetFileName(assembly.Location),
            ResourcesExtension + extension);

          foreach (var possibleCultureName in possibleCultureNames.Distinct(StringComparer.OrdinalIgnoreCase))
          {
            if (
              LongPathFile.Exists(LongPath.Combine(baseDirectory, possibleCultureName,
                expectedAssemblyInResourceDir)))
            {
              CultureInfo culture = CultureInfo.GetCultureInfo(possibleCultureName);
              culturesList.Add(culture);
            }
          }
        }
        catch (Exception)
        {
          // If there were any exceptions thrown above, that indicates the directory structure probably isn't as we expect
          // so lets just make sure we always include the neutral culture since that is always required.
          if (culturesList.FirstOrDefault(c => c.Name == NeutralResourcesLanguageName) == null)
            culturesList.Add(CultureInfo.GetCultureInfo(NeutralResourcesLanguageName));
        }

        // Adding the selectable neutral culture if we didn't find it
        culturesList.Add(CultureInfo.GetCultureInfo(NeutralResourcesLanguageName));
        // The sequence is deferred. Distinct and the sort run again on each enumeration of the
        // cached value, but over a list that is no longer changed.
        cultures = culturesList.Distinct().OrderBy(c => c.EnglishName);
        _availableCultures[assembly] = cultures;
      }
      return cultures;
    }

    /// <summary>
    /// Builds a resource class name based on targeting a set of namespace elements, the specified resource type name, and
    /// the number of namespace layers to strip off the namespaceElements array.
    /// </summary>
    /// <param name="namespaceElements">Elements of a full namespace.</param>
    /// <param name="typeName">The resource type.</param>
    /// <param name="numNamespaceLayersToStrip">The number of namespace layers to strip off the namespaceElements param.</param>
    /// <returns>A resource class name built using target parameters.</returns>
    private static string BuildResourcesClassName(string[] namespaceElements, string typeName, int numNamespaceLayersToStrip)
    {
      // Keeps the first Length minus numNamespaceLayersToStrip tokens. A strip count equal to the
      // token count keeps none, which gives a name that starts with ".Resources.".
      return string.Join(".", namespaceElements, 0, namespaceElements.Length - numNamespaceLayersToStrip) +
        ResourcesNamespaceFragment + typeName;
    }
  }
}
