using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): the cache of a definition that nodes call (a function, a
    // type, a control definition: 309's type and control definition caches, 341's resource cache), which its
    // MethodCallTargetService keeps: the definition's signature and its icon.

    /// <summary>
    /// The cache of a definition that a node calls: its signature and its icon (with the icon's size), and the image
    /// drawn from the icon, kept until the icon changes.
    /// </summary>
    public abstract class MethodCallTargetCache : BasicModelCache
    {
        /// <summary>The name of the exported property whose change tells that the cached icon changed.</summary>
        public const string IconPropertyName = "IconModel";

        private Icon _iconModel;
        private PlatformImage? _cachedIcon;

        /// <summary>Gets the signature of the definition (a method type).</summary>
        public abstract ValriTor Signature { get; }

        /// <summary>Gets or sets the icon of the definition, or null.</summary>
        public Icon IconModel
        {
            get
            {
                return _iconModel;
            }

            set
            {
                if (!ReferenceEquals(_iconModel, value))
                {
                    _iconModel = value;
                    InvalidateCachedIcon();
                    RaisePropertyChanged(nameof(IconModel));
                }
            }
        }

        /// <summary>Gets or sets the width of the icon.</summary>
        public float Width { get; set; }

        /// <summary>Gets or sets the height of the icon.</summary>
        public float Height { get; set; }

        /// <summary>Gets the image of the icon, drawn once from <see cref="IconModel"/> until it is invalidated.</summary>
        /// <returns>The image, or <see cref="PlatformImage.NullImage"/> without an icon.</returns>
        public PlatformImage GetIcon()
        {
            if (_cachedIcon == null)
            {
                _cachedIcon = IconModel?.CreateImage() ?? PlatformImage.NullImage;
            }
            return _cachedIcon.Value;
        }

        /// <summary>Drops the image drawn from the icon, so the next one is drawn from the icon as it is now.</summary>
        public void InvalidateCachedIcon()
        {
            _cachedIcon = null;
        }

        /// <summary>
        /// Fills the cache from the definition: the base marks the cache valid and takes the definition's icon (a copy of
        /// it, with its size) when the definition has one; the kinds of cache add what they cache.
        /// </summary>
        /// <param name="model">The definition.</param>
        protected internal override void InitializeFromModel(Element model)
        {
            var icon = model?.Components.OfType<Icon>().FirstOrDefault();
            var host = Host ?? icon?.Host;
            if (icon?.Model != null && host != null)
            {
                Width = icon.Model.Width;
                Height = icon.Model.Height;
                IconModel = MergeScript.CloneElement(icon, host) as Icon;
            }
            IsValid = true;
        }
    }
}
