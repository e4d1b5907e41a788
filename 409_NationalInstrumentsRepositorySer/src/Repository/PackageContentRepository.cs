/*
 * Stores and reads package files in MongoDB GridFS through a bucket opened once in the constructor
 * from the configured connection string and database. StorePackage uploads a stream and returns
 * the new file's ObjectId as a string; the read, size and delete methods take that string back and
 * parse it into an ObjectId.
 */
using System.IO;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.GridFS;
using NationalInstruments.Skyline.DataStore.Core;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
	public class PackageContentRepository
	{
		const string IdField = "_id";

		readonly GridFSBucket _bucket;

		public PackageContentRepository(ConnectionSettings connectionSettings)
		{
			var dbClient = new MongoClient(connectionSettings.ConnectionString);
			var db = dbClient.GetDatabase(connectionSettings.Database);
			_bucket = new GridFSBucket(db);
		}

		public async Task<Stream> GetPackageStream(string id)
		{
			return await _bucket.OpenDownloadStreamAsync(new ObjectId(id));
		}

		public async Task LoadPackage(string id, Stream targetStream)
		{
			await _bucket.DownloadToStreamAsync(new ObjectId(id), targetStream);
		}

		public async Task<long?> GetPackageSize(string id)
		{
			var objId = new ObjectId(id);
			var filter = Builders<GridFSFileInfo>.Filter.Eq(IdField, objId);
			// Returns null rather than throwing when no file has this id.
			var file = await _bucket.Find(filter).FirstOrDefaultAsync();
			return file?.Length;
		}

		public async Task<string> StorePackage(string fileName, Stream stream)
		{
			var id = await _bucket.UploadFromStreamAsync(fileName, stream);
			return id.ToString();
		}

		internal async Task DeletePackage(string fileId)
		{
			// A missing file is ignored, so deleting an unknown id, or the same id twice,
			// completes without error.
			try
			{
				await _bucket.DeleteAsync(new ObjectId(fileId));
			}
			catch (GridFSFileNotFoundException) { }
		}
	}
}
