using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace IVRuntime
{
	/// <summary>
	/// Contains methods that supply IO and initialization for the AlleZa Encrypted License File.
	/// </summary>
	public class EncryptedLicense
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
		private readonly byte[] Key = new byte[]{24,23,22,21,20,19,18,17,16,15,14,13,12,11,10,9,8,7,6,5,4,3,2,1};
		private readonly byte[] IV = new byte[]{8,7,6,5,4,3,2,1};

		public EncryptedLicense()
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
				Errlog.WriteErrorLog("Error With License Provider. " + eX.ToString());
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
				Errlog.WriteErrorLog("Error With License Provider. " + eX.ToString());
				throw;
			}
		}		
	}	
}
