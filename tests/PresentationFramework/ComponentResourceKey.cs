// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 341's SystemDesignResourceKeys holds its style keys in fields of this type, so a test that loads 341's types needs it.
namespace System.Windows
{
    public class ComponentResourceKey
    {
        public ComponentResourceKey(Type typeInTargetAssembly, object resourceId)
        {
            TypeInTargetAssembly = typeInTargetAssembly;
            ResourceId = resourceId;
        }

        public Type TypeInTargetAssembly { get; }

        public object ResourceId { get; }
    }
}
