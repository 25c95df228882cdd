using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace IVRuntime
{
	/// <summary>
	/// Class supplies IO operations and initialization for the AlleZa Encrypted Config File
	/// </summary>

    public class EncryptedConfig 
	{
		// Property Declarations
		private string sConfigFileName;
		public DataSet dsOptions;

		// Property Access Methods
		public string ConfigFileName
		{
			get{return sConfigFileName;}
		}

		// Encryption Variables
		private readonly byte[] Key = new byte[]{1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24};
		private readonly byte[] IV = new byte[]{1,2,3,4,5,6,7,8};

		public EncryptedConfig()
		{
			dsOptions = new DataSet();
		}

		public void Initialize(string ConfigFile)
		{			
			FileStream fsW = null;
			try
			{
				sConfigFileName = ConfigFile;

				if(File.Exists(sConfigFileName))
				{
					//Open the file stream
					fsW = new FileStream(sConfigFileName, System.IO.FileMode.Open);
					//Open the TripleDES crypto stream
					TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
					CryptoStream CSW = new CryptoStream(fsW, des.CreateDecryptor(Key, IV), System.Security.Cryptography.CryptoStreamMode.Read);
					
					//Read all of the data into a stream 
					StreamReader sr = new StreamReader(CSW);
				
					//Read the data from the encrypted file
					dsOptions.ReadXml(sr);
				
					//Close the streams
					sr.Close();
					CSW.Close();
					fsW.Close();
					
					sr = null;
					CSW = null;
					fsW = null;				
				}
			}
			catch(Exception eX)
			{
				// The file is released so a later Store can write it.
				if(fsW != null) fsW.Close();
				Errlog.WriteErrorLog("Error With Configuration Provider. " + eX.ToString());
			}
		}
		
		public void Store()
		{			
			Store(sConfigFileName);
		}

		public void Store(string ConfigFile)
		{
			FileStream fsW = null;
			try
			{				
				sConfigFileName = ConfigFile;
			
				//Open the file stream
				fsW = new FileStream(sConfigFileName, System.IO.FileMode.Create);
				
				//Open the TripleDES crypto stream
				TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
				CryptoStream CSW = new CryptoStream(fsW, des.CreateEncryptor(Key, IV), System.Security.Cryptography.CryptoStreamMode.Write);
				
				//Open a stream writer through the encrypted stream
				StreamWriter sw = new StreamWriter(CSW);
				dsOptions.WriteXml(sw);
				
				//Close the Streams
				sw.Flush();
				sw.Close();
				CSW.Close();
				fsW.Close();
				
				sw = null;
				CSW = null;
				fsW = null;
			}
			catch(Exception eX)
			{
				// The file is released and the failure handed on, so no caller takes an unwritten
				// file for a stored one.
				if(fsW != null) fsW.Close();
				Errlog.WriteErrorLog("Error With Configuration Provider. " + eX.ToString());
				throw;
			}
		}		
	}
}
