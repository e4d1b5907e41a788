/*
 * Holds the display data for one model: title, description, image and video sources, project path
 * and a difficulty level. Public properties read and write private auto-properties, and the
 * seven-argument constructor fills them through those properties; it leaves button text unset, so
 * that value stays null unless assigned later.
 */
using System;

namespace Lego.Retail.Lobby
{
    public class ModelInfo
    {
        private String title { get; set; }
        private string description { get; set; }
        private string overlayimagesource { get; set; }
        private string titleimagesource { get; set; }
        private string videoSource { get; set; }
        private string buttonText { get; set; }
        private string projectPath { get; set; }
        private DifficultyLevel difficultyLevel { get; set; }
        /// <summary>
        /// With this constructor every value stays at its default, so difficultyLevel holds 0,
        /// which names no member of DifficultyLevel.
        /// </summary>
        public ModelInfo()
        {

        }
        public string ModelInfoTitle
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        public string ModelInfoDescription
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        /// <summary>
        /// Shares the overlayimagesource store with ModelInfoOverlayImage, so a write through
        /// either property is read back by both.
        /// </summary>
        public string ModelInfoOverlayImageSource
        {
            get
            {
                return overlayimagesource;
            }
            set
            {
                overlayimagesource = value;
            }
        }
        public string ModelInfoVideoSource
        {
            get
            {
                return videoSource;
            }
            set
            {
                videoSource = value;
            }
        }
        public string ModelInfoButtonText
        {
            get
            {
                return buttonText;
            }
            set
            {
                buttonText = value;
            }
        }
        public string ModelInfoOverlayImage
        {
            get
            {
                return overlayimagesource;
            }
            set
            {
                overlayimagesource = value;
            }
        }
        public string ModelInfoTitleImage
        {
            get
            {
                return titleimagesource;
            }
            set
            {
                titleimagesource = value;
            }
        }
        public string ModelProjectPath
        {
            get
            {
                return projectPath;
            }
            set
            {
                projectPath = value;
            }
        }
        public DifficultyLevel ModelInfoDifficultyLevel
        {
            get
            {
                return difficultyLevel;
            }
            set
            {
                difficultyLevel = value;
            }
        }
        /// <summary>
        /// Parameter order differs from property order: the video source comes third and the title
        /// image sixth, after the project path.
        /// </summary>
        public ModelInfo(string _title, string _desciption, string _videosource, string _overlayImage ,string _projectPath, string _titleImage, int _difficultylevel)
        {
            ModelInfoTitle = _title;
            ModelInfoDescription = _desciption;
            ModelInfoVideoSource = _videosource;
            ModelInfoOverlayImage = _overlayImage;
            ModelInfoTitleImage = _titleImage;
            ModelProjectPath = _projectPath;

            // The int is cast straight to the enum with no range check, so 2 gives Intermediate,
            // while 0 or 5 is kept as a value with no name.
            difficultyLevel = (DifficultyLevel)_difficultylevel;
        }
        /// <summary>
        /// Levels are numbered from 1 to 3, matching the ints the constructor casts.
        /// </summary>
        public enum DifficultyLevel
        {
            Easy = 1,
            Intermediate = 2,
            Difficult = 3
        }
    }

}
