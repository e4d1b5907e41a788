using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Internal drag and drop dependency helper. Used to create model in which
	/// originating envoy still requires resolution. 
	/// </summary>
	internal class DragDropPlaceholderDependencyHelper : IQualifiedSource
	{
		private readonly IDragDropPlaceholderModel _model;
		private DependencyCollection _dependencies;

		internal DragDropPlaceholderDependencyHelper(IDragDropPlaceholderModel model)
		{
			_model = model;
			// The check runs after the assignment, but the constructor throws anyway, so no
			// instance is ever left with an invalid model.
			if (!(model is IDelegatingDependencyCollectionOwner))
			{
				throw new System.ArgumentException("model must be a IDelegatingDependencyCollectionOwner", "model");
			}
		}

		/// <inheritdoc />
		public DependencyCollection Dependencies
		{
			get
			{
				// The collection is created only once, and only while the model is attached, still
				// lacks its originating envoy and has a non-empty name; until then Empty is
				// returned and the check is repeated on the next read.
				if (_dependencies == null
					&& _model.Model.State == ElementState.Attached
					&& _model.OriginatingEnvoy == null
					&& _model.OriginatingEnvoyName != QualifiedName.Empty)
				{
					_dependencies = DependencyCollection.CreateReadOnly(new[]
					{
						new DragDropPlaceholderDependency(_model as IQualifiedSource, _model.OriginatingEnvoyName)
					});
				}
				return _dependencies ?? DependencyCollection.Empty;
			}
		}

		/// <inheritdoc />
		IQualifiedScope IQualifiedSource.ParentScope
		{
			get { return null; }
		}

		internal void OnExportsChanged(Envoy envoy, ExportsChangeReason exportsChangeReason)
		{
			if (exportsChangeReason == ExportsChangeReason.EnvoyLoaded
				&& _model.Model.State == ElementState.Attached
				&& _model.OriginatingEnvoy == null)
			{
				//if we have not resolved the originating source
				//set the originating envoy to the resolved envoy
				_model.OriginatingEnvoy = envoy;
				// Referenced envoys count as loaded straight away; other envoys are loaded first,
				// on the UI dispatcher.
				if (envoy.ReferenceDefinition != null)
				{
					//is it a referenced envoy? If so we do not need to load it to find set values
					if (_model.OnOriginatingEnvoyLoadSucceeded != null)
					{
						_model.OnOriginatingEnvoyLoadSucceeded();
					}
				}
				else
				{
					// we do need to load it to find set values
					envoy.BeginLoad((lockedSourceFile, exception) =>
					{
						// A closing project is treated as a failure, with a null exception if the
						// load itself succeeded.
						if (exception != null || lockedSourceFile.Envoy.Project.IsClosing)
						{
							if (_model.OnOriginatingEnvoyLoadFailed != null)
							{
								_model.OnOriginatingEnvoyLoadFailed(exception);
							}
						}
						else if (_model.OnOriginatingEnvoyLoadSucceeded != null)
						{
							_model.OnOriginatingEnvoyLoadSucceeded();
						}
						// The locked source file is released in both branches, after the model has
						// been notified.
						lockedSourceFile.DisposeIfNotNull();
					}, PlatformDispatcher.UIDispatcher);
				}
			}
		}
	}
}
