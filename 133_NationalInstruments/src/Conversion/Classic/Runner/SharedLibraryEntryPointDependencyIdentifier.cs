/*
 * Turns an external function call into a shared library document, registered with the classic file
 * manager, and an entry point inside that document. The first call to GetSharedLibraryDocument
 * looks the document up by the function's document path. When it is absent, the document is
 * created with a library path chosen by DetermineNewPathToLibrary, registered in memory, and has
 * its dependencies populated. An entry point is then built from the function's settings, and
 * parameter type conversions are attached to the document. Finally an identical existing entry
 * point is reused, or a new uniquely named one is added. The document and entry point name are
 * cached in instance fields after that first call.
 */
using System;
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using SharedLibraryEntryPoint = NationalInstruments.Conversion.Classic.FileTypes.SharedLibraryEntryPoint;

namespace NationalInstruments.Conversion.Classic.Runner
{
    internal class SharedLibraryEntryPointDependencyIdentifier : DependencyIdentifier
    {
        private readonly ExternalFunction _externalFunction;
        /// <summary>
        /// Stays null until GetSharedLibraryDocument has run once, because it is filled only
        /// through the out parameter of GetOrCreateSharedLibraryDocument.
        /// </summary>
        private string _entryPointName;
        private SharedLibraryDocument _sharedLibraryDocument;

        public string EntryPointName => _entryPointName;

        /// <summary>
        /// Used as both symbol and user-facing name when the function type has no name or only
        /// whitespace.
        /// </summary>
        public const string DefaultFunctionName = "funcName";

        public SharedLibraryEntryPointDependencyIdentifier( ExternalFunction externalFunction )
        {
            _externalFunction = externalFunction;
        }

        public SharedLibraryDocument GetSharedLibraryDocument( )
        {
            // Lazy: the lookup or creation and the entry point registration happen only once per
            // instance, so repeated calls neither add entry points again nor change
            // EntryPointName.
            if( _sharedLibraryDocument == null )
            {
                _sharedLibraryDocument = GetOrCreateSharedLibraryDocument( _externalFunction, out _entryPointName );
            }

            return _sharedLibraryDocument;
        }

        /// <summary>
        /// Creates the shared library document next-gen classic file, creates it in the classic file manager, and populates its dependency set.
        /// </summary>
        /// <param name="externalFunction">The external function to create the document from.</param>
        /// <param name="entryPointName">Outputs the name of the entry point.</param>
        /// <returns>The shared library document.</returns>
        private static SharedLibraryDocument GetOrCreateSharedLibraryDocument( ExternalFunction externalFunction,
            out string entryPointName )
        {
            var classicFileManager = externalFunction.VI.Host.GetSharedExportedValue<ClassicFileManager>( );

            ClassicFile sharedLibraryDocument;
            // A document already registered under the same path is shared, so several external
            // functions calling one library collect their entry points in a single document.
            if( !classicFileManager.TryFindFile( externalFunction.SharedLibraryDocumentPath, out sharedLibraryDocument ) )
            {
                var nodeToExternalFuncLinkRef = externalFunction.FindAllLinkRefs< NodeToExternalFuncLinkRef >().FirstOrDefault();

                SharedLibraryPathType libraryType;
                // When the library is referenced by name, or no absolute path is known, the raw
                // LibPath is used instead of the absolute path.
                var absolutePathToLibrary = externalFunction.LibraryPathIsName || ( externalFunction.AbsoluteLibraryPath == null )
                                                ? externalFunction.LibPath
                                                : externalFunction.AbsoluteLibraryPath;
                var newPathToLibrary = DetermineNewPathToLibrary( externalFunction, nodeToExternalFuncLinkRef, absolutePathToLibrary, out libraryType );

                sharedLibraryDocument = new SharedLibraryDocument( externalFunction.VI.Host,
                                                                   externalFunction.SharedLibraryDocumentPath,
                                                                   newPathToLibrary,
                                                                   libraryType );

                // The document is registered before its dependencies are populated, so a later
                // TryFindFile for the same path finds it.
                classicFileManager.RegisterInMemoryFile( externalFunction.SharedLibraryDocumentPath, sharedLibraryDocument );
                ( (SharedLibraryDocument)sharedLibraryDocument ).PopulateDependencies( );
            }

            var sharedLibraryDocumentInManager = (SharedLibraryDocument)sharedLibraryDocument;
            // Compound OR makes the flag sticky: once any function referenced the library by a
            // relative path, it stays true for every later function sharing this document.
            sharedLibraryDocumentInManager.WasLibraryReferencedByRelativePath |= externalFunction.ReferencedLibraryByRelativePath;
            var entryPoint = new SharedLibraryEntryPoint
            {
                SymbolName = !string.IsNullOrWhiteSpace( externalFunction.FunctionType?.Name ) ? externalFunction.FunctionType.Name : DefaultFunctionName,
                UserFacingName = !string.IsNullOrWhiteSpace( externalFunction.FunctionType?.Name ) ? externalFunction.FunctionType.Name : DefaultFunctionName,
                ParameterSettings = externalFunction.ParamInfo,
                CallingConvention = externalFunction.CallingConvention,
                ThreadingRestriction = externalFunction.ThreadingRestriction,
                ErrorCheckingLevel = externalFunction.ErrorCheckingLevel,
                ReserveCallbackName = externalFunction.ReserveCB ?? string.Empty,
                UnreserveCallbackName = externalFunction.UnreserveCB ?? string.Empty,
                AbortCallbackName = externalFunction.AbortCB ?? string.Empty
            };

            // Runs for every call, whether the document was found or created, so parameter
            // resolvers and dependencies are added for each external function.
            CreateParameterTypeConversions( sharedLibraryDocumentInManager, externalFunction );
            // The comparison happens before the user-facing name is uniquified, so the candidate
            // still carries the plain function name and matches an existing entry point built from
            // the same settings.
            var existingEntryPointWithIdenticalData =
                sharedLibraryDocumentInManager.EntryPoints.FirstOrDefault( e => e.Equals( entryPoint ) );

            if( existingEntryPointWithIdenticalData == null )
            {
                // Only a new entry point gets a name made unique against those already in the
                // document. For example, a second "Add" whose parameter settings differ from an
                // existing "Add" receives a distinct name, while an identical one reuses "Add" in
                // the else branch.
                entryPointName = UniqueNameHelpers.CreateUniqueName( sharedLibraryDocumentInManager.EntryPoints.Select( t => t.UserFacingName ),
                                                                     entryPoint.UserFacingName );
                entryPoint.UserFacingName = entryPointName;
                sharedLibraryDocumentInManager.AddEntryPoint( entryPoint );
            }
            else
            {
                entryPointName = existingEntryPointWithIdenticalData.UserFacingName;
            }

            return sharedLibraryDocumentInManager;
        }

        /// <summary>
        /// Determines the new path for the shared library conversion document.
        /// </summary>
        /// <param name="externalFunction">The external function to base the new path off of.</param>
        /// <param name="externalFunctionLinkRef">The link ref to the external function.</param>
        /// <param name="pathToLibrary">The path to the external function to base the path off of.</param>
        /// <param name="libraryType">Outputs the library type that was used to find the external function.</param>
        /// <returns>The new path to the shared library.</returns>
        private static LVPath DetermineNewPathToLibrary( ExternalFunction externalFunction,
            NodeToExternalFuncLinkRef externalFunctionLinkRef, LVPath pathToLibrary,
            out SharedLibraryPathType libraryType )
        {
            LVPath newPathToLibrary;
            // The full path is kept, marked Relative, only when the function has a
            // NodeToExternalFuncLinkRef and the file exists on disk. Otherwise the path is reduced
            // to its file name and marked Name.
            if( ( externalFunctionLinkRef != null ) && LVPathHelper.FileExists( pathToLibrary, externalFunction.VI.Host, null ) )
            {
                newPathToLibrary = pathToLibrary;
                libraryType = SharedLibraryPathType.Relative;
            }
            else
            {
                // Example: a missing library at a path ending in "foo.dll" becomes just "foo.dll"
                // here, then "foo.*" in the extension step below.
                newPathToLibrary = LVPathHelper.CreateLVPath( LVPathHelper.GetFileName( pathToLibrary ) );
                libraryType = SharedLibraryPathType.Name;
            }

            // The extension is read from the incoming path, not from newPathToLibrary, so the
            // wildcard substitution applies in both branches above. A message is logged each time
            // it happens.
            if( LVPathHelper.GetExtension( pathToLibrary ).Equals( ".dll", StringComparison.OrdinalIgnoreCase ) )
            {
                newPathToLibrary = LVPathHelper.ChangeExtension( newPathToLibrary, ".*" );
                externalFunction.VI.ErrorLog.LogMessage( ConversionMessageFactory.CallLibraryNodeExtensionReplacedWithWildcard( ) );
            }
            return newPathToLibrary;
        }

        /// <summary>
        /// Creates parameter type conversions for a shared library document based on its external function.
        /// </summary>
        /// <param name="sharedLibraryDoc">The shared library document to base parameter type conversions off of.</param>
        /// <param name="externalFunction">The external function to pull parameters from.</param>
        private static void CreateParameterTypeConversions( SharedLibraryDocument sharedLibraryDoc,
                                                            ExternalFunction externalFunction )
        {
            // Parameter resolvers are attached only when the function type is a cluster. For any
            // other type the parameters are left untouched.
            if( !( externalFunction.FunctionType is ClusterType ) )
            {
                return;
            }

            var typeDefCreationCache = externalFunction.VI.Host.GetSharedExportedValue<TypeDefinitionCreationCache>( );

            for( int index = 0; index < externalFunction.Controllers.Count; index++ )
            {
                var parameterInfo = externalFunction.ParamInfo[ index ];
                var refnumParameterType = parameterInfo.ParameterType as RefnumParameterType;
                var typedefParameterType = parameterInfo.ParameterType as TypedefParameterType;
                var simpleParameterType = parameterInfo.ParameterType as SimpleParameterType;

                // Each parameter gets a resolver matching its parameter type: refnum, typedef or
                // simple.
                if( refnumParameterType != null )
                {
                    parameterInfo.ParameterTypeDefinitionNameResolver =
                        new RefnumParameterTypeConversion( refnumParameterType.RefnumQualifiedName );
                }
                else if( typedefParameterType != null )
                {

                    // A typedef with no name gets an in-memory custom control created for it, and
                    // the parameter is pointed at that control's qualified name.
                    if( typedefParameterType.TypedefName.IsEmpty )
                    {
                        var classicFileManager = externalFunction.VI.Host.GetSharedExportedValue< ClassicFileManager >();
                        var name = CreateTypedefName( externalFunction.GetParameterInTerminal( index - 1 ).TerminalName );
                        // The file name comes from the terminal name. CreateTypedefName replaces
                        // an empty name with a resource string and strips characters invalid in
                        // file names.
                        var uniquePath = classicFileManager.CreateUniqueInMemoryFilePath( name );

                        ClassicFile classicFile;
                        QualifiedName fileQualifiedName;

                        if( !classicFileManager.TryFindFile( uniquePath, out classicFile ) )
                        {
                            var valriTor = GetTypedefValriTor( externalFunction, typedefParameterType.TypedefType );
                            // The cache is keyed by the converted type, so parameters with
                            // equivalent typedef types share one custom control. Only the first
                            // creates, registers and links it to this document.
                            if( !typeDefCreationCache.ContainsTypedef( valriTor ) )
                            {
                                var customControl = new CustomControl( externalFunction.VI.Host, uniquePath, typedefParameterType.TypedefType,
                                                                       externalFunction.VI );
                                customControl.OwningFile = sharedLibraryDoc;
                                classicFileManager.RegisterInMemoryFile( uniquePath, customControl );
                                typeDefCreationCache.AddTypedefDependency( valriTor, customControl.QualifiedName, uniquePath );
                                sharedLibraryDoc.AddLinkedQualifiedName( customControl.QualifiedName, uniquePath );
                            }
                            // Read from the cache in both cases, so a cached typedef yields the
                            // name of the control created earlier, not one at uniquePath.
                            fileQualifiedName = typeDefCreationCache.GetName( valriTor );
                        }
                        else
                        {
                            fileQualifiedName = classicFile.QualifiedName;
                        }

                        typedefParameterType.TypedefName = fileQualifiedName;

                        // Logged for every parameter that takes this unnamed-typedef path,
                        // including those resolved through the cache.
                        externalFunction.VI.ErrorLog.LogMessage( 
                            ConversionMessageFactory.CallLibraryNodeParameterAdaptToTypeNotSupported( name ) );
                    }

                    parameterInfo.ParameterTypeDefinitionNameResolver =
                        new ClassicTypeNameParameterTypeConversion( typedefParameterType.TypedefName );
                }
                else if( simpleParameterType != null )
                {
                    parameterInfo.ParameterTypeDefinitionNameResolver = new SimpleParameterConversion( );
                }

                var dependency = parameterInfo.ParameterTypeDefinitionNameResolver.Dependency;
                // A resolver may carry no dependency. The Contains check stops the same dependency
                // being added twice when several parameters or functions resolve to it.
                if( dependency != null && !sharedLibraryDoc.DependencySet.FileDependencies.Contains( dependency ) )
                {
                    sharedLibraryDoc.AddDependency( dependency );
                }
            }
        }

        private static ValriTor GetTypedefValriTor( ExternalFunction externalFunction,
                                                BaseType typedefType )
        {
            // Returns only ConvertedType from the conversion attempt, and that value serves as the
            // typedef cache key.
            return TypeConverter.TryConvert( typedefType, externalFunction.VI.Host, externalFunction.VI.ErrorLog ).ConvertedType;
        }

        private static string CreateTypedefName( string terminalName )
        {
            return string.IsNullOrEmpty( terminalName ) ? ClassicNodeResources.Parameter : LVPathHelper.RemoveInvalidFileNameCharacters( terminalName );
        }
    }
}
