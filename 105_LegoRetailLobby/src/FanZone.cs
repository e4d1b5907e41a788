/*
 * Holds the details of one fan-zone model entry as bindable values: ten strings and an integer
 * index, so a view can show the entry and refresh when a value is replaced. Each property setter
 * stores the value in its field and then calls OnPropertyChanged with the property's own name,
 * which raises PropertyChanged to any subscriber. The constructor fills every field through those
 * same setters, but no handler can be attached before construction finishes, so no event is raised
 * at that point.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// Setters accept any value, including null or the value already held, and raise
    /// PropertyChanged every time; no field is validated or derived from another.
    /// </summary>
    public class FanZone : INotifyPropertyChanged
    {
        #region properties

        private string picture;
        private string modelname;
        private string project;
        private string desc;
        private string thumbnails;
        private string difficulty;
        /// <summary>
        /// Kept as an opaque string; nothing in this class computes it or compares it with
        /// anything.
        /// </summary>
        private string md5hash;
        private string sourcepicture;
        private string sourceproject;
        /// <summary>
        /// A string rather than a number, so any formatting or unit is whatever the caller
        /// supplies.
        /// </summary>
        private string filesize;
        /// <summary>
        /// Set by the constructor's first argument; nothing here checks it for range or uniqueness
        /// among entries.
        /// </summary>
        private int index;

        public string Picture
        {
            get { return picture; }
            set
            {
                picture = value;
                OnPropertyChanged("Picture");
            }
        }

        public string ModelName
        {
            get { return modelname; }
            set
            {
                modelname = value;
                OnPropertyChanged("ModelName");
            }
        }

        public string Project
        {
            get { return project; }
            set
            {
                project = value;
                OnPropertyChanged("Project");
            }
        }

        public string Description
        {
            get { return desc; }
            set
            {
                desc = value;
                OnPropertyChanged("Description");
            }
        }

        public string Thumbnails
        {
            get { return thumbnails; }
            set
            {
                thumbnails = value;
                OnPropertyChanged("Thumbnails");
            }
        }

        public string Difficulty
        {
            get { return difficulty; }
            set
            {
                difficulty = value;
                OnPropertyChanged("Difficulty");
            }
        }

        public string Md5hash
        {
            get { return md5hash; }
            set
            {
                md5hash = value;
                OnPropertyChanged("Md5hash");
            }
        }

        public string SourcePicture
        {
            get { return sourcepicture; }
            set
            {
                sourcepicture = value;
                OnPropertyChanged("SourcePicture");
            }
        }

        public string SourceProject
        {
            get { return sourceproject; }
            set
            {
                sourceproject = value;
                OnPropertyChanged("SourceProject");
            }
        }

        public string FileSize
        {
            get { return filesize; }
            set
            {
                filesize = value;
                OnPropertyChanged("FileSize");
            }
        }

        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                OnPropertyChanged("Index");
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// The filesize parameter comes ninth, before sourcePicture and sourceProject, while the
        /// assignments below set it after them; all three are strings, so a call that passes them
        /// in the wrong order still compiles and stores values in the wrong properties.
        /// </summary>
        public FanZone(
            int index,
            string picture,
            string modelName,
            string project,
            string description,
            string thumbnails,
            string difficulty,
            string md5hash,
            string filesize,
            string sourcePicture,
            string sourceProject)
        {
            Picture = picture;
            ModelName = modelName;
            Project = project;
            Description = description;
            Thumbnails = thumbnails;
            Difficulty = difficulty;
            Md5hash = md5hash;
            SourcePicture = sourcePicture;
            SourceProject = sourceProject;
            FileSize = filesize;
            Index = index;
        }
        #endregion
        #region events

        /// <summary>
        /// Handlers run synchronously inside the setter that changed the value, before that setter
        /// returns.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises a PropertyChanged event for the provided property.
        /// </summary>
        /// <param name="prop">The property that has been changed.</param>
        private void OnPropertyChanged(string prop)
        {
            // The string passed in must match the property name exactly, because bindings look up
            // the changed property by that name; renaming a property without its string leaves
            // bound views showing the old value. With no subscriber the call does nothing.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        #endregion
    }
}
