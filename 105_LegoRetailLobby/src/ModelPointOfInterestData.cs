/*
 * Defines the data objects behind the model and project views. A ModelProject holds a name, file
 * path, integer difficulty and a list of SubEntry items. A ModelRobot ties a ModelProject to the
 * image paths for its display states and to ModelChildData highlights, each a rectangle with a
 * title, text and an action flag. RecentProjectsLoader.Load builds one ModelProject per existing
 * recent file with a single SubEntry, then appends one with a null path and a null list as its
 * browse option.
 */
using System;
using System.Collections.Generic;
using System.Windows;
namespace Lego.Retail.Lobby
{
    /// <summary>
    /// Read-only after construction: each value is set once in the constructor and exposed only
    /// through a getter.
    /// </summary>
    public class SubEntry 
    {
        string _caption;
        public string Caption { get { return _caption; } }
        string _description;
        public string Description { get { return _description; } }
        string _imagePath;
        public string ImagePath { get { return _imagePath; } }
        string _thumbnailPath;
        public string ThumbnailPath { get { return _thumbnailPath; } }
        string _videoPath;
        public string VideoPath { get { return _videoPath; } }

        /// <summary>
        /// Arguments come as caption, description, image, thumbnail, then video path; swapping the
        /// last two strings would still compile but store them in the wrong slots.
        /// </summary>
        public SubEntry(string caption, string description, string imagepath, string thumbnailpath, string videoPath)
        {
            _caption = caption;
            _description = description;
            _imagePath = imagepath;
            _videoPath = videoPath;
            _thumbnailPath = thumbnailpath;
        }
        
    }

    /// <summary>
    /// Each of the nine image paths, one per display state, is stored exactly as passed, with no
    /// check that it exists.
    /// </summary>
    public class ModelRobot
    {
        //Constructor
        public ModelRobot(string _imagepath, string _imagelastpath,string _actionimagepath,string _actionLastImage, string _staticimagepath, string _mouseoverimagepath,
            string _mouseenterimagepath, string _mouseleaveimagepath, string _overlayimagepath, ModelProject _project,ModelChildData[] _highlightdata)
        {
            imagePath = _imagepath;
            imageLastPath = _imagelastpath;
            actionImagePath = _actionimagepath;
            actionLastImagePath = _actionLastImage;
            staticImagePath = _staticimagepath;
            mouseOverImagePath = _mouseoverimagepath;
            mouseEnterImagePath = _mouseenterimagepath;
            mouseLeaveImagePath = _mouseleaveimagepath;
            overlayImagePath = _overlayimagepath;
            project = _project;
            highlightChildData = _highlightdata;
        }
        public string imagePath { get; set; }
        public string imageLastPath { get; set; } 
        public string actionImagePath { get; set; }
        public string actionLastImagePath { get; set; }
        public string staticImagePath { get; set; }
        public string mouseOverImagePath { get; set; }
        public string mouseEnterImagePath { get; set; }
        public string mouseLeaveImagePath { get; set; }
        public string overlayImagePath { get; set; }
        /// <summary>
        /// Public fields, set by the constructor and writable by any caller; the highlight array is
        /// kept as the same reference that was passed in.
        /// </summary>
        public ModelProject project;
        public ModelChildData[] highlightChildData;


    }
    public class ModelChildData
    {
        //Constructor
        public ModelChildData(Rect _pointrect, string _title, string _desc, String _action)
        {
            pointrect = _pointrect;
            title = _title;
            description = _desc;
            // Convert.ToBoolean accepts "True" or "False" in any letter case and turns null into
            // false; any other text throws a FormatException.
            action = Convert.ToBoolean(_action);
        }
        public Rect pointrect { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public bool action { get; set; }
    }
    public class ModelProject
    {
        //Constructor
        public ModelProject(string _projectname, string _projectpath, int _difficultylevel,string _titleimage,List<SubEntry> _subEntries)
        {
            ProjectName = _projectname;
            ProjectPath = _projectpath;
            // Difficulty is a plain int here, unlike the enum in ModelInfo; Load passes 0 for
            // every recent project and for the browse entry.
            DifficultyLevel = _difficultylevel;
            TitleImage = _titleimage;
            subEntries = _subEntries;
        }
        private string projectName;
        private int difficultylevel;
        private string titleimage;
        private string projectPath;
        /// <summary>
        /// Can be null: the browse entry appended by Load passes no list.
        /// </summary>
        public List<SubEntry> subEntries;

        #region Properties
        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }
        public int DifficultyLevel
        {
            get {return difficultylevel;}
            set { difficultylevel = value;}
        }
        public string TitleImage
        {
            get{return titleimage;}
            set{titleimage = value;}
        }
        public string ProjectPath
        {
            get{return projectPath;}
            set {projectPath = value;}
        }
        #endregion
    }

}
