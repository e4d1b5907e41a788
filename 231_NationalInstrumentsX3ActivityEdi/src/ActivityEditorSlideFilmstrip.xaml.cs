using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// This is the control that shows either the student or teacher version of the filmstrip.
    /// </summary>
    public partial class ActivityEditorSlideFilmstrip : UserControl
    {
        /// <summary>
        /// TeacherVersionProperty
        /// </summary>
        public static readonly DependencyProperty TeacherVersionProperty = DependencyProperty.Register("TeacherVersion", typeof(bool?), typeof(ActivityEditorSlideFilmstrip), new PropertyMetadata(null, new PropertyChangedCallback(UpdateFilmstrip)));

        /// <summary>
        /// This processes different values of TeacherVersion, and swaps out the user controls accordingly
        /// </summary>
        /// <param name="dependencyObject">the filmstrip control whose TeacherVersion changed</param>
        /// <param name="e">the change of the TeacherVersion value, a nullable boolean</param>
        public static void UpdateFilmstrip(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ActivityEditorSlideFilmstrip c = (ActivityEditorSlideFilmstrip)dependencyObject;
            // A null TeacherVersion leaves whichever filmstrip is already showing in place.
            if (e.OldValue != e.NewValue && e.NewValue != null)
            {
                // The old filmstrip is thrown away and a new one is built each time the mode
                // changes.
                c.LayoutRoot.Children.Clear();
                if ((bool)e.NewValue)
                {
                    //It's teacher
                    c.LayoutRoot.Children.Add(new ActivityEditorTeacherSlideFilmstrip());
                }
                else
                {
                    //It's Student
                    c.LayoutRoot.Children.Add(new ActivityEditorStudentSlideFilmstrip());
                }
            }
        }

        /// <summary>
        /// constructs an editor slide filmstrip
        /// </summary>
        public ActivityEditorSlideFilmstrip()
        {
            InitializeComponent();

            // The mode comes from the inherited DataContext's TeacherVersion, so the child
            // filmstrip is only created once that binding produces a non-null value.
            this.SetBinding(ActivityEditorSlideFilmstrip.TeacherVersionProperty, new Binding("TeacherVersion"));
        }
    }
}
