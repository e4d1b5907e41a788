using System;
using System.IO;
using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.VSDesigner
{
	public class MxbFileData
	{

        #region Exposed methods and properties

        //Add a new blob to the data, overwriting any existing blob.
        public byte[] Blob
		{
			get 
			{ 
				return this.blob; 
			}
			set 
			{ 
				this.blob = value;
				this.blobLength = this.blob.Length;
			}
        }

        //Get the data of the file in a byte array
		public byte[] Data
		{                    
			get
			{
				MemoryBufferStream ms = new MemoryBufferStream();
				System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);

				bw.Write(this.id);

				EnsureAdditionalData();
				
				//Write the number of additional data.
				bw.Write(this.numAdditionalData);

				for(int i=0; i<this.numAdditionalData; i++)
				{
					bw.Write(this.additionalDataDescriptions[i].Id.ToByteArray());
					bw.Write(this.additionalDataDescriptions[i].Size);
				}

				//Write the blob size and the blob itself.
				bw.Write(this.blobLength);
				bw.Write(this.blob);

				//Write the additional byte data.
				for(int i=0; i<this.numAdditionalData; i++)
				{
					bw.Write(this.additionalData[i].Length);
					bw.Write(this.additionalData[i]);
				}
		
				return ms.GetBuffer();
			}
        }

        // Write the MxB data to a file
        public void WriteFile(string path)
		{
            IoUtil.WriteFile(path, this.Data);
        }

        // Open an MxB file, overwriting any currently specified data.
		public void ReadFile(string path)
		{
			if (File.Exists(path))
			{
                this.Data = IoUtil.ReadFile(path);
            }
        }
		
        #endregion

        #region Internal data order
		private int CalculateTaskStyleDataSize()
		{
			int numBytesRequired = 0;

			//Add the task style id
			numBytesRequired += 4; //sizeof(int)

			//Add the data size
			numBytesRequired += 4; //sizeof(int)

			//Add the data directory entries
			for(int i=0; i<this.numAdditionalData+1; ++i)
			{
				numBytesRequired += (this.numGUIDBytes);
				numBytesRequired += 4; //sizeof(int) for data size entry
			}
			//Add the size of the data block associated
			//with this id, and the data block itself.
			numBytesRequired += 4; //sizeof(int) for block size entry
			numBytesRequired += this.blob.Length;

			//Add the additional byte data.
			for(int i=0; i<this.numAdditionalData; ++i)
			{
				numBytesRequired += this.additionalData[i].Length;
			}
			return numBytesRequired;
		}

		//Add a new task style to the group that we're writing to disk.
		private void EnsureAdditionalData()
		{
			if(!newDataAdded)
			{
				
				//Update the additional data descriptions to include the
				//new value added by this function call.
				MxbFileData.FileEntry[] addedDesc = new MxbFileData.FileEntry[this.numAdditionalData + 1];
				for(int i=0; i<this.numAdditionalData; i++)
				{
					addedDesc[i] = this.additionalDataDescriptions[i];
				}
				addedDesc[this.numAdditionalData].Id = this.dataGuid;
				addedDesc[this.numAdditionalData].Size = CalculateTaskStyleDataSize();
				this.additionalDataDescriptions = addedDesc;
				
				//Update the additional data to include the data
				//added by this function call.
				byte[][] addedData = new byte[this.numAdditionalData + 1][];
				for(int i=0; i<this.numAdditionalData; i++)
				{
					addedData[i] = this.additionalData[i];
				}
				addedData[this.numAdditionalData] = this.data;
				this.additionalData = addedData;

				//Adding new style, so increase count by one
				this.numAdditionalData++;
				
				this.newDataAdded = true;
			}
		}
		#endregion

		#region Internal data
        struct FileEntry
        {
            public Guid Id;
            public int Size;
        }

        private Guid dataGuid;

        private byte[] data;

        private int numGUIDBytes;

        private int id;

        private int numAdditionalData;

        private FileEntry[] additionalDataDescriptions;

        private int blobLength;

        private byte[] blob;

        private byte[][] additionalData;

        bool newDataAdded;
        #endregion
    }
}
