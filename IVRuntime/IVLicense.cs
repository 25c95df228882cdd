using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;

namespace IVRuntime
{
    /// <summary>
    /// License details read from an encrypted file in the startup folder. Until Load succeeds, the
    /// fields keep demo defaults for this machine.
    /// </summary>
    public class IVLicense
    {
        private string _userName;
		private string _companyName;
		private string _email;	
		private string _hostName;
		private string _licenseType;
		private bool _activated;
		private string _expires;
		private DateTime _expirationDate;
		private Guid _guid;

		private bool _licLoaded;
		private EncryptedConfig _licFile;
		
		private static string _key = "{00000000-0000-0000-0000-000000000000}";

		#region Public Properties

		public string UserName
		{
			get{return _userName;}
		}

		public string CompanyName
		{
			get{return _companyName;}
		}

		public string Email
		{
			get{return _email;}
		}

		public string HostName
		{
			get{return _hostName;}
		}

		public string LicenseType
		{
			get{return _licenseType;}
		}

		public bool Activated
		{
			get{return _activated;}
		}

		public string Expires
		{
			get{return _expires;}
		}

		public bool Expired
		{
			get
			{
				// Expiry is compared by whole days, so the license is still valid on the
				// expiration day itself. Before a successful Load the date is DateTime.MinValue,
				// so this returns true.
				if(DateTime.Compare(DateTime.Today, _expirationDate) > 0) return true;
				return false;
			}
		}

		public DateTime ExpirationDate
		{
			get{return _expirationDate;}
		}

		public Guid ID
		{
			get{return _guid;}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// The expiration date is left at DateTime.MinValue here, so Expired stays true until Load
		/// succeeds.
		/// </summary>
		public IVLicense()
        {
			_userName = "";
			_companyName = "";
			_email = "";	
			_hostName = Environment.MachineName;
			_licenseType = "DEMO";
			_activated = false;
			_expires = "TRUE";

			_licLoaded = false;
			_licFile = new EncryptedConfig();
        }

		~IVLicense()
		{
			_licFile = null;
		}
		#endregion

		#region File IO
		public bool Load()
		{
			try
			{
				return Load(Application.StartupPath + "\\AlleZa.lic");
			}
			catch(Exception eX)
			{
				Errlog.WriteErrorLog("License Load Failed." + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// Returns false when the file or the IVLicense table is missing, and reads only the first
		/// row. Fields are assigned one at a time, so an unparsable value part-way leaves the
		/// earlier fields updated and the later ones unchanged, while returning false.
		/// </summary>
		public bool Load(string licenseFile)
		{
			try
			{
				if(File.Exists(licenseFile))
				{
					_licFile.Initialize(licenseFile);

					if(_licFile.dsOptions.Tables.Contains("IVLicense"))
					{
						DataRow r = _licFile.dsOptions.Tables["IVLicense"].Select()[0];

						_userName = r["UserName"].ToString();
						_companyName = r["CompanyName"].ToString();
						_email = r["Email"].ToString();	
						_hostName = r["HostName"].ToString();
						_licenseType = r["LicenseType"].ToString();
						// Convert.ToBoolean ignores case, so the "TRUE" written by
						// CreateDemoLicense parses as true.
						_activated = Convert.ToBoolean(r["Activated"].ToString());
						_expires = r["Expires"].ToString();
						_expirationDate = Convert.ToDateTime(r["ExpirationDate"].ToString());
						_guid = new Guid(r["GUID"].ToString());

						r = null;
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
			catch(Exception eX)
			{
				Errlog.WriteErrorLog("Error Loading License File." + eX.ToString());
				return false;
			}
		}

		public bool CreateDemoLicense()
		{
			try
			{
				return CreateDemoLicense(Application.StartupPath + "\\AlleZa.lic");
			}
			catch(Exception eX)
			{
				Errlog.WriteErrorLog("Unable to generate demo license. " + eX.ToString());
				return false;
			}
		}
		
		/// <summary>
		/// Writes a 30-day demo license: one created on day 1 expires on day 31 and is still valid
		/// that day. The in-memory fields are not updated, so call Load afterwards to read it.
		/// </summary>
		public bool CreateDemoLicense(string licenseFile)
		{
			try
			{
				DataTable t = new DataTable("IVLicense");
				
				// Create Columns
				t.Columns.Add("UserName", Type.GetType("System.String"));
				t.Columns.Add("CompanyName", Type.GetType("System.String"));
				t.Columns.Add("Email", Type.GetType("System.String"));	
				t.Columns.Add("HostName", Type.GetType("System.String"));
				t.Columns.Add("LicenseType", Type.GetType("System.String"));
				t.Columns.Add("Activated", Type.GetType("System.String"));
				t.Columns.Add("Expires", Type.GetType("System.String"));
                t.Columns.Add("ExpirationDate", Type.GetType("System.DateTime"));
				t.Columns.Add("GUID", Type.GetType("System.String"));

				//Create and Populate Row
				DataRow r = t.NewRow();
				r["UserName"] = "Unknown";
				r["CompanyName"] = "";
				r["Email"] = "";
				r["HostName"] = _hostName;
				r["LicenseType"] = "DEMO";
				r["Activated"] = "TRUE";
				r["Expires"] = "TRUE";
				r["ExpirationDate"] = DateTime.Today.AddDays(30);
				r["GUID"] = Guid.NewGuid();
				t.Rows.Add(r);

				//Now write it to disk
				_licFile.Initialize(licenseFile);
				_licFile.dsOptions.Tables.Add(t);
				_licFile.Store();

				r = null;
				t = null;

				return true;
			}
			catch(Exception eX)
			{
				Errlog.WriteErrorLog("Unable to generate demo license. " + eX.ToString());
				return false;
			}
		}

		#endregion

		#region Verification

		/// <summary>
		/// The code is the Base64 of encrypted XML holding an IVLicense table. Its first row needs
		/// a non-empty UserName and Email, and Activated exactly "TRUE". That check is
		/// case-sensitive, unlike the one in Load.
		/// </summary>
		public bool BuildLicenseFromActivationCode(string activationCode)
		{
			try
			{
				//Decrypt the Activation Code
				MemoryStream sw = new MemoryStream(Encoding.UTF8.GetBytes(Decrypt(activationCode, true)));
				sw.Position = 0;

				DataSet ds = new DataSet();
				ds.ReadXml(sw);				
				DataTable t = ds.Tables["IVLicense"];
				DataRow r = t.Select()[0];

				if(r["UserName"].ToString() == "")
				{
					Errlog.WriteErrorLog("License Test 1 Failed. Invalid License");
					return false;	// No User Name

				}
				
				if(r["Email"].ToString() == "")
				{
					Errlog.WriteErrorLog("License Test 2 Failed. Invalid License");
					return false; // No Email address
				}
				
				if(r["Activated"].ToString() != "TRUE")
				{
					Errlog.WriteErrorLog("License Test 5 Failed. Invalid License");
					return false;  // Not Activated
				}
				
				//delete old license file if it exists
				if(File.Exists(Application.StartupPath + "\\AlleZa.lic"))File.Delete(Application.StartupPath + "\\AlleZa.lic");
				
				//Now write it to disk
				_licFile.Initialize(Application.StartupPath + "\\AlleZa.lic");
				// A copy is needed because t already belongs to ds, and a DataTable can belong to
				// only one DataSet.
				_licFile.dsOptions.Tables.Add(t.Copy());
				_licFile.Store();

				return true;
			}
			catch(Exception eX)
			{
				// Bad Base64, a wrong key or padding, malformed XML, or a missing table or row all
				// end here and return false.
				Errlog.WriteErrorLog("Could not read Activation Code.");
				Errlog.WriteErrorLog(eX.ToString());
				return false;
			}
		}

		#endregion

		#region Encryption Stuff
		/// <summary>
		/// Encrypt the specified string for activation codes
		/// </summary>
		public static string Encrypt(string toEncrypt, bool useHashing)
		{
			// Decrypt must be called with the same useHashing value. With hashing the key is the
			// 16-byte MD5 of _key. Without it, the UTF-8 bytes of _key must be a valid TripleDES
			// key length of 16 or 24, or setting Key throws.
			byte[] keyArray;
			byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

			//If hashing use get hashcode regards to your key
			if (useHashing)
			{
				MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
				keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(_key));
				hashmd5.Clear();
			}
			else
				keyArray = System.Text.Encoding.UTF8.GetBytes(_key);
			
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

			//set the secret key for the tripleDES algorithm
			tdes.Key = keyArray;
			//mode of operation. there are other 4 modes. We choose ECB(Electronic code Book)
			tdes.Mode = CipherMode.ECB;
			//padding mode(if any extra byte added)
			tdes.Padding = PaddingMode.PKCS7;

			// PKCS7 pads to whole 8-byte blocks, even when the input already fills them. For
			// example, 10 input bytes become 16 bytes, which is 24 Base64 characters, and 16 input
			// bytes become 24 bytes.
			ICryptoTransform cTransform = tdes.CreateEncryptor();
			//transform the specified region of bytes array to resultArray
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			//Release resources held by TripleDes Encryptor                
			tdes.Clear();
			//Return the encrypted data into unreadable string format
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}
		
		/// <summary>
		/// Decrypt the specified string for activation codes
		/// </summary>
		public static string Decrypt(string cipherString, bool useHashing)
		{
			byte[] keyArray;
			// BuildLicenseFromActivationCode always passes true, so activation codes must come
			// from Encrypt(..., true). A null or non-Base64 string throws here.
			byte[] toEncryptArray = Convert.FromBase64String(cipherString);

			if (useHashing)
			{
				//if hashing was used get the hash code with regards to your key
				MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
				keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(_key));
				//release any resource held by the MD5CryptoServiceProvider

				hashmd5.Clear();
			}
			else
			{
				//if hashing was not implemented get the byte code of the key
				keyArray = System.Text.Encoding.UTF8.GetBytes(_key);
			}
			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			//set the secret key for the tripleDES algorithm
			tdes.Key = keyArray;
			//mode of operation. there are other 4 modes. 
			//We choose ECB(Electronic code Book)
			tdes.Mode = CipherMode.ECB;
			//padding mode(if any extra byte added)

			tdes.Padding = PaddingMode.PKCS7;
			ICryptoTransform cTransform = tdes.CreateDecryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			//Release resources held by TripleDes Encryptor
			tdes.Clear();
			//return the Clear decrypted TEXT
			return Encoding.UTF8.GetString(resultArray);
		}

		#endregion
	}
}
