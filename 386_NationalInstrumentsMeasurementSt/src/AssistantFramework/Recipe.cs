using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using NationalInstruments.MeasurementStudio.Max;
using NationalInstruments.MeasurementStudio.Text;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
	/// <summary>
	/// Represents a recipe.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = Config.PublicKey)]
	public class Recipe
	{
        /// <summary>
        /// Specifies the subfolder, relative to the MAX assistant directory, that holds
        /// the recipe libraries of DAQ Assistant tasks.
        /// </summary>
        private const string DaqAssistantSubDir = @"DAQ Assistant\codeGen\VS2012\";
        /// <summary>
        /// These arrays are filled once by TranslateRecipe and handed out by reference through the
        /// properties.
        /// </summary>
        Template[] _templates;
		Parameter[] _inParameters;
		Parameter[] _outParameters;
		/// <summary>
		/// The native memory is not owned or freed here. It must stay valid for as long as callers
		/// use RecipePtr.
		/// </summary>
		IntPtr _recipePtr;

		#region mxwGenerateCodeRecipe, mxwCodeTemplates structures and types

		/// <summary>
		/// Represents a template.
		/// </summary>
		unsafe struct mxwCodeTemplate
		{
			/// <summary>
			/// These structs are overlaid directly on native memory. Field order, types and sizes
			/// must match the native layout exactly, or every later field and array stride is
			/// misread. structSize is never checked.
			/// </summary>
			public uint structSize;
			public IntPtr libraryName;
			public IntPtr templateName;
			public IntPtr values;
			public IntPtr links;
			public uint numValues;
			public uint numLinks;
		}

		/// <summary>
		/// Represents the template's links.
		/// </summary>
		unsafe struct mxwCodeTemplateLink
		{
			/// <summary>
			/// The link index is signed, unlike the parameter templateIndex, and is passed to
			/// TemplateLink unchanged.
			/// </summary>
			public uint structSize;
			public IntPtr linkFromName;
			public int linkFromTemplateIndex;
			public IntPtr linkToName;
		}

		/// <summary>
		/// Represents the template's parameters.
		/// </summary>
		unsafe struct mxwCodeTemplateParameter
		{
			/// <summary>
			/// templateIndex is unsigned natively and is cast to int when a Parameter is built.
			/// </summary>
			public uint structSize;
			public IntPtr parameterName;
			public IntPtr linkName;
			public uint templateIndex;
		}

		/// <summary>
		/// Represents the template's values.
		/// </summary>
		unsafe struct mxwCodeTemplateValue
		{
			/// <summary>
			/// value points to a native VARIANT, which is read with
			/// Marshal.GetObjectForNativeVariant.
			/// </summary>
			public uint structSize;
			public IntPtr name;
			public IntPtr value;
		}
		
		/// <summary>
		/// Represents the generate code recipe structure. Will be referenced
		/// by the recipe pointer (_recipePtr).
		/// </summary>
		unsafe struct mxwGenerateCodeRecipe
		{
			/// <summary>
			/// The templates, outputs and inputs arrays are indexed up to their matching counts. A
			/// count of zero yields an empty array, and the pointer is then never dereferenced.
			/// </summary>
			public uint structSize;
			public IntPtr templates;
			public IntPtr outputs;
			public IntPtr inputs;
			public uint templateCount;
			public uint outputCount;
			public uint inputCount;
		}
		#endregion
		
		/// <summary>
		/// Initializes a new instance of the Recipe class using the specified 
		/// recipe pointer.
		/// </summary>
		/// <param name="recipePtr">An <see cref="IntPtr"/> to the recipe structure.</param>
		public Recipe(IntPtr recipePtr)
		{
			// The zero check comes before translation, so a null pointer fails with a parameter
			// error instead of an access violation.
			ParameterCheck.ValidateNotZero(recipePtr, "recipePtr");
			_recipePtr = recipePtr;
			// All names are read as null-terminated UTF-16 strings. Variant values of type uint
			// are converted to int with the invariant culture, and a value above int.MaxValue
			// throws OverflowException. Links are built with the to-name first and the from-name
			// second. Any exception thrown here leaves the instance unconstructed.
			TranslateRecipe(recipePtr);
		}

		/// <summary>
		/// Gets the pointer to the unmanaged recipe memory.
		/// </summary>
		public IntPtr RecipePtr
		{
			get { return _recipePtr; }
		}
		/// <summary>
		/// Gets a reference to an array of templates in the mxb library.
		/// </summary>
		public Template[] Templates
		{
			get { return _templates; }
		}
		/// <summary>
		/// Gets a reference to an array of input parameters to the mxb.
		/// </summary>
		public Parameter[] InParameters
		{
			get { return _inParameters; }
		}
		/// <summary>
		/// Gets a reference to an array of output parameters from the mxb.
		/// </summary>
		public Parameter[] OutParameters
		{
			get { return _outParameters; }
		}

		/// <summary>
        /// Determines the library path from the first template in the Templates property. For the
        /// DAQmx assistant task styles, the library's file name is combined with the MAX assistant directory.
		/// </summary>
        /// <param name="taskStyle">A <see cref="Guid"/> specifying a task style.</param>
        /// <returns>A <see cref="string"/> containing the full path to the library name from the Templates
		/// property.</returns>
		/// <seealso cref="Max.Config"/>
        public string GetLibrary( Guid taskStyle )
        {
            // This uses only the first template's library. With no templates it is an empty
            // string, so GetFileName also gives an empty string.
            string libraryPath = GetLibrary();

            string fileName = Path.GetFileName(libraryPath);

            // The trailing backslash is ensured first, so joining the parts by plain concatenation
            // still produces a valid path.
            string maxPath = StringUtility.EnsureTrailingBackslash(Max.Config.MaxAssistantDirectory);

            // Only these two task styles are redirected to the assistant folder. Every other style
            // keeps the path stored in the recipe.
            if((taskStyle == TaskStyle.MeasurementStudio.DaqmxAssistantMax)
                || (taskStyle == TaskStyle.MeasurementStudio.DaqmxAssistantBlob))
            {

                // Example: a stored path of C:\x\task.mxb becomes <MAX assistant dir>\DAQ
                // Assistant\codeGen\VS2012\task.mxb.
                libraryPath = maxPath + DaqAssistantSubDir + fileName;
            }

            return libraryPath;
        }

        /// <summary>
        /// Returns the first file path from all the paths contained in the
		/// Templates property.
        /// </summary>
        /// <returns>A <see cref="string"/> containing the full path to the library name from the Templates
		/// property.</returns>
        public string GetLibrary()
        {
            string libraryPath = string.Empty;

            // Templates is set in the constructor and is never null, so only an empty recipe falls
            // through to string.Empty.
            if (Templates.Length > 0)
            {
                libraryPath = Templates[0].Library;
            }

            return libraryPath;
        }

		/// <summary>
		/// Translates the mxwGenerateCodeRecipe pointer.
		/// </summary>
		/// <param name="recipePtr">The A <see cref="IntPtr"/> to the recipe structure.</param>
		unsafe void TranslateRecipe(IntPtr recipePtr)
		{
			ParameterCheck.ValidateNotZero(recipePtr, "recipePtr");

			//Dereference the recipe
			mxwGenerateCodeRecipe* pRecipe = (mxwGenerateCodeRecipe*) recipePtr.ToPointer();
			
			
			//Create the templates array to be the size of the template count
			_templates = new Template[pRecipe->templateCount];
			
			//Iterate through the templates
			for (int i = 0; i < (int)pRecipe->templateCount; i++)
			{
				//Read the template at index i of the templates array
				mxwCodeTemplate pTemplate = ((mxwCodeTemplate*) pRecipe->templates.ToPointer())[i];
				
				//Create a template values array of the restored size
				TemplateValue[] templateValues = new TemplateValue[pTemplate.numValues];

				//Iterate through the template values
				for (int j = 0; j < (int)pTemplate.numValues; j++)
				{
					//Resolve the associated template value pointer
					mxwCodeTemplateValue pTemplateValue = 
						((mxwCodeTemplateValue*) pTemplate.values.ToPointer())[j];
					
					//Determine the template value's name
					string tValName = new string((char*) pTemplateValue.name.ToPointer());

					//Determine the template value's value
					object tValValue = Marshal.GetObjectForNativeVariant(pTemplateValue.value);

                    //If tValValue is of uint type, we convert it into int type.
                    if (tValValue is uint)
                        tValValue = Convert.ChangeType(tValValue, TypeCode.Int32, CultureInfo.InvariantCulture);
			
					//Set template values array to template value
					templateValues[j] = new TemplateValue(tValName, tValValue);
				}
				
				//Create a template links parameter to the restored link count
				TemplateLink[] templateLinks = new TemplateLink[pTemplate.numLinks];

				//Iterate through the template links
				for (int j = 0; j < pTemplate.numLinks; j++)
				{
					//Read the link at index j of the links array
					mxwCodeTemplateLink pTemplateLink = 
						((mxwCodeTemplateLink*) pTemplate.links.ToPointer())[j];

					//Determine the template link's from name
					string templateLinkFrom = 
						new string((char*) pTemplateLink.linkFromName.ToPointer());

					//Determine the template link's to name
					string templateLinkTo = 
						new string((char*) pTemplateLink.linkToName.ToPointer());

					//Set the template links array to the provided template link
					templateLinks[j] =
						new TemplateLink(templateLinkTo, templateLinkFrom,
							pTemplateLink.linkFromTemplateIndex);
				}

				//Store the fully qualified library name at the restored templates library
				//name
				string libName = new string((char*) pTemplate.libraryName.ToPointer());
				
				//Store the template name at the restored templates template name
				string tName = new string((char*) pTemplate.templateName.ToPointer());
				
				//Create the restored template and set it to the indexical entry in the
				//templates array
				_templates[i] = new Template(libName, tName, templateValues, templateLinks);
			} //End recreating templates loop

			//Create a recovery array for the recipe's indexed output parameters
			_outParameters = new Parameter[pRecipe->outputCount]; 
			
			//Recreate each of the recipe's output parameters
			for(int i = 0; i < (long)pRecipe->outputCount; i++)	
			{
				//Reference the indexed output parameter pointer
				mxwCodeTemplateParameter pOutput =
					((mxwCodeTemplateParameter*) pRecipe->outputs.ToPointer())[i];
				
				//Restore the output parameter name
				string outputParameterName = 
					new string((char*) pOutput.parameterName.ToPointer());
				
				//Restore the output param link name
				string outputLinkName = 
					new string((char*) pOutput.linkName.ToPointer());
				
				//Set the output parameter array to the restored output parameter index
				_outParameters[i] = new Parameter(outputParameterName, outputLinkName,
					(int) pOutput.templateIndex);
			} //End recovering out parameters loop
			
			//Create a recovery array for the recipe's indexed input parameters
			_inParameters = new Parameter[pRecipe->inputCount];
			
			//Recreate each of the recipe's input parameters
			for(int i = 0; i < (long) pRecipe->inputCount; i++)
			{
				//Reference the indexed input parameter pointer
				mxwCodeTemplateParameter pInput =
					((mxwCodeTemplateParameter *) pRecipe->inputs.ToPointer())[i];
				
				//Restore the input parameter name
				string inputParameterName = 
					new string((char*) pInput.parameterName.ToPointer());
				
				//Restore the input param link name
				string inputLinkName = 
					new string((char*) pInput.linkName.ToPointer());
				
				//Set the input parameter array to the restored input parameter index
				_inParameters[i] = new Parameter(inputParameterName, inputLinkName,
					(int) pInput.templateIndex);
			} //End recovering in parameters loop
		}
	}
}
