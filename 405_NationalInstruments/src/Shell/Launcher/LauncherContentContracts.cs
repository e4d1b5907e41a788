using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.Shell.Launcher
{
    // Written new (declared in no part of this generation): the contracts of the content a product shows before its
    // launcher (246's market segment chooser) and of the launcher's featured content (246's featured content factory and
    // its resource loader), with the members their callers use.

    /// <summary>Content shown before the launcher, until it is finished.</summary>
    public interface IPreLauncherContent
    {
        /// <summary>Raised when the content is done and the launcher may show.</summary>
        event EventHandler Finished;
    }

    /// <summary>Makes the content shown before the launcher.</summary>
    public interface IPreLauncherContentProvider
    {
        /// <summary>Makes the content, or null when none is to be shown.</summary>
        /// <returns>The content.</returns>
        IPreLauncherContent CreateContent();
    }
}

namespace NationalInstruments.Shell.Launcher.Model
{
    /// <summary>Makes the launcher's featured content entries.</summary>
    public interface IFeaturedContentFactory
    {
        /// <summary>Raised when the entries the factory makes change (the launcher asks for them again).</summary>
        event EventHandler FeaturedContentChanged;

        /// <summary>Makes the featured content entries.</summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The task of the entries.</returns>
        Task<IEnumerable<FeaturedContentEntry>> CreateFeaturedContentEntriesAsync(ICompositionHost host);
    }

    /// <summary>An entry of the launcher's featured content: its title and description.</summary>
    public abstract class FeaturedContentEntry
    {
        /// <summary>Initializes a new instance of the <see cref="FeaturedContentEntry"/> class.</summary>
        /// <param name="title">The title shown.</param>
        /// <param name="description">The description shown.</param>
        /// <param name="titleResourceKey">The resource key of the title (the same in every language).</param>
        protected FeaturedContentEntry(string title, string description, string titleResourceKey)
        {
            Title = title;
            Description = description;
            TitleResourceKey = titleResourceKey;
        }

        /// <summary>Gets the title shown.</summary>
        public string Title { get; }

        /// <summary>Gets the description shown.</summary>
        public string Description { get; }

        /// <summary>Gets the resource key of the title.</summary>
        public string TitleResourceKey { get; }
    }

    /// <summary>A featured entry that opens a web page.</summary>
    public class WebFeaturedContentEntry : FeaturedContentEntry
    {
        /// <summary>Initializes a new instance of the <see cref="WebFeaturedContentEntry"/> class.</summary>
        public WebFeaturedContentEntry(string title, string description, Uri uri, string titleResourceKey)
            : base(title, description, titleResourceKey)
        {
            Uri = uri;
        }

        /// <summary>Gets the address of the page.</summary>
        public Uri Uri { get; }
    }

    /// <summary>A featured entry that shows content of a launcher page.</summary>
    public class LauncherFeaturedContentEntry : FeaturedContentEntry
    {
        /// <summary>Initializes a new instance of the <see cref="LauncherFeaturedContentEntry"/> class.</summary>
        public LauncherFeaturedContentEntry(string title, string description, Guid pageId, Guid contentId, string titleResourceKey)
            : base(title, description, titleResourceKey)
        {
            PageId = pageId;
            ContentId = contentId;
        }

        /// <summary>Gets the identifier of the launcher page.</summary>
        public Guid PageId { get; }

        /// <summary>Gets the identifier of the content on the page.</summary>
        public Guid ContentId { get; }
    }

    /// <summary>A featured entry that shows a subpage of a launcher page.</summary>
    public class LauncherSubpageEntry : FeaturedContentEntry
    {
        /// <summary>Initializes a new instance of the <see cref="LauncherSubpageEntry"/> class.</summary>
        public LauncherSubpageEntry(string title, string description, Guid pageId, Guid subpageId, string titleResourceKey)
            : base(title, description, titleResourceKey)
        {
            PageId = pageId;
            SubpageId = subpageId;
        }

        /// <summary>Gets the identifier of the launcher page.</summary>
        public Guid PageId { get; }

        /// <summary>Gets the identifier of the subpage.</summary>
        public Guid SubpageId { get; }
    }
}
