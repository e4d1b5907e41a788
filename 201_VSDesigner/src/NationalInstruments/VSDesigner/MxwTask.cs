using System;
using System.Runtime.InteropServices;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;

using NationalInstruments.VSDesigner.VS;
using static NationalInstruments.VSDesigner.VS.VsProject;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.CodeGeneration;
using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.VSDesigner.DLLs;

namespace NationalInstruments.VSDesigner
{
    [CLSCompliant(false)]
    public class MxwTask : IDisposable
    {
        private IntPtr tHandle;

        private IntPtr hWnd;

        private Win32Dll.RECT rc;

        private bool disposed = false;

        #region Constructors, Destructor and Dispose
        //
        // Create an instance of the MxA task editor.
        //
        public MxwTask()
        {
            MxwTaskLibrary.EnsureInstance();
        }

        //
        // Create an instance of the MxA task editor with the specified data.
        //
        public MxwTask(byte[] blob)
        {
            MxwTaskLibrary.EnsureInstance();
            LoadFromBlob(blob);
        }

        //
        // Create an instance of the MxA task editor with the specified ID
        // and specified style.
        //
        public MxwTask(Guid id, Guid style)
        {
            MxwTaskLibrary.EnsureInstance();
            Create(id, style);
        }


        //
        // Destructor called during garbage collection, so shouldn't
        // be referencing other managed objects.
        //
        ~MxwTask()
        {
            Dispose(true);
        }

        //
        // Dispose method cleans up used resources.
        //
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                Close();
            }
            disposed = true;
        }

        #endregion

        #region Expose methods and properties

        //
        // Handle to the window the we may be editing.
        //
        public IntPtr WindowHandle
        {
            get { return hWnd; }
        }
        //
        // Are we holding onto a pointer to MxA task editor API object.
        //
        public bool Valid
        {
            get
            {
                if (tHandle == IntPtr.Zero)
                    return false;

                return true;
            }
        }

        //
        //  Does the selected method require any configuration, is this
        //  MxW clean.
        //  
        public bool Clean
        {
            get
            {
                bool isClean = false;
                int hr = MxwTaskLibrary.MxwTaskIsClean(tHandle);
                if (hr > 1 || hr < 0)
                {
                    ErrorCheck(hr, IntPtr.Zero);
                }
                if (hr == 0)
                {
                    isClean = true;
                }
                return isClean;
            }
        }

        //
        //  Does the selected method have any children, is this MxW empty.
        //  A part from the root node.
        //  
        public bool Empty
        {
            get
            {
                bool isEmpty = false;
                int hr = MxwTaskLibrary.MxwTaskIsEmpty(tHandle);
                if (hr > 1 || hr < 0)
                {
                    ErrorCheck(hr, IntPtr.Zero);
                }
                if (hr == 0)
                {
                    isEmpty = true;
                }
                return isEmpty;
            }
        }

        //
        // Does this task editor allow changes? All of the OAAsts allow changes.
        // WaveForm and DigitalPattern OAAs currently do not allow changes.
        //
        public bool CanModify
        {
            get
            {
                bool canModify = false;
                int hr = MxwTaskLibrary.MxwTaskCanModifyTask(tHandle);
                if (hr > 1 || hr < 0)
                {
                    ErrorCheck(hr, IntPtr.Zero);
                }
                if (hr == 0)
                {
                    canModify = true;
                }
                return canModify;
            }
        }
        #endregion

        #region Internal Corba data
        public class TaskStyle
        {
            public static Guid DAQmxAssistant;
            public static Guid VisaNSIIOAssistant;
            public static Guid Brasarex2IIOAssistant;
            public static Guid CVIIIOAAssistant;
            private TaskStyle() { }
        }

        public class CodeStyle
        {
            public static Guid mStudioCodeStyle;
            public static Guid mstudioExampleCodeStyle;
            private CodeStyle() { }
        }
        #endregion

        #region MxW exception
        public class MxwException : Exception
        {
            private IntPtr info;

            public MxwException(IntPtr info)
            {
                this.info = info;
            }

            public IntPtr Info
            {
                get { return this.info; }
            }
        }
        #endregion

        #region CheckErrors - Check for errors and exceptions returned by MxA task editor API functions.
        private void ErrorCheck(int hr, IntPtr hrInfo)
        {
            //
            //  The task editor specific to E Series loads by default only if
            //  model is E series.  It is loaded otherwise.
            //
            if (hr == unchecked((int)0x80040102))
            {
                throw new MStudioException(Resources2.RootKeys.TwelfthGroupKeys.Text03);
            }

            if (hrInfo == IntPtr.Zero)
                hrInfo = IsExceptionPresent();

            //
            // Check for MxW exceptions.
            //
            Object objInfo = Marshal.PtrToStructure(hrInfo, typeof(MxwTaskLibrary.TaskInfoRecord));
            if (((MxwTaskLibrary.TaskInfoRecord)objInfo).Count != 0)
                throw new MxwException(hrInfo);

            //
            // Cleanup intermediate IBER_Info object.
            //
            MxwTaskLibrary.MxwCleanupMsgInfo(hrInfo);

            //
            // Check the hresult.
            //
            Marshal.ThrowExceptionForHR(hr);
        }

        private IntPtr IsExceptionPresent()
        {
            Int32 result;
            Byte[] uniqueKey;
            Int32 hrOfInfo;
            IntPtr info;

            Guid emptyGuid = System.Guid.Empty;
            uniqueKey = emptyGuid.ToByteArray();

            MxwTaskLibrary.MxwCreateMsgInfo(out info);

            int hr = MxwTaskLibrary.MxwTaskGetCurrentErrorState(tHandle, out result, out uniqueKey , out hrOfInfo, out info);
            if (hr != 0)
                ErrorCheck(hr, info);

            return info;
        }

        public static void DisplayErrorInfo(string title, string intro, IntPtr info)
        {
            MxwTaskLibrary.MxwDisplayErrorDlg(title, intro, info, VsDTE.WindowHandle.Handle.ToInt32());
            MxwTaskLibrary.MxwCleanupMsgInfo(info);
        }
        #endregion

        #region Exposed BER methods and properties - These methods are the only methods and properties exposed to
        // the core MxA task editor.

        //
        // Close the MxA task editor.
        //
        public void Close()
        {
            // Close Edit window if one is open
            CloseWindow();

            if (tHandle != IntPtr.Zero)
            {
                MxwTaskLibrary.MxwTaskRelease(tHandle);
                tHandle = IntPtr.Zero;
            }
        }

        //
        // Create an MxA task editor with the specified ID (GUID) and specified style 
        // (Corba IGUID).
        //
        public bool Create(Guid style, WindowHandle parent)
        {
            IntPtr info;
            MxwTaskLibrary.MxwCreateMsgInfo(out info);

            int hr = MxwTaskLibrary.MxwCreateNewTask(style.ToByteArray(), parent.Handle, 0, out tHandle, info);
            if (hr != 0 && hr != 1)
                ErrorCheck(hr, info);

            MxwTaskLibrary.MxwCleanupMsgInfo(info);

            if (hr == 1)
                return false;
            return true;
        }

        //
        // Create an MxA task editor with the specified ID (GUID) and specified style 
        // (Corba IGUID).
        //
        private void Create(Guid id, Guid style)
        {
            Close();
            IntPtr info;
            MxwTaskLibrary.MxwCreateMsgInfo(out info);
            int hr = MxwTaskLibrary.MxwCreateCopyOfMXSTask(IntPtr.Zero, id.ToByteArray(), out tHandle, info);
            if (hr != 0)
                ErrorCheck(hr, info);
            MxwTaskLibrary.MxwCleanupMsgInfo(info);
            SetActiveStyleID(style);
        }

        public void LoadFromBlob(byte[] buffer)
        {
            Close();
            IntPtr info;
            MxwTaskLibrary.MxwCreateMsgInfo(out info);

            int hr = MxwTaskLibrary.MxwLoadTaskFromBlob(buffer, buffer.Length, out tHandle, info);
            if (hr != 0)
                ErrorCheck(hr, info);

            // Fix for CAR 113386 - we changed styles once, and everybody upgraded.  Old styles
            // in other shipped versions of mStudio need to be handled correctly for forward
            // compatibility.
            Guid taskStyle = GetActiveStyleID();
            if (taskStyle == TaskStyle.CVIIIOAAssistant)
            {
                SetActiveStyleID(TaskStyle.VisaNSIIOAssistant);
            }

            MxwTaskLibrary.MxwCleanupMsgInfo(info);
        }

        //
        // Create an MxA task editor with the specified ID (GUID) and specified style 
        // (Corba IGUID).
        // consider the fact that an empty constructor will return an IID_NULL.
        //
        private void Create(Guid style)
        {
            Close();
            IntPtr info;
            MxwTaskLibrary.MxwCreateMsgInfo(out info);
            int hr = MxwTaskLibrary.MxwLoadTask(IntPtr.Zero, style.ToByteArray(), out tHandle, info);
            if (hr != 0)
                ErrorCheck(hr, info);
            MxwTaskLibrary.MxwCleanupMsgInfo(info);
        }

        //
        // Brings up the Task Editor GUI.
        //
        public void Edit(IntPtr parent, bool childWindow, bool synchronous, bool actAsDlg)
        {
            int hr = MxwTaskLibrary.MxwEditTask(out tHandle, parent, childWindow, synchronous, actAsDlg, out this.hWnd);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
        }

        //
        // This method sets the name of the loaded task. Call before call to edit, if you want
        // the window to appear with a specific name immediately.
        //
        public void SetName(string name)
        {
            int hr = MxwTaskLibrary.MxwTaskSetName(tHandle, name);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
        }

        //
        // Commit the changes made with the MxA task editor.
        //
        public void Commit()
        {
            int hr = MxwTaskLibrary.MxwTaskCommit(tHandle, true);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
        }


        //
        // Capture changes made with the MxA task editor.
        // Note: we could mark this method private and have MxA call it rather than exposing it.
        //
        public IntPtr GetRecipe(Guid type)
        {
            IntPtr rs;
            int hr = MxwTaskLibrary.MxwTaskGetCodeGenerationRecipe(tHandle, type.ToByteArray(), out rs);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
            return rs;
        }

        public void CleanupCodeGenerationRecipe(IntPtr rs)
        {
            MxwTaskLibrary.MxwCleanupCodeGenerationRecipe(rs);
        }

        //
        // Get the MxA task editor recipe.  This is different than GetRecipe.
        // consider this while comparing implementation of methods. 
        // GetRecipe wraps the functionality in NationalInstruments.VSDesigner.CodeGeneration mechanism.
        // 
        public byte[] GetBlob()
        {
            IntPtr blob;
            int length = 0;
            int hr = MxwTaskLibrary.MxwGetTaskBlob(tHandle, out blob, out length);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);

            // Copy the marshalled data into a managed byte array.
            byte[] buffer = new byte[length];
            Marshal.Copy(blob, buffer, 0, length);
            hr = MxwTaskLibrary.MxwCleanupTaskBlob(blob);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
            return buffer;
        }

        public void SetActiveStyleID(Guid style)
        {
            int hr = MxwTaskLibrary.MxwTaskSetActiveStyle(tHandle, ref style);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
        }

        public Guid GetActiveStyleID()
        {
            Guid style = System.Guid.Empty;
            int hr = MxwTaskLibrary.MxwTaskGetActiveStyleId(tHandle, ref style);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
            return style;
        }

        public bool OnDialogOK()
        {
            // If the return code is NERR_Cancel, return false, since we need to know that.
            int hr = MxwTaskLibrary.MxwDoDlgOk(tHandle);
            if (hr == 0) return true;
            else return false;
        }

        public void OnDialogCancel()
        {
            int hr = MxwTaskLibrary.MxwDoDlgCancel(tHandle);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
        }

        public void WaitForExecutionComplete(short timeout)
        {
            int hr = MxwTaskLibrary.MxwTaskWaitForExecutionComplete(tHandle, timeout);
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
        }
        #endregion

        #region Window manipilation methods
        //
        // Manipulate the MxW editor window locaton.
        //
        public void MoveWindow(int top, int left, int width, int height)
        {
            if (this.hWnd == IntPtr.Zero)
            {
                return;
            }
            rc.top = top;
            rc.left = left;
            rc.right = width;
            rc.bottom = height;

            bool status = Win32Dll.MoveWindow(this.hWnd, left, top, width, height, true);
            if (status == false)
            {
                Marshal.ThrowExceptionForHR( Marshal.GetHRForLastWin32Error() );
            }
            UpdateWindow();
         }

        //
        // Close or hide the MxW editor window.
        //
        public void CloseWindow()
        {
            if (this.hWnd == IntPtr.Zero)
            {
                return;
            }

            int hr = MxwTaskLibrary.MxwCloseAsyncTaskEditor(this.hWnd.ToInt32());
            if (hr != 0) ErrorCheck(hr, IntPtr.Zero);
            this.hWnd = IntPtr.Zero;
        }

        //
        // Set the focus to the MxW editor window.
        //
        public void SetFocus()
        {
            if (this.hWnd == IntPtr.Zero)
            {
                return;
            }

            int result = Win32Dll.SetFocus(this.hWnd);
            if (result < 0)
            {
                Marshal.ThrowExceptionForHR( Marshal.GetHRForLastWin32Error() );
            }
        }

        //
        // Update MxW editor window.
        //
        public void UpdateWindow()
        {
            if (this.hWnd == IntPtr.Zero)
            {
                return;
            }
            int result = Win32Dll.InvalidateRect(this.hWnd, ref rc, true); 
            if (result == 0)
            {
                Marshal.ThrowExceptionForHR( Marshal.GetHRForLastWin32Error() );
            }

            result = Win32Dll.UpdateWindow(this.hWnd);
            if (result == 0)
            {
                Marshal.ThrowExceptionForHR( Marshal.GetHRForLastWin32Error() );
            }
        }

        #endregion

        #region Code Generation Methods
        SourceCodeGenerator GetCodeGenerator(ProjectType outputCodeType, CodeGeneratorOptions options)
        {
            SourceCodeGenerator g = null;
            Guid taskStyle = this.GetActiveStyleID();
            if (taskStyle == TaskStyle.Brasarex2IIOAssistant || taskStyle == TaskStyle.VisaNSIIOAssistant)
            {
                g = new SourceCodeGenerator(outputCodeType, options);
            }
            else if ( taskStyle == TaskStyle.DAQmxAssistant && File.Exists(Config.CommonDirectory+"DAQmxAsstCodeGen.dll"))
            {
                Assembly dyDaqmxTaskCodeGen = Assembly.LoadFrom(Config.CommonDirectory + "DAQmxAsstCodeGen.dll");
                object[] args = new object[2]{outputCodeType, options};
                object daqmxCodeGenObject = dyDaqmxTaskCodeGen.CreateInstance(
                    "NationalInstruments.VSDesigner.CodeGeneration.DAQmxSourceCodeGenerator", false, BindingFlags.Default,
                    null, args, null, null);
                g = daqmxCodeGenObject as SourceCodeGenerator;
            }
            return g;

        }

        //
        // Returns an empty string if an error occurs, or if the block diagram
        // can not produce source code.
        //

        public string GetSourceCode(Guid style, ProjectType type, string className, string namespaceName, CodeGeneratorOptions generatorOptions)
        {
            StringBuilder generatedCode = new StringBuilder();
            IntPtr recipe = IntPtr.Zero;
            try
            {
                recipe = GetRecipe(style);
                SourceCodeGenerator g = this.GetCodeGenerator(type, generatorOptions);
                if(g == null)
                {
                    throw new MStudioException(Resources2.RootKeys.NineteenthGroupKeys.Text03);
                }

                AddLicense(generatedCode, g);

                generatedCode = generatedCode.Append(g.GeneratateSourceCode(recipe, className, namespaceName));

		generatedCode.Replace(Resources2.RootKeys.TwentiethGroupKeys.Text05, Resources2.RootKeys.TwentiethGroupKeys.Text06);

            }
            finally
            {
                if (recipe != IntPtr.Zero) CleanupCodeGenerationRecipe(recipe);
            }
            return generatedCode.ToString();
        }

        private void AddLicense(StringBuilder generatedCode, SourceCodeGenerator g)
        {
            if (LicenseManager.License is EvaluationLicense || LicenseManager.License is BetaLicense || (!LicenseManager.Licensed) )
            {
                generatedCode = generatedCode.Append(g.GenerateStatementCode(new CodeCommentStatement(Resources2.RootKeys.TwentiethGroupKeys.Text01)));
                generatedCode = generatedCode.Append(g.GenerateStatementCode(new CodeCommentStatement(Resources2.RootKeys.TwentiethGroupKeys.Text02)));
                generatedCode = generatedCode.Append(g.GenerateStatementCode(new CodeCommentStatement(Resources2.RootKeys.TwentiethGroupKeys.Text03)));
                generatedCode = generatedCode.Append(g.GenerateStatementCode(new CodeCommentStatement(Resources2.RootKeys.TwentiethGroupKeys.Text04)));
            }
        }

	private CodeMemberMethod GetCodeMemberMethod(CodeCompileUnit codeBody, string methodName)
	{
		if(codeBody == null || methodName == null)
		{
			return null;
		}

		CodeNamespace codeBodyNamespace = codeBody.Namespaces[0];
		CodeTypeDeclaration task = codeBodyNamespace.Types[0];
		CodeMemberMethod method = null;
		foreach(CodeTypeMember member in task.Members) 
		{
			if(member is CodeMemberMethod && member.Name == methodName)
			{
				method = member as CodeMemberMethod;
				break;
			}
		}

		return method;
	}

        //
        // Get informaton from the code body to create an example based on this code.
        //
        public string GetExampleCodeInfo(CodeStatementCollection statements, out string exampleCodeTemplateName, StringDictionary substitutions)
        {


            exampleCodeTemplateName = null;

            if (statements == null) 
            {
                return null;
            }

            foreach (CodeStatement s in statements) 
            {

                if (s is CodeVariableDeclarationStatement)
                {

			CodeVariableDeclarationStatement decl = s as CodeVariableDeclarationStatement;
			string id = decl.Name;

                    if (id == StringDecoder.Decode(".?7*6;.?\u0014;7?"))
                    {

                        CodePrimitiveExpression cpe = decl.InitExpression as CodePrimitiveExpression;
                        exampleCodeTemplateName = cpe.Value as string;

                    }
                    else
                    {

                        CodePrimitiveExpression cpe = decl.InitExpression as CodePrimitiveExpression;
                        if (cpe != null)
                        {
                            cpe.Value.ToString();
                            substitutions.Add(id, cpe.Value.ToString());
                        }

                    }
		}

            }
            return null;



        }


        //
        // Returns an empty string if an error occurs, or if the block diagram
        // can not produce source code.
        //

        public string GetExampleCodeInfo(Guid style, ProjectType type, string className, string namespaceName, CodeGeneratorOptions generatorOptions, out string exampleCodeTemplateName, StringDictionary substitutions)
        {

            IntPtr recipe = IntPtr.Zero;
            exampleCodeTemplateName = null;

            try
            {
                recipe = GetRecipe(style);
                SourceCodeGenerator g = this.GetCodeGenerator(type, generatorOptions);

                CodeCompileUnit codeBody = g.GetCodeCompileUnit(recipe, className, namespaceName);
                if (codeBody == null) { return null; }

                CodeMemberMethod method = GetCodeMemberMethod(codeBody, g.RunMethodName);
                if (method == null) { return null; }

                this.GetExampleCodeInfo(method.Statements, out exampleCodeTemplateName, substitutions);
            }
            finally
            {
                if (recipe != IntPtr.Zero) CleanupCodeGenerationRecipe(recipe);
            }
            return null;

        }

        private CppCodeGeneratorOptions GetCppCodeGeneratorOptions(string fileName)
        {
            CppCodeGeneratorOptions cppOptions = new CppCodeGeneratorOptions(
                CppCodeGeneratorOptions.CppKind.Iso,
                new System.IO.StringWriter(),
                fileName);
            cppOptions.ElseOnClosing = false;
            cppOptions.BracingStyle = "C";
            cppOptions.BlankLinesBetweenMembers = true;
            cppOptions.ImplementationWriter = new System.IO.StringWriter();
            return cppOptions;
        }

        public void GenerateCppSourceCode(string mxbPath, ProjectType type, string headerPath, string sourcePath)
        {
            string className = "C" + StringUtil.RemoveSpace(System.IO.Path.GetFileNameWithoutExtension(mxbPath));
            CppCodeGeneratorOptions	cppOptions = GetCppCodeGeneratorOptions(System.IO.Path.GetFileName(headerPath));
            string headerCode = GetSourceCode(MxwTask.CodeStyle.mStudioCodeStyle, type, className, null, cppOptions);
            StringBuilder sourceCode = new StringBuilder();
            AddLicense(sourceCode, GetCodeGenerator(type, cppOptions) );
            sourceCode = sourceCode.Append(cppOptions.ImplementationWriter.ToString());

			sourceCode.Replace(Resources2.RootKeys.TwentiethGroupKeys.Text05, Resources2.RootKeys.TwentiethGroupKeys.Text06);

            if(headerCode.Length <= 0)
                return;

            IoUtil.WriteFile(sourcePath, System.Text.Encoding.ASCII.GetBytes(sourceCode.ToString()));
            IoUtil.WriteFile(headerPath, System.Text.Encoding.ASCII.GetBytes(headerCode.ToString()));
        }

        //
        // Tip shown when the editor closes; none of the known task styles show one.
        //
        public void ShowEditorCloseTip()
        {
            Guid taskStyle = GetActiveStyleID();
            if (taskStyle == TaskStyle.Brasarex2IIOAssistant || taskStyle == TaskStyle.VisaNSIIOAssistant)
            {
                return;
            }
        }
        #endregion
    }
}
