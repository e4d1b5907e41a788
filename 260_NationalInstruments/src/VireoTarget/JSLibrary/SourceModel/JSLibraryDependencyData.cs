using HtmlAgilityPack;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// A flattened set of data used to store data for a particular user entered script(.js) or link(.css) tag.
    /// </summary>
    [Serializable]
    internal sealed class JSLibraryDependencyData : IEquatable<JSLibraryDependencyData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JSLibraryDependencyData"/> class.
        /// </summary>
        /// <param name="htmlNode">The <see cref="HtmlNode"/> used to populate the display name for the <see cref="IAnchorDependencyPresenter"/>.</param>
        /// <param name="qualifiedName">The calculated absolute qualified name of the dependency target file.</param>
        /// <param name="componentName">The value of the HTML 'src' or 'href' attribute without any information removed regarding whether a file is local in the project or not.</param>
        /// <param name="rootNamespaceName">The component definition root namespace name.</param>
        /// <param name="owningTargetScopeName">The name of the component definition's owning target scope.</param>
        /// <param name="isUrlResource"><b>True</b> if the value of the HTML 'src' or 'href' attribute represents a non-local resource, otherwise <b>false</b>.</param>
        public JSLibraryDependencyData(HtmlNode htmlNode, QualifiedName qualifiedName, QualifiedName componentName, QualifiedName rootNamespaceName, QualifiedName owningTargetScopeName, bool isUrlResource)
        {
            // Only the tag's outer HTML is kept, not the node, so equality and hashing work on
            // text.
            this.HtmlNodeText = htmlNode.OuterHtml;
            // This is QualifiedName.Empty for URL resources.
            this.Name = qualifiedName;
            this.ComponentName = componentName;
            this.ComponentRootNamespaceName = rootNamespaceName;
            this.OwningTargetScopeName = owningTargetScopeName;
            this.IsUrlResource = isUrlResource;
        }

        /// <summary>
        /// Gets the full html of the element processed containing the link property set by the user.
        /// </summary>
        public string HtmlNodeText { get; }

        /// <summary>
        /// The qualified name associated with the particular piece of data, typically correlating to the name of the file referenced.
        /// </summary>
        public QualifiedName Name { get; }

        /// <summary>
        /// Gets the qualified name of the referring js file.
        /// </summary>
        public QualifiedName ComponentName { get; }

        /// <summary>
        /// Gets the root namespace name of the component definition where the js file containing the link is located.
        /// </summary>
        public QualifiedName ComponentRootNamespaceName { get; }

        /// <summary>
        /// Gets the target scope qualified name where the component definition of the js file containing the link is located.
        /// </summary>
        public QualifiedName OwningTargetScopeName { get; }

        /// <summary>
        /// Gets a flag indicating whether the src link references a non-local file or not.
        /// </summary>
        public bool IsUrlResource { get; }

        /// <summary>
        /// Determines if this is equal to another instance of RelativeQualifiedDependencyData.
        /// </summary>
        /// <param name="other">The other instance of RelativeQualifiedDependencyData to confirm equality.</param>
        /// <returns>True if two instances of RelativeQualifiedDependencyData should be considered to be equal.</returns>
        public bool Equals(JSLibraryDependencyData other)
        {
            // The class overloads no == operator, so both checks here compare references.
            if (other == null)
            {
                return false;
            }
            if (this == other)
            {
                return true;
            }

            // The HTML is compared ordinally. Tags that differ only in attribute order, spacing or
            // case are therefore not equal.
            return this.HtmlNodeText.Equals(other.HtmlNodeText, StringComparison.Ordinal) &&
                   this.Name.Equals(other.Name) &&
                   this.ComponentName.Equals(other.ComponentName) &&
                   this.ComponentRootNamespaceName.Equals(other.ComponentRootNamespaceName) &&
                   this.OwningTargetScopeName.Equals(other.OwningTargetScopeName) &&
                   this.IsUrlResource.Equals(other.IsUrlResource);
        }

        /// <summary>
        /// Determines if this is equal to another object, used by the HashSet.
        /// </summary>
        /// <param name="obj">The other instance of RelativeQualifiedDependencyData to confirm equality.</param>
        /// <returns>True if two instances of RelativeQualifiedDependencyData should be considered to be equal.</returns>
        public override bool Equals(object obj)
        {
            // The cast yields null for other types, and the typed Equals maps null to false.
            return this.Equals(obj as JSLibraryDependencyData);
        }

        /// <summary>
        /// Gets the hash code for this instance for use as dictionary keys.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            _ = this.Name;
            // This hashes the same six fields that Equals compares, so equal instances hash
            // equally.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                            HashCodeHelper.CombineHashCodes(this.Name.GetHashCode(), this.HtmlNodeText.GetHashCode()),
                                this.ComponentName.GetHashCode()),
                                    this.ComponentRootNamespaceName.GetHashCode()),
                                        this.OwningTargetScopeName.GetHashCode()),
                                            this.IsUrlResource.GetHashCode());
        }
    }
}
