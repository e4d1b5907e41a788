using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.Shell.Launcher.Model
{
    // Written new (declared in no part): the launcher's page models. A page reads its content definition files
    // (LauncherPageXmlReader) into project packs, whose children are the project entries the launcher shows as
    // leaves; the launcher's search indexes them.

    /// <summary>A project file that a content definition names.</summary>
    public class ProjectReference
    {
        /// <summary>Initializes a new instance of the <see cref="ProjectReference"/> class.</summary>
        public ProjectReference(string storagePath, double weight, string identifier)
        {
            StoragePath = storagePath;
            Weight = weight;
            Identifier = identifier;
        }

        /// <summary>Gets the path of the project file, relative to the content definition.</summary>
        public string StoragePath { get; }

        /// <summary>Gets the weight that orders the content.</summary>
        public double Weight { get; }

        /// <summary>Gets the identifier of the content.</summary>
        public string Identifier { get; }
    }

    /// <summary>A web page that a content definition names.</summary>
    public class HyperlinkReference
    {
        /// <summary>Initializes a new instance of the <see cref="HyperlinkReference"/> class.</summary>
        public HyperlinkReference(Uri url, string title, string description, double weight, string identifier)
        {
            Url = url;
            Title = title;
            Description = description;
            Weight = weight;
            Identifier = identifier;
        }

        /// <summary>Gets the address of the page.</summary>
        public Uri Url { get; }

        /// <summary>Gets the title.</summary>
        public string Title { get; }

        /// <summary>Gets the description.</summary>
        public string Description { get; }

        /// <summary>Gets the weight that orders the content.</summary>
        public double Weight { get; }

        /// <summary>Gets the identifier of the content.</summary>
        public string Identifier { get; }
    }

    /// <summary>A video that a content definition names.</summary>
    public class VideoInformation
    {
        /// <summary>Initializes a new instance of the <see cref="VideoInformation"/> class.</summary>
        public VideoInformation(string source, string title, bool autoPlay)
        {
            Source = source;
            Title = title;
            AutoPlay = autoPlay;
        }

        /// <summary>Gets the path of the video.</summary>
        public string Source { get; }

        /// <summary>Gets the title.</summary>
        public string Title { get; }

        /// <summary>Gets whether the video plays when it is shown.</summary>
        public bool AutoPlay { get; }
    }

    /// <summary>The model of a leaf of a launcher page.</summary>
    public interface ILauncherLeafModel : INotifyPropertyChanged
    {
        /// <summary>Gets the title.</summary>
        string Title { get; }

        /// <summary>Gets the description.</summary>
        string Description { get; }

        /// <summary>Gets why the leaf is disabled, or null when it is enabled.</summary>
        LauncherLeafDisabledStateInfo DisabledStateInfo { get; }
    }

    /// <summary>A project file shown as a leaf of a launcher page.</summary>
    [Serializable]
    public class LauncherProjectEntry : ILauncherLeafModel
    {
        [NonSerialized]
        private LauncherLeafDisabledStateInfo _disabledStateInfo;

        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>Initializes a new instance of the <see cref="LauncherProjectEntry"/> class.</summary>
        public LauncherProjectEntry(string filePath)
        {
            FilePath = filePath;
            Title = Path.GetFileNameWithoutExtension(filePath);
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>Gets or sets the path of the project file (set when the file is renamed).</summary>
        public string FilePath { get; set; }

        /// <summary>Gets or sets the author of the project.</summary>
        public string Author { get; set; }

        /// <inheritdoc />
        public string Title { get; set; }

        /// <inheritdoc />
        public string Description { get; set; }

        /// <summary>Gets or sets the identifier of the content.</summary>
        public string Identifier { get; set; }

        /// <summary>Gets or sets the weight that orders the content.</summary>
        public double Weight { get; set; } = LauncherPageXmlReader.DefaultWeight;

        /// <summary>Gets the words the search finds the entry by besides its title and description.</summary>
        public IList<string> SpecialCaseWords { get; } = new List<string>();

        /// <inheritdoc />
        public LauncherLeafDisabledStateInfo DisabledStateInfo
        {
            get { return _disabledStateInfo; }
            set
            {
                if (_disabledStateInfo != value)
                {
                    _disabledStateInfo = value;
                    OnPropertyChanged(nameof(DisabledStateInfo));
                }
            }
        }

        /// <summary>
        /// Shows the information a project file holds about its project: its author and description (none for a
        /// project that holds no information); the title stays the file's name.
        /// </summary>
        public void InitializeFromProjectInformation(ICompositionHost host, NationalInstruments.ProjectExplorer.Design.ProjectInformation projectInformation)
        {
            Author = projectInformation?.Author ?? string.Empty;
            Description = projectInformation?.Description ?? string.Empty;
            OnPropertyChanged(nameof(Author));
            OnPropertyChanged(nameof(Description));
        }

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        protected void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>A group of projects (a content category) of a launcher page.</summary>
    public class LauncherProjectPackEntry
    {
        /// <summary>Initializes a new instance of the <see cref="LauncherProjectPackEntry"/> class.</summary>
        public LauncherProjectPackEntry(string title)
        {
            Title = title;
        }

        /// <summary>Gets the title.</summary>
        public string Title { get; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the identifier.</summary>
        public string Identifier { get; set; }

        /// <summary>Gets or sets the weight that orders the packs.</summary>
        public double Weight { get; set; } = LauncherPageXmlReader.DefaultWeight;

        /// <summary>Gets the projects of the pack.</summary>
        public ObservableCollection<LauncherProjectEntry> Children { get; } = new ObservableCollection<LauncherProjectEntry>();

        /// <summary>Gets the packs nested in the pack.</summary>
        public ObservableCollection<LauncherProjectPackEntry> SubPacks { get; } = new ObservableCollection<LauncherProjectPackEntry>();

        /// <summary>Gets the web pages of the pack.</summary>
        public IList<HyperlinkReference> Hyperlinks { get; } = new List<HyperlinkReference>();

        /// <summary>Gets the videos of the pack.</summary>
        public IList<VideoInformation> Videos { get; } = new List<VideoInformation>();
    }

    /// <summary>The model of a launcher page.</summary>
    public interface ILauncherPageModel
    {
        /// <summary>Gets the page's identifier.</summary>
        string PageIdentifier { get; }

        /// <summary>Gets every project of the page.</summary>
        ObservableCollection<LauncherProjectEntry> Projects { get; }

        /// <summary>Gets the top-level packs of the page.</summary>
        ObservableCollection<LauncherProjectPackEntry> ProjectPacks { get; }

        /// <summary>Gets the leaves of the page (its projects).</summary>
        IEnumerable<LauncherProjectEntry> Leaves { get; }
    }

    /// <summary>The base of launcher page models.</summary>
    public abstract class BaseLauncherPageModel : ILauncherPageModel
    {
        /// <summary>Gets or sets the manager of the composition hosts.</summary>
        [Import]
        public ICompositionHostManager HostManager { get; set; }

        /// <inheritdoc />
        public virtual string PageIdentifier => GetType().FullName;

        /// <inheritdoc />
        public ObservableCollection<LauncherProjectEntry> Projects { get; } = new ObservableCollection<LauncherProjectEntry>();

        /// <inheritdoc />
        public ObservableCollection<LauncherProjectPackEntry> ProjectPacks { get; } = new ObservableCollection<LauncherProjectPackEntry>();

        /// <inheritdoc />
        public IEnumerable<LauncherProjectEntry> Leaves => Projects;

        /// <summary>Adds the packs of a content definition to the page, ordered by weight; project paths are made
        /// absolute against the reader's <see cref="LauncherPageXmlReader.FilePath"/>.</summary>
        public void AddContent(ILauncherPageXmlReader reader)
        {
            var packs = reader.TopLevelProjectPacks;
            if (packs == null)
            {
                return;
            }
            foreach (var pack in packs.Select(element => ReadPack(reader, element)).OrderBy(pack => pack.Weight))
            {
                ProjectPacks.Add(pack);
            }
        }

        private LauncherProjectPackEntry ReadPack(ILauncherPageXmlReader reader, XElement element)
        {
            var pack = new LauncherProjectPackEntry(reader.GetTitle(element))
            {
                Description = reader.GetDescription(element),
                Identifier = reader.GetIdentifier(element),
                Weight = reader.GetWeight(element),
            };
            var words = reader.GetSpecialCaseWords(element).ToList();
            foreach (var reference in reader.GetProjectReferences(element).OrderBy(r => r.Weight))
            {
                var path = reader.FilePath != null && !Path.IsPathRooted(reference.StoragePath)
                    ? Path.GetFullPath(Path.Combine(reader.FilePath, reference.StoragePath))
                    : reference.StoragePath;
                var entry = new LauncherProjectEntry(path) { Identifier = reference.Identifier, Weight = reference.Weight, Description = pack.Description };
                foreach (var word in words)
                {
                    entry.SpecialCaseWords.Add(word);
                }
                pack.Children.Add(entry);
                Projects.Add(entry);
            }
            foreach (var hyperlink in reader.GetHyperlinkReferences(element).OrderBy(h => h.Weight))
            {
                pack.Hyperlinks.Add(hyperlink);
            }
            foreach (var video in reader.GetVideoReferences(element))
            {
                pack.Videos.Add(video);
            }
            foreach (var nested in reader.GetNestedProjectPacks(element) ?? Enumerable.Empty<XElement>())
            {
                pack.SubPacks.Add(ReadPack(reader, nested));
            }
            return pack;
        }
    }
}
