/*
 * Data holders that VIParser fills for each exported VI and each LabVIEW class, and that the
 * generator reads afterwards. VIParameterInformation carries one VI's names, flags and a
 * fixed-size array of generated parameters, each of which can point to a VIPParamInfo with its
 * direction and terminal indexes. LVClassInfo groups the member VIs of one class and exposes its
 * names through LVClassNameInfo, which derives the .NET class name once in its constructor.
 */
using System;
using NationalInstruments.LabVIEW.Generator;
using GenerateParameter = NationalInstruments.LabVIEW.Generator.GenerateParameter;

namespace NationalInstruments.LabVIEW.VIParser
{
    #region VIParserInformationClass
    class VIPParamInfo
    {
        internal ExportParameterDirection direction;
        internal int inputIndex;
        internal int outputIndex;
        /// <summary>
        /// The parsed type of the parameter; inputIndex and outputIndex are passed through from the
        /// caller, whose documentation gives -1 as meaning not present on that side.
        /// </summary>
        internal Ast DateType;

        internal VIPParamInfo(ExportParameterDirection viParameterDirection, int viParameterInputIndex, int viParameterOutputIndex, Ast viParameterDateType)
        {
            direction = viParameterDirection;
            inputIndex = viParameterInputIndex;
            outputIndex = viParameterOutputIndex;
            DateType = viParameterDateType;
        }
    }

    class VIParameterInformation
    {
        internal String     LibraryName;
		internal String     VIName;
        internal String     MethodName;
        internal GenerateParameter.GenerateParameterBase[] Parameter;
        internal int        ExportVIIndex;
        internal String     documentation;
        private Boolean     _isProtected;

        internal VIParameterInformation(String libName, String viName, String methodName, int numParam, int VIIndex, Boolean IsProtected, String documentation)
        {
            this.LibraryName   = libName;
            this.VIName        = viName;
            this.MethodName    = methodName;
            // Slots start null and VIParser fills them by index; in a class method, a slot whose
            // data type string was null stays null, so readers must allow for null entries.
            this.Parameter     = new GenerateParameter.GenerateParameterBase[numParam];
            // Taken from a counter in VIParser shared by standalone VIs and class methods, so each
            // entry gets a distinct number in the order it was parsed.
            this.ExportVIIndex = VIIndex;
            this._isProtected  = IsProtected;
            this.documentation = documentation;
        }

        public String Documentation
        {
            get { return documentation; }
        }

        public Boolean IsProtected
        {
            get { return _isProtected; }
        }
    }

    #endregion
 
    #region VIParserInformationClass

    class LVClassNameInfo
    {
        private String[] _QualifiedName;
        public LVClassNameInfo(String qualifiedClassName, String baseClass)
        {
            // Splitting on ':' and rejoining in QualifiedName keeps the original text, while Name
            // yields the last segment, e.g. "Lib.lvlib:Shape.lvclass" gives Name "Shape.lvclass".
            _QualifiedName = qualifiedClassName.Split(':');
            // An empty or null base name marks a root class, which GenAllLVClasses derives from
            // LVClassRoot and creates before its children.
            BaseClassQualifiedName = baseClass;
            // Computed once here; GenAllLVClasses splits it on '.' and creates one type per
            // segment, nesting the class inside the types for its enclosing segments.
            DotNetLVClassName = NationalInstruments.LabVIEW.Generator.NameValidator.SanitizeClassName(QualifiedName);
        }

        public String BaseClassQualifiedName
        {
            get; set;
        }

        public String DotNetLVClassName
        {
            get; private set;
        }

        public String QualifiedName
        {
            get
            {
                return String.Join(":", _QualifiedName);
            }
        }

        public String Name
        {
            get
            {
                return _QualifiedName[_QualifiedName.Length - 1];
            }
        }

    }


    class LVClassInfo
    {
        private LVClassNameInfo lvClassNameInfo;
        private bool _IsProtected;
        internal VIParameterInformation[] ExportMemberVIInfoList;

        internal LVClassInfo(String lvClassQualifiedName, int numMethod, String parentQualifiedName)
        {
            lvClassNameInfo = new LVClassNameInfo(lvClassQualifiedName, parentQualifiedName);
            // Sized by method count; SetLVClassInformation fills every slot by index.
            ExportMemberVIInfoList = new VIParameterInformation[numMethod];
        }

        internal String LVClassName
        {
            get { return lvClassNameInfo.Name; }
        }

        internal String LVClassQualifiedName
        {
            get { return lvClassNameInfo.QualifiedName; }
        }

        internal String DotNetLVClassName
        {
            get { return lvClassNameInfo.DotNetLVClassName; }
        }

        internal String ParentQualifiedName
        {
            get { return lvClassNameInfo.BaseClassQualifiedName; }
        }
    }
    #endregion
}
