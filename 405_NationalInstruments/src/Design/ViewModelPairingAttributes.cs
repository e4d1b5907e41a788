using System;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the pairing of a model type with the view model type that shows it, which
    // 362's view models state on their classes (its range limit and colour box view models). The view models are made
    // by their part's ViewModelProvider (362's ControlsViewModelProvider pairs the same types); the attributes record
    // the pairing on the view model class.

    /// <summary>
    /// States that a visual model type is shown by a view model type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class VisualModelViewModelPairingAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisualModelViewModelPairingAttribute"/> class.
        /// </summary>
        /// <param name="modelType">The model type.</param>
        /// <param name="viewModelType">The view model type that shows it.</param>
        public VisualModelViewModelPairingAttribute(Type modelType, Type viewModelType)
        {
            ModelType = modelType;
            ViewModelType = viewModelType;
        }

        /// <summary>Gets the model type.</summary>
        public Type ModelType { get; }

        /// <summary>Gets the view model type that shows it.</summary>
        public Type ViewModelType { get; }
    }

    /// <summary>
    /// States that a model type is shown by a view model type in every editor that shows it (a model shared by the
    /// editors, such as a graph's range limit).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class SharedModelPairingAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SharedModelPairingAttribute"/> class.
        /// </summary>
        /// <param name="modelType">The model type.</param>
        /// <param name="viewModelType">The view model type that shows it.</param>
        public SharedModelPairingAttribute(Type modelType, Type viewModelType)
        {
            ModelType = modelType;
            ViewModelType = viewModelType;
        }

        /// <summary>Gets the model type.</summary>
        public Type ModelType { get; }

        /// <summary>Gets the view model type that shows it.</summary>
        public Type ViewModelType { get; }
    }

    /// <summary>
    /// Marks a view model class as one its part's view model factory makes for its paired model type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportViewModelFactoryAttribute : Attribute
    {
    }
}
