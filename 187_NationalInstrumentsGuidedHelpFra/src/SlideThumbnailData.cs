/*
 * Wraps a Slide as a bindable thumbnail node, and the constructor builds a tree of nodes that
 * mirrors the slide's ChildrenSlides recursively. Each child node keeps a reference to its parent
 * node and records the parent's slide as ParentStudentSlide. Thumbnail, SlideNumber and Hilighted
 * raise PropertyChanged only when the value actually changes. Changing Hilighted on a child also
 * makes its parent raise IsStudentOrTeacherHilighted. That lets bindings refresh the parent's
 * computed flag, which is true when the parent or any direct child is highlighted.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Imaging;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.GuidedHelpFramework.ViewModel
{
    public class SlideThumbnailData : INotifyPropertyChanged
    {
        private SlideThumbnailData _parentThumbnailData;
        private WriteableBitmap _thumbnail;
        private string _slideNumber;
        private bool _hilighted;
        public const string IsStudentOrTeacherHilightedPropertyName = "IsStudentOrTeacherHilighted";

        public SlideThumbnailData(Slide parentStudentSlide, SlideThumbnailData parentThumbnailData, Slide slide)
        {
            ParentStudentSlide = parentStudentSlide;

            _parentThumbnailData = parentThumbnailData;
            Slide = slide;
            // The description is one value per line: the size, the template ID, then each template
            // part ID. For example, a template with two parts gives four newline-terminated lines.
            SlideDescription = slide.SlideProperties.GuidedHelpSize.ToString() + "\n" + slide.TemplateData.UniqueID + "\n";
            foreach (var x in slide.TemplateData.TemplateParts)
                SlideDescription += x.UniqueID + "\n";
            foreach (var child in slide.ChildrenSlides)
            {
                // Recursion builds the whole subtree at construction; each child gets this node as
                // its parent and this slide as its ParentStudentSlide.
                ChildrenThumbnails.Add(new SlideThumbnailData(slide, this, child));
            }
        }

        public Slide ParentStudentSlide { get; private set; }

        public Slide Slide { get; private set; }

        public string SlideDescription { get; set; }

        /// <summary>
        /// Retrieve or set the thumbnail.
        /// </summary>
        public WriteableBitmap Thumbnail
        {
            get
            {
                return _thumbnail;
            }
            set
            {
                // Reference comparison, so assigning the same bitmap again raises no notification.
                if (_thumbnail == value)
                    return;
                _thumbnail = value;
                this.RaisePropertyChanged("Thumbnail");
            }
        }

        public string SlideNumber
        {
            get
            {
                return _slideNumber;
            }
            set
            {
                if (_slideNumber == value)
                    return;
                _slideNumber = value;
                this.RaisePropertyChanged("SlideNumber");
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Hilighted", Justification = "TODO")]
        public bool Hilighted
        {
            get
            {
                return _hilighted;
            }
            set
            {
                if (value == _hilighted)
                    return;
                _hilighted = value;
                RaisePropertyChanged("Hilighted");
                // The computed flag depends on Hilighted, so both names are raised together.
                RaisePropertyChanged(IsStudentOrTeacherHilightedPropertyName);
                // Root nodes have no parent; for a child, the parent's computed flag includes this
                // child's value.
                if (_parentThumbnailData == null)
                    return;
                // raise parent
                _parentThumbnailData.RaiseIsStudentOrTeacherHilighted();
            }
        }

        public bool IsStudentOrTeacherHilighted
        {
            get
            {
                // Only direct children are checked, so a highlighted grandchild does not make this
                // true.
                return Hilighted || ChildrenThumbnails.Where(a => a.Hilighted).Any();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Nope this is a special case")]
        public void RaiseIsStudentOrTeacherHilighted()
        {
            RaisePropertyChanged(IsStudentOrTeacherHilightedPropertyName);
        }
    
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public System.Collections.ObjectModel.ObservableCollection<SlideThumbnailData> ChildrenThumbnails
        {
            get
            {
                // Created lazily so the constructor's Add calls have a collection; after setting
                // null, the next get returns a fresh empty one.
                if (_childrenThumbnails == null)
                    _childrenThumbnails = new System.Collections.ObjectModel.ObservableCollection<SlideThumbnailData>();
                return _childrenThumbnails;
            }
            set
            {
                _childrenThumbnails = value;
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<SlideThumbnailData> _childrenThumbnails;

        [SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        [SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        public void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local keeps a handler removed between the check and the call from
            // causing a null invocation.
            var temp = PropertyChanged;
            if (temp != null)
                temp(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
