namespace NationalInstruments.Skyline.SkylineUtilities
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Constants used to index into a generalized settings manager.
    /// </summary>
    public static class SettingsConstants
    {
        /// <summary>
        /// The audit trail settings section.
        /// </summary>
        public const string AuditTrailSection = "AuditTrail";

        /// <summary>
        /// The Audit section
        /// </summary>
        public const string AuditSection = "Audit";

        /// <summary>
        /// The agining days within the Audit section.
        /// </summary>
        public const string AuditAgingDays = "AgingDays";

        /// <summary>
        /// The file ingestion settings section.
        /// </summary>
        public const string FileIngestionSection = "FileIngestion";
        /// <summary>
        /// The Output Path setting.
        /// </summary>
        public const string OutputPath = "OutputPath";

        /// <summary>
        /// The file ingestion folder monitor directory name.
        /// </summary>
        public const string FileIngestionDirectory = "FileIngestionDirectory";

        /// <summary>
        /// Enable external metadata.
        /// </summary>
        public const string ExternalMetadata = "ExternalMetadata";

        /// <summary>
        /// Use S3 Back End.
        /// </summary>
        public const string FileIngestionUseS3BackEnd = "UseS3BackEnd";

        /// <summary>
        /// The S3 bucket region.
        /// </summary>
        public const string FileIngestionS3BackEndBucketRegion = "S3BackEndBucketRegion";

        /// <summary>
        /// The S3 bucket name.
        /// </summary>
        public const string FileIngestionS3BackEndBucketName = "S3BackEndBucketName";

        /// <summary>
        /// The S3 access Id.
        /// </summary>
        public const string FileIngestionS3BackEndAccessKeyId = "S3BackEndAccessKeyId";

        /// <summary>
        /// The S3 Secret Key
        /// </summary>
        public const string FileIngestionS3BackEndSecretKey = "S3BackEndSecretKey";

        /// <summary>
        /// The S3 BackEnd folder name name.
        /// </summary>
        public const string FileIngestionS3BackEndFolderName = "S3BackEndFolderName";

        /// <summary>
        /// The S3 URL.
        /// </summary>
        public const string FileIngestionS3BackEndServiceUrl = "S3BackEndServiceUrl";

        /// <summary>
        /// Whether to force S3 path style.
        /// </summary>
        public const string FileIngestionS3ForcePathStyle = "S3ForcePathStyle";

        /// <summary>
        /// The SMTP settings section.
        /// </summary>
        public const string SmtpSection = "Smtp";

        /// <summary>
        /// The SMTP host name.
        /// </summary>
        public const string SmtpHost = "Host";

        /// <summary>
        /// The SMTP host port.
        /// </summary>
        public const string SmtpPort = "Port";

        /// <summary>
        /// The SMTP use-SSL flag.
        /// </summary>
        public const string SmtpUseSsl = "UseSSL";

        /// <summary>
        /// The SMTP require-authentication flag.
        /// </summary>
        public const string SmtpRequireAuthentication = "RequireAuthentication";

        /// <summary>
        /// The SMTP user name.
        /// </summary>
        public const string SmtpUserName = "UserName";

        /// <summary>
        /// The SMTP password.
        /// </summary>
        public const string SmtpPassword = "Password";

        /// <summary>
        /// The SMTP timeout.
        /// </summary>
        public const string SmtpTimeoutSeconds = "TimeoutSeconds";

        /// <summary>
        /// The SMTP from address.
        /// </summary>
        public const string SmtpFromAddress = "FromAddress";

        /// <summary>
        /// The SMTP test mode.
        /// </summary>
        public const string SmtpTestMode = "TestMode";

        /// <summary>
        /// The tag settings section.
        /// </summary>
        public const string TagSection = "Tag";

        /// <summary>
        /// The tag ingestion settings section.
        /// </summary>
        public const string TagIngestionSection = "TagIngestion";

        /// <summary>
        /// The tag ingestion throttling settings subkey.
        /// </summary>
        public const string ThrottlingValuesPerSecond = "Throttling.ValuesPerSecond";

        /// <summary>
        /// The tag journal settings section.
        /// </summary>
        public const string TagJournalSection = "TagIngestion";

        /// <summary>
        /// The tag historian settings section.
        /// </summary>
        public const string TagHistorianSection = "TagHistorian";

        /// <summary>
        /// The user services settings section.
        /// </summary>
        public const string UserServicesSection = "Security";

        /// <summary>
        /// The user services allow insecure access within the user services settings section.
        /// </summary>
        public const string UserServicesAllowInsecureAccess = "AllowInsecureAccess";

        /// <summary>
        /// The whitelisted API key.
        /// </summary>
        public const string WhitelistedApiKey = "WhitelistedApiKey";

        /// <summary>
        /// The opc client settings section.
        /// </summary>
        public const string OpcClientSection = "OpcClient";

        /// <summary>
        /// The TDM reader settings section.
        /// </summary>
        public const string TDMReaderSection = "TDMReader";

        /// <summary>
        /// The TDM reader setting that caches data with the DataFinder API
        /// </summary>
        public const string TDMReaderCacheDataFinder = "TDMReaderCacheFromDataFinder";

        /// <summary>
        /// The TDM reader setting that will use USI calls vs skyline replacements.
        /// </summary>
        public const string TDMReaderUseUsiAPI = "UseUSIAPI";

        /// <summary>
        /// The TDM reader setting of allowing file URIS.
        /// </summary>
        public const string TDMReaderAllowFileUris = "AllowFileURIs";

        /// <summary>
        /// The TDM reader setting of allowing non-file URIS - e.g. 'file://127.0.0.1/SkylineData/TDM/Data from File server.tdms'
        /// </summary>
        public const string TDMReaderAllowDataFinderServerUris = "AllowDataFinderServerUris";

        /// <summary>
        /// The file fetcher settings section
        /// </summary>
        public const string FileFetcherSection = "FileFetcher";

        /// <summary>
        /// The size of the subfolder.
        /// </summary>
        public const string FileFetcherLocalFileCacheSubFolderLength = "LocalFileCache.LocalFileCacheSubFolderLength";

        /// <summary>
        /// The file fetcher setting that manages where the local cache folder should go.
        /// </summary>
        public const string FileFetcherLocalFileCacheDirectory = "TDMReaderLocalFileCacheDirectory";

        /// <summary>
        /// The file fetcher setting that manages the local cach folder suffix.
        /// </summary>
        public const string FileFetcherLocalFileCacheDirectorySuffix = "LocalFileCache";

        /// <summary>
        /// The file fetcher setting that determines the oldest file to delete during a local cache cleanup
        /// </summary>
        public const string FileFetcherLocalFileCacheNewestFileToDeleteHoursOld = "LocalFileCache.NewestFileToCleanHours";

        /// <summary>
        /// The file fetcher setting that determines the hour interval at which the cache file cleanup is checked
        /// </summary>
        public const string FileFetcherLocalFileCacheHourIntervalCacheCleanup = "LocalFileCache.HourIntervalCacheCleanup";

        /// <summary>
        /// The file fetcher setting that determines the maximum size (in GB) of the local file cache
        /// </summary>
        public const string FileFetcherLocalFileCacheMaxSizeGb = "LocalFileCache.MaxCacheSizeGb";

        /// <summary>
        /// The file fetcher setting that determines the point at wich the cache cleaner will stop deleting files.
        /// </summary>
        public const string FileFetcherLocalFileCacheStopDeletingGb = "LocalFileCache.StopDeletingCacheSizeGb";

        /// <summary>
        /// The test monitor settings section.
        /// </summary>
        public const string TestMonitorSection = "TestMonitor";

        /// <summary>
        /// The length of time until the cleaning up an active fixture operation times out.
        /// </summary>
        public const string TestMonitorCleanupTimeoutMinutes = "CleanupTimeoutMinutes";

        /// <summary>
        /// The test monitor rule engine settings section.
        /// </summary>
        public const string TestMonitorRuleEngineSection = "TestMonitorRuleEngine";

        /// <summary>
        /// The APM settings section.
        /// </summary>
        public const string AssetPerformanceManagementSection = "AssetPerformanceManagement";

        /// <summary>
        /// The APM rule engine settings section.
        /// </summary>
        public const string AssetPerformanceManagementRuleEngineSection = "AssetPerformanceManagementRuleEngine";

        /// <summary>
        /// The Redis server host name.
        /// </summary>
        public const string RedisHost = "Redis.Host";

        /// <summary>
        /// The Redis server port number.
        /// </summary>
        public const string RedisPort = "Redis.Port";

        /// <summary>
        /// The Redis server password.
        /// </summary>
        public const string RedisPassword = "Redis.Password";


        /// <summary>
        /// The default Redis host name.
        /// </summary>
        public const string DefaultRedisHost = "localhost";

        /// <summary>
        /// The default Redis port.
        /// </summary>
        /// <remarks>
        /// Do not change this port without proper communication and testing. Other images seem to depend on this.
        /// </remarks>
        public const int DefaultRedisPort = 6378;

        /// <summary>
        /// The flag for if Mongo DB is external.
        /// </summary>
        public const string MongoIsExternal = "Mongo.IsExternal";

        /// <summary>
        /// The Mongo DB host name.
        /// </summary>
        public const string MongoHost = "Mongo.Host";

        /// <summary>
        /// The Mongo DB server port number.
        /// </summary>
        public const string MongoPort = "Mongo.Port";

        /// <summary>
        /// A Mongo username.
        /// </summary>
        public const string MongoUser = "Mongo.User";

        /// <summary>
        /// The Mongo server password.
        /// </summary>
        public const string MongoPassword = "Mongo.Password";

        /// <summary>
        /// The Mongo DB certificate key path.
        /// </summary>
        public const string MongoCertKeyPath = "Mongo.CertKeyPath";

        /// <summary>
        /// The Mongo database for configuration.
        /// </summary>
        public const string MongoDatabase = "Mongo.Database";

        /// <summary>
        /// A boolean whether to use TLS.
        /// </summary>
        public const string MongoUseTls = "Mongo.UseTls";

        /// <summary>
        /// The default Mongo DB host name.
        /// </summary>
        public const string DefaultMongoHost = "localhost";

        /// <summary>
        /// The default Mongo DB data port.
        /// </summary>
        public const string DefaultMongoExternalPort = "27017";

        /// <summary>
        /// The default Mongo DB data port.
        /// </summary>
        /// <remarks>
        /// Do not change this port without proper communication and testing. Other images seem to depend on this.
        /// </remarks>
        public const string DefaultMongoPort = "27018";

        /// <summary>
        /// The Mongo DB custom connection string.
        /// </summary>
        public const string MongoCustomConnectionString = "Mongo.CustomConnectionString";

        /// <summary>
        /// The Mongo DB instrumentation flag.
        /// </summary>
        public const string EnableMongoInstrumentation = "Mongo.Instrumentation";

        /// <summary>
        /// The Postgres connection string
        /// </summary>
        public const string PostgresConnectionString = "Postgres.ConnectionString";

        /// <summary>
        /// The Postgres configuration approved
        /// </summary>
        public const string PostgresConfigurationApproved = "Postgres.ConfigurationApproved";

        /// <summary>
        /// The Postgres Tls certificate path
        /// </summary>
        public const string PostgresTlsCertificatePath = "Postgres.Tls.CertificatePath";

        /// <summary>
        /// Whether to use TLS for servers or now
        /// </summary>
        public const string PostgresUseTls = "Postgres.UseTls";

        /// <summary>
        /// The file based repository settings section.
        /// </summary>
        public const string RepositorySection = "Repository";

        /// <summary>
        /// The base file path setting.
        /// </summary>
        public const string BaseFilePath = "BaseFilePath";

        /// <summary>
        /// The max number of jobs allowed in the queue.
        /// </summary>
        public const string MaxPendingJobs = "MaxPendingJobs";

        /// <summary>
        /// The max number of jobs allowed concurrently.
        /// </summary>
        public const string MaxConcurrentJobs = "MaxConcurrentJobs";

        /// <summary>
        /// The maximum number of days to keep jobs.
        /// </summary>
        public const string MaxJobAgeInDays = "MaxJobAgeInDays";

        /// <summary>
        /// The maximum number of web connections from a single endpoint
        /// </summary>
        public const string MaxWebConnectionsPerIp = "MaxWebConnectionsPerIp";

        /// <summary>
        /// Uri to the Store API
        /// </summary>
        public const string StoreApiLocatorUri = "StoreApiLocatorUri";

        /// <summary>
        /// API Key that is used by the Test Monitor Rule Engine to authorize with the store service
        /// </summary>
        public const string StoreApiKey = "StoreApiKey";

        /// <summary>
        /// The AlarmInstance settings section.
        /// </summary>
        public const string AlarmInstanceSection = "AlarmInstance";

        /// <summary>
        /// The flag to enable expiration of inactive alarm instances
        /// </summary>
        public const string InactiveInstanceExpirationEnabled = "InactiveInstanceExpirationEnabled";

        /// <summary>
        /// The number of days to keep an inactive instance around before deleting the alarm instance
        /// </summary>
        public const string InactiveInstanceRetentionDays = "InactiveInstanceRetentionDays";

        /// <summary>
        /// The NoSqlDatabase settings section.
        /// </summary>
        public const string NoSqlDatabaseSection = "NoSqlDatabase";

        /// <summary>
        /// The MongoDB database directory
        /// </summary>
        public const string NoSqlDatabaseDatabasePath = "Mongo.DbPath";

        /// <summary>
        /// The MongoDB cache size
        /// </summary>
        public const string NoSqlDatabaseCacheSizeGB = "Mongo.CacheSizeGB";

        /// <summary>
        /// The MongoDB lock custom connection string
        /// </summary>
        public const string NoSqlDatabaseLockCustomConnectionString = "Mongo.LockCustomConnectionString";

        /// <summary>
        /// The SQL settings section.
        /// </summary>
        public const string SqlDatabaseSection = "PostgreSQLDatabase";

        /// <summary>
        /// Is the SQL Database an external connection
        /// </summary>
        public const string SqlDatabaseIsExternal = "Postgres.IsExternal";

        /// <summary>
        /// Database name key read within SqlDatabaseSection. Like the other Postgres keys, it uses
        /// the "Postgres." prefix, which keeps it distinct from keys with the same last word in
        /// other sections. These are const values, so callers compile the text in; changing a value
        /// takes effect only after the callers that use it are rebuilt.
        /// </summary>
        public const string SqlDatabaseDatabase = "Postgres.Database";

        /// <summary>
        /// Host name key for the SQL database. It is read together with SqlDatabaseIsExternal,
        /// SqlDatabasePort and the user and password keys.
        /// </summary>
        public const string SqlDatabaseHost = "Postgres.Host";

        /// <summary>
        /// Port key for the SQL database. The stored setting is text under this name, and the
        /// reader decides how to parse it.
        /// </summary>
        public const string SqlDatabasePort = "Postgres.Port";

        /// <summary>
        /// User name key for the SQL database connection.
        /// </summary>
        public const string SqlDatabaseUser = "Postgres.User";

        /// <summary>
        /// Password key for the SQL database connection. This is only the setting name; the value
        /// lives in the settings store.
        /// </summary>
        public const string SqlDatabasePassword = "Postgres.Password";

        /// <summary>
        /// The SQL database directory
        /// </summary>
        public const string SqlDatabaseDatabasePath = "Postgres.DbPath";

        /// <summary>
        /// The SQL shared buffers size
        /// </summary>
        public const string SqlDatabaseSharedBuffersGB = "Postgres.SharedBufferSizeGB";

        /// <summary>
        /// The SQL temp buffers size
        /// </summary>
        public const string SqlDatabaseTempBuffersMB = "Postgres.TempBufferSizeMB";

        /// <summary>
        /// The SQL working memory size
        /// </summary>
        public const string SqlDatabaseWorkingMemoryMB = "Postgres.WorkingMemorySizeMB";

        /// <summary>
        /// The SQL lock connection string
        /// </summary>
        public const string SqlDatabaseLockConnectionString = "Postgres.LockConnectionString";

        /// <summary>
        /// Section name only. Keys for this section are defined by the code that reads it.
        /// </summary>
        public const string KeyValueDatabaseSection = "KeyValueDatabase";

        /// <summary>
        /// Section names are matched as exact strings by the settings manager, so renaming one
        /// orphans the values already stored under the old name.
        /// </summary>
        public const string DashboardBuilderSection = "DashboardBuilder";
        public const string TagRuleEngineSection = "TagRuleEngine";

        /// <summary>
        /// Notification section name. Like the other section names here, it is a plain text key
        /// with no dotted prefix.
        /// </summary>
        public const string NotificationSection = "Notification";

        /// <summary>
        /// Section name despite lacking the "Section" suffix used elsewhere in this class.
        /// </summary>
        public const string CloudConnector = "CloudConnector";

        /// <summary>
        /// Section holding NotebookExecutionMaxWorkers.
        /// </summary>
        public const string NotebookExecutionSection = "NotebookExecution";

        /// <summary>
        /// Key within NotebookExecutionSection. It has no prefix, so the name is unique only within
        /// that section.
        /// </summary>
        public const string NotebookExecutionMaxWorkers = "MaxWorkers";

        /// <summary>
        /// The UserData and SystemsManagement section names follow. The Salt keys below use a
        /// dotted "Salt." prefix so they group under one branch of the section.
        /// </summary>
        public const string UserDataSection = "UserData";
        public const string SystemsManagementSection = "SystemsManagement";
        /// <summary>
        /// Secure flag for the Salt API connection.
        /// </summary>
        public const string SaltApiSecure = "Salt.Secure";
        /// <summary>
        /// The host and port keys are read together to reach the Salt API.
        /// </summary>
        public const string SaltApiHost = "Salt.Host";
        public const string SaltApiPort = "Salt.Port";
        /// <summary>
        /// The user, password and EAuth keys together give the credentials sent to the Salt API.
        /// </summary>
        public const string SaltApiUser = "Salt.User";
        public const string SaltApiPassword = "Salt.Password";
        public const string SaltApiExternalAuth = "Salt.EAuth";
        /// <summary>
        /// Batch size key for Salt API calls. It is text here; the reader decides how to parse the
        /// number.
        /// </summary>
        public const string SaltApiBatchSize = "Salt.BatchSize";
        /// <summary>
        /// The pillar override keys give a URI and a certificate, either as a path or as the
        /// content itself.
        /// </summary>
        public const string SaltApiPillarOverriddenURI = "Salt.PillarOverriddenURI";
        public const string SaltApiPillarOverriddenCertPath = "Salt.PillarOverriddenCertPath";
        public const string SaltApiPillarOverriddenCert = "Salt.PillarOverriddenCert";
        /// <summary>
        /// Port key for the Elixir component, with its own "Elixir." prefix.
        /// </summary>
        public const string ElixirPort = "Elixir.Port";

        /// <summary>
        /// The default output directory name, lower case on non-Windows platforms.
        /// </summary>
        public static readonly string DefaultOutputDirectoryName = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Data" : "data";
    }
}
