using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Shell;
using System.Windows;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a path selector command item in the view
    /// </summary>
    public abstract class PackageReferenceItemViewModel : ElementViewModel
    {
        /// <summary>
        /// Gets the package display name given the source model
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceItemViewModel"/> class.
        /// </summary>
        /// <param name="envoy">The associated source envoy</param>
        protected PackageReferenceItemViewModel(Envoy envoy)
            : base(envoy)
        {
        }

        /// <summary>
        /// Get the associated file envoy related to this item
        /// </summary>
        public Envoy AssociatedEnvoy
        {
            // The cast is sound because the constructor only accepts an Envoy as the model.
            get { return (Envoy) Model; }
        }
    }

    /// <summary>
    /// Represents a Package dependency shown on the UI
    /// </summary>
    public class PackageReferencePackageItemViewModel : PackageReferenceItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferencePackageItemViewModel" /> class.
        /// </summary>
        /// <param name="packageEnvoy">Envoy for the package</param>
        /// <param name="parentViewModel">View model for the parent package references definition</param>
        public PackageReferencePackageItemViewModel(Envoy packageEnvoy, PackageReferencesViewModel parentViewModel) : base(packageEnvoy)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Gets the visibility of the error icon
        /// </summary>
        public Visibility DisplayErrorIcon
        {
            // Always collapsed, so the error icon is never shown for package items.
            get { return Visibility.Collapsed; }
        }

        /// <summary>
        /// Gets the package display name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var relativeStoragePath = ReferencedFileServiceHelpers.GetReferencedFileService(AssociatedEnvoy).RelativeStoragePath;
                // Removes the scheme from relativeStoragePath in place through ref, so the path
                // that follows no longer carries its scheme.
                var scheme = StorageManagerHelpers.SplitSchemeFromStoragePath(ref relativeStoragePath);

                if(scheme.Equals("ref"))
                {
                    var components = relativeStoragePath.Split('/');
                    // A "ref" path needs at least four slash-separated parts; for example
                    // "x/a/b/c" gives the name "a-b-c", and the first part is dropped.
                    if (components.Length >= 4)
                    {
                        return components[1] + "-" + components[2] + "-" + components[3];
                    }
                    return "Invalid Package Reference";
                }

                // Storage paths without the "ref" scheme show just the file name without its
                // extension.
                return LongPath.GetFileNameWithoutExtension(relativeStoragePath);
            }
        }
    }
}
