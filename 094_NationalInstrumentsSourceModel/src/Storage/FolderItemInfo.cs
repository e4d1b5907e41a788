using System.Windows.Media;

namespace NationalInstruments.SourceModel.Storage
{
    public class FolderItemInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderItemInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="isFile">if set to <c>true</c> [is file].</param>
        public FolderItemInfo(string name, bool isFile)
        {
            Name = name;
            IsFile = isFile;
        }

        public string Name { get; set; }

        public bool IsFile { get; set; }

        /// <summary>
        /// Shared static images set up by the first FolderInfo constructed; null until then.
        /// </summary>
        public ImageSource Image 
        { 
            get
            {
                if (IsFile)
                {
                    return FolderInfo.FileImage;
                }
                else
                {
                    return FolderInfo.FolderImage;
                }
            }
        }
    }
}
