namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// What a method call's error tells of a target that couldn't be resolved: where it was looked for, and whether it
    /// belongs to a package reference (rather than a local file).
    /// </summary>
    public sealed class ResolveFailedHint
    {
        /// <summary>No hint: the target is a local file looked for where its name says.</summary>
        public static readonly ResolveFailedHint None = new ResolveFailedHint(false, null);

        private ResolveFailedHint(bool targetBelongsToPackageReference, string location)
        {
            TargetBelongsToPackageReference = targetBelongsToPackageReference;
            Location = location;
        }

        /// <summary>Gets whether the target belongs to a package reference.</summary>
        public bool TargetBelongsToPackageReference { get; }

        /// <summary>Gets where the target was looked for (the package, shown to the user); null when unknown.</summary>
        public string Location { get; }

        /// <summary>Creates the hint of a target that belongs to a package reference.</summary>
        /// <param name="location">The package, as shown to the user.</param>
        /// <returns>The hint.</returns>
        public static ResolveFailedHint CreatePackageReferenceHint(string location)
        {
            return new ResolveFailedHint(true, location);
        }
    }
}
