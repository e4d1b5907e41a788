// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF: a test project that loads a WPF type references it.
// The property-editing types hold fields of type DataTemplate, so without this assembly none of them load.
// Builds compile against the real reference assemblies; this one is only copied beside the tests.
// The launcher's default resources (405) key a template for a view model type by its data type, as WPF's resources do.
namespace System.Windows
{
    public class FrameworkTemplate
    {
        public FrameworkElementFactory VisualTree { get; set; }
    }

    public class DataTemplate : FrameworkTemplate
    {
        public DataTemplate()
        {
        }

        public DataTemplate(object dataType)
        {
            DataType = dataType;
        }

        public object DataType { get; set; }

        public object DataTemplateKey => DataType == null ? null : new DataTemplateKey(DataType);
    }

    public class DataTemplateKey
    {
        public DataTemplateKey(object dataType)
        {
            DataType = dataType;
        }

        public object DataType { get; }

        public override bool Equals(object obj) => obj is DataTemplateKey other && Equals(DataType, other.DataType);

        public override int GetHashCode() => DataType.GetHashCode();
    }

    public class FrameworkElementFactory
    {
        public FrameworkElementFactory(Type type)
        {
            Type = type;
        }

        // 405's studio window builds its template (its content under the drag overlay) with named children.
        public FrameworkElementFactory(Type type, string name)
            : this(type)
        {
        }

        public Type Type { get; }

        public void AppendChild(FrameworkElementFactory child)
        {
        }
    }
}
