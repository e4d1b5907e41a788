using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the provider of a page of the user preferences dialog and its
    // export, with the members that the preference providers of the later parts override and set.

    /// <summary>Provides a page of the user preferences dialog: the contract the pages are exported under (the generated
    /// composition caches of 143 and 206 list the exports of ExportUserPreferences under it; 212's feature set admits it).</summary>
    public interface IUserPreferencesProvider
    {
        /// <summary>Gets the name of the page, shown in the dialog's list of pages.</summary>
        string PreferencesPageName { get; }

        /// <summary>Creates the page.</summary>
        /// <returns>The page.</returns>
        IUserPreferencesPage CreatePage();
    }

    /// <summary>Provides a page of the user preferences dialog.</summary>
    public abstract class UserPreferencesProvider : IUserPreferencesProvider
    {
        /// <summary>Gets or sets the composition host, which creates the pages.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the name of the page, shown in the dialog's list of pages.</summary>
        public abstract string PreferencesPageName { get; }

        /// <summary>Creates the page.</summary>
        public abstract IUserPreferencesPage CreatePage();
    }

    /// <summary>
    /// Exports a <see cref="UserPreferencesProvider"/> as an <see cref="IUserPreferencesProvider"/>; the dialog orders its pages by <see cref="Weight"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportUserPreferencesAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportUserPreferencesAttribute"/> class.</summary>
        public ExportUserPreferencesAttribute()
            : base(typeof(IUserPreferencesProvider))
        {
        }

        /// <summary>Gets or sets the weight of the page (its place in the dialog's list).</summary>
        public double Weight { get; set; }

        /// <summary>Gets or sets whether the page holds feature toggles that are not complete.</summary>
        public bool HasIncompleteFeatureToggles { get; set; }
    }
}
