using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  
  /// <summary>
  /// Represents an folder containing code snippet metadata.
  /// </summary>
  public class CodeSnippetFolder : ICodeSnippetFolder {

    /// <summary>
    /// Both lists are created only on first access to Folders or Items. FindItemByShortcut reads
    /// these fields directly, so searching never allocates them.
    /// </summary>
    private List<ICodeSnippetFolder> folders;
    private List<ICodeSnippetMetadata> items;

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeSnippetFolder"/> class.
    /// </summary>
    /// <param name="name">The folder title.</param>
    public CodeSnippetFolder(string name) {
      this.Name = name;
    }

    /// <summary>
    /// Searches all items for a shortcut that matches the specified value.
    /// </summary>
    /// <param name="shortcut">The shortcut to search for.</param>
    /// <param name="isCaseSensitive">Whether to make the search case sensitive.</param>
    /// <returns>The matching <see cref="ICodeSnippetMetadata"/> item, if found; otherwise null.</returns>
    public ICodeSnippetMetadata FindItemByShortcut(string shortcut, bool isCaseSensitive) {
      // Comparisons are ordinal and culture-independent, and only letter case differs between the
      // two modes.
      StringComparison comparisonType = (isCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);

      // This folder's own items are searched before any subfolder. A shortcut here therefore wins
      // over the same shortcut deeper down, and within each list the first match in order wins.
      if (this.items != null) {
        foreach (ICodeSnippetMetadata item in this.items) {
          // String.Compare treats two nulls as equal, so a null shortcut matches an item whose
          // Shortcut is null.
          if (String.Compare(item.Shortcut, shortcut, comparisonType) == 0)
            return item;
        }
      }

      if (this.folders != null) {
        foreach (ICodeSnippetFolder folder in this.folders) {
          ICodeSnippetMetadata item = folder.FindItemByShortcut(shortcut, isCaseSensitive);
          if (item != null)
            return item;
        }
      }

      return null;
    }

    /// <summary>
    /// Gets the folders for the code snippets.
    /// </summary>
    public IList<ICodeSnippetFolder> Folders {
      get {
        if (this.folders == null)
          this.folders = new List<ICodeSnippetFolder>();
        return this.folders;
      }
    }

    /// <summary>
    /// Gets the code snippet items.
    /// </summary>
    public IList<ICodeSnippetMetadata> Items {
      get {
        if (this.items == null)
          this.items = new List<ICodeSnippetMetadata>();
        return this.items;
      }
    }

    /// <summary>
    /// Initializes an <see cref="ICodeSnippetFolder"/> based on a path.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <param name="language">The language to filter for.</param>
    public static ICodeSnippetFolder LoadFrom(string path, string language) {
      if (String.IsNullOrEmpty(path))
        throw new ArgumentNullException("path");

      // A missing directory returns null rather than throwing.
      if (!Directory.Exists(path))
        return null;

      // The folder is named after the last path segment, so "C:\Snippets\CSharp" gives "CSharp".
      CodeSnippetFolder folder = new CodeSnippetFolder(Path.GetFileName(path));

      CodeSnippetSerializer serializer = new CodeSnippetSerializer();

      // Load direct snippet instances
      foreach (string filePath in Directory.EnumerateFiles(path, "*.snippet", SearchOption.TopDirectoryOnly)) {
        // A file that fails to load is skipped, and loading continues with the next file.
        try {
          // One file may hold several snippets. Each one becomes its own CodeSnippetFile entry
          // pointing at the same path.
          IEnumerable<ICodeSnippet> codeSnippets = serializer.LoadFromFile(filePath);
          if (codeSnippets != null) {
            // A null or empty language keeps every snippet. Otherwise CodeLanguage must match it,
            // ignoring case.
            foreach (ICodeSnippet codeSnippet in codeSnippets) {
              ICodeSnippetMetadata metadata = new CodeSnippetFile(filePath, codeSnippet);
              if (metadata != null) {
                // Filter language
                if ((String.IsNullOrEmpty(language)) || (String.Compare(metadata.CodeLanguage, language, StringComparison.OrdinalIgnoreCase) == 0))
                  folder.Items.Add(metadata);
              }
            }
          }
        }
        catch (NotSupportedException) {
        }
        catch (SecurityException) {
        }
        catch (IOException) {
        }
        catch (UnauthorizedAccessException) {
        }
      }

      // Load sub-folders
      try {
        // Subdirectories are loaded recursively. Directories are enumerated lazily, so a failure
        // partway through keeps the subfolders already added and stops adding more.
        foreach (string subPath in Directory.EnumerateDirectories(path, "*", SearchOption.TopDirectoryOnly)) {
          ICodeSnippetFolder subFolder = CodeSnippetFolder.LoadFrom(subPath, language);
          // Only subfolders that hold at least one item or folder are kept, which drops empty
          // branches.
          if ((subFolder != null) && (subFolder.Folders.Count + subFolder.Items.Count > 0))
            folder.Folders.Add(subFolder);
        }
      }
      catch (NotSupportedException) {
      }
      catch (SecurityException) {
      }
      catch (IOException) {
      }
      catch (UnauthorizedAccessException) {
      }

      // Don't bother returning folder if there's nothing useful
      if (folder.Folders.Count + folder.Items.Count <= 0)
        return null;

      // A folder is returned only when it is non-empty, so null means nothing under the path
      // matched.
      return folder;
    }

    /// <summary>
    /// Gets or sets the title of the folder.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets custom data that's associated with this folder.
    /// </summary>
    public object Tag { get; set; }
  }
}
