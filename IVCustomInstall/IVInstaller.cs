using System;
using System.Collections;
using System.Configuration.Install;
using System.Windows.Forms;
using System.IO;
using IVRuntime;

namespace IVCustomInstall
{  
	// so that InstallUtil.exe actually invokes this code when running the install process
	[System.ComponentModel.RunInstaller(true)]
	public class IVInstaller : System.Configuration.Install.Installer
	{
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

		#region NOTES


		/*
		 * NOTE : All function in this class run without a user specific context in the profile.
		 *  thus no impersonation is required.
		 */
		#endregion

		#region Constructor / Destructor

		#region Default Constructor
		/// <summary>
		/// constructor
		/// </summary>
		public IVInstaller()
		{
			InitializeComponent();
		}
		#endregion

		#endregion


		#region Install , Uninstall , Commit , Rollback

		#region Install
        /// <summary>
        /// Handle the install process to create stuff to make
        /// the application work min
        /// * install drivers
        /// * create configuration file
        /// </summary>
		public override void Install(System.Collections.IDictionary stateSaver)
		{

			// The base Install runs first. Failures below are logged and not rethrown, so setup
			// carries on instead of rolling back.
			base.Install(stateSaver);

			try
			{
				InstallDrivers();

				string configFile = this.CreateNewConfigurationFile();

				// An empty string means the settings file could not be created. In that case the
				// combination form is skipped.
				if(configFile != "")
				{
					IVCombinationSetup FrmCombo = new IVCombinationSetup();
					FrmCombo.ConfigFile = configFile;
					// Blocks the install until the user closes the form. If the user cancels, the
					// default combination row stays in the file.
					FrmCombo.ShowDialog();
					FrmCombo.Dispose();
					FrmCombo = null;
				}
			}
			catch(Exception err)
			{
				// Every log call here depends on DP_TargetDir being passed in the installer
				// context.
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() ,  err.ToString() );
			}
		}
		#endregion

		#region Rollback / Uninstall
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback (savedState);

			try
			{
				bool NeedReboot = true; // default value     

				// The name must match the one passed to InstallDrivers for the drivers to be
				// found.
				SolFSDrv.SolFSStorage.UninstallDrivers( out NeedReboot, "AlleZa" );
			}
			catch(Exception err)
			{
				// write error to a file that we created
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString());
				MessageBox.Show("Error uninstalling drivers. Please send the log file to AlleZa for inspection." , "AlleZa" , MessageBoxButtons.OK);
			}
		}
		#endregion

		#region Commit
		/// <summary>
		/// Removes the driver files and shows the congratulations screen.
		/// </summary>
		public override void Commit(IDictionary savedState)
		{
			base.Commit (savedState);

			try
			{
				// Commit runs only after every Install step has finished, so the driver files are
				// no longer needed here.
				DeleteDriverFiles();

				// must be shown in message after everything else in the install.
				IVSetup_Congrats Congrats = new IVSetup_Congrats();
				Congrats.ShowDialog();
				Congrats.Dispose();
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString());
			}
		}
		#endregion

		#region Uninstall

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall (savedState);

			try
			{
				// uninstall drivers
				UninstallDrivers();

				// delete configuration file
				this.DeleteExistingConfigurationFile();

			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString());
			}
		}


		#endregion

		#endregion

		#region InstallStuff


		#region writeContext
		/// <summary>
		/// Writes every context parameter and its value, one per line, to the given writer.
		/// </summary>
		private void writeContext(System.IO.StreamWriter wrkSW)
		{
			try
			{
                wrkSW.WriteLine("Context Parameters");
				wrkSW.WriteLine("Count : " + this.Context.Parameters.Count.ToString());
				wrkSW.WriteLine("Keys : " + this.Context.Parameters.Keys.Count.ToString());
				wrkSW.WriteLine("Values : " + this.Context.Parameters.Values.Count.ToString());
				foreach(string key in this.Context.Parameters.Keys)
				{
					wrkSW.WriteLine("ContextKey [" + key + "]=" + this.Context.Parameters[key].ToString());
				}
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString());
				System.Windows.Forms.MessageBox.Show("Error installing drivers. Please send the file " + this.Context.Parameters["DP_TargetDir"].ToString() + "\\ERRORLOG.TXT to the developer.", "AlleZa" , System.Windows.Forms.MessageBoxButtons.OK);
			}
		}
		#endregion

		#region InstallDrivers
		/// <summary>
		/// Install the drivers.
		/// </summary>
		private bool InstallDrivers()
		{
			try
			{
				string FilePath = this.Context.Parameters["DP_TargetDir"].ToString();

				string FileSystemDriver = FilePath  + @"\solfs.sys";
				string DiskDriver = FilePath  + @"\soldisk.sys";

				// flag defaults to FALSE , if actually required will be set to TRUE
				bool NeedReboot = false; 

				// for two drivers
				SolFSDrv.SolFSStorage.InstallDrivers( DiskDriver,
					FileSystemDriver,
					out NeedReboot,
					"AlleZa");  

				// SolFS reports through NeedReboot whether the drivers can start only after a
				// restart.
				if(NeedReboot)
				{
					System.Windows.Forms.MessageBox.Show("System restart is required before you can begin using AlleZa." , "AlleZa" , System.Windows.Forms.MessageBoxButtons.OK);
				}

				return true;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString()  , "Error installing Drivers.");
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString()  , err.ToString() );

				return false;
			}
		}
		#endregion

		#region UninstallDrivers 

		/// <summary>
		/// Unload the drivers.
		/// </summary>
		private bool UninstallDrivers()
		{
			try
			{
				// initialize default value
				bool NeedReboot = true;

				try
				{
					// will uninstall both of them
					SolFSDrv.SolFSStorage.UninstallDrivers( out NeedReboot, "AlleZa" );
				}
				catch(Exception err)
				{
					// write a log file
					IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString());
				}

				// The need reboot would be set always as there is no way no reload the drivers
				// without restarting the computer. So it does not matter if the drivers were not
				// actually removed because they never existed in the drivers.
				if(NeedReboot)
				{
					// NeedReboot starts out true, so the restart prompt still appears when the
					// uninstall call throws.
					System.Windows.Forms.MessageBox.Show("System restart is required to complete AlleZa removal." , "AlleZa" , System.Windows.Forms.MessageBoxButtons.OK);
				}

				return true;
			}
			catch(Exception err)
			{
				// handle error
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString() );

				return false;
			}
		}


		#endregion

		#region CreateNewConfigurationFile
		/// <summary>
		/// Create a new configuration file.
		/// </summary>
		private String CreateNewConfigurationFile()
		{
			try
			{
				// set default path to create config files
				string TargetDirectory = this.Context.Parameters["DP_TargetDir"].ToString();
				// The same file name is used by DeleteExistingConfigurationFile, and this path is
				// handed to the combination form.
				string TmpPath = TargetDirectory + @"\IVCfg.bin";

				// overwrite existing configuration file 
				this.DeleteExistingConfigurationFile();

				// Both tables must be added to dsOptions before Store, which writes them to the
				// path given to Initialize.
				EncryptedConfig Config = new EncryptedConfig();
				Config.Initialize( TmpPath );

				// Defaults are stored as name/value string pairs. Even CleanShutdown is the string
				// "true", not a Boolean.
				System.Data.DataTable DefaultsTbl = new System.Data.DataTable("Defaults");
				DefaultsTbl.Columns.Add("Default" , System.Type.GetType("System.String"));
				DefaultsTbl.Columns.Add("Value" , System.Type.GetType("System.String"));
				Config.dsOptions.Tables.Add(DefaultsTbl);

				System.Data.DataRow NewRow = DefaultsTbl.NewRow();
				NewRow["Default"]		= "FileName";
				NewRow["Value"]			= "";
				DefaultsTbl.Rows.Add(NewRow);
				NewRow					= DefaultsTbl.NewRow();
				NewRow["Default"]		= "DriveLetter";
				NewRow["Value"]			= "";
				DefaultsTbl.Rows.Add(NewRow);
				NewRow					= DefaultsTbl.NewRow();
				NewRow["Default"]		= "CleanShutdown";
				NewRow["Value"]			= "true";
				DefaultsTbl.Rows.Add(NewRow);
				NewRow					= DefaultsTbl.NewRow();
				NewRow["Default"]		= "EULA";
				NewRow["Value"]			= "";
				DefaultsTbl.Rows.Add(NewRow);
				NewRow		= null		;
				DefaultsTbl		= null		;


				System.Data.DataTable CombinationsTbl = new System.Data.DataTable("Combinations");
				CombinationsTbl.Columns.Add("KeyName"			, System.Type.GetType("System.String"));
				CombinationsTbl.Columns.Add("UsesControlKey"	, System.Type.GetType("System.Boolean"));
				CombinationsTbl.Columns.Add("UsesAltKey"		, System.Type.GetType("System.Boolean"));
				CombinationsTbl.Columns.Add("UsesShiftKey"		, System.Type.GetType("System.Boolean"));
				CombinationsTbl.Columns.Add("UsesWinKey"		, System.Type.GetType("System.Boolean"));
				CombinationsTbl.Columns.Add("HotKey"			, System.Type.GetType("System.Int32"));
				CombinationsTbl.Columns.Add("Enabled"			, System.Type.GetType("System.Boolean"));

				Config.dsOptions.Tables.Add(CombinationsTbl);
				NewRow						= CombinationsTbl.NewRow();
				// This KeyName is the one the combination form saves under.
				NewRow["KeyName"]			= "Combination";
				NewRow["UsesControlKey"]	= true;
				NewRow["UsesAltKey"]		= false;
				NewRow["UsesShiftKey"]		= false;
				NewRow["UsesWinKey"]		= false;
				// Keys.None, together with Enabled set to false, means no unlock combination
				// exists until the user saves one.
				NewRow["HotKey"]			= (int)Keys.None;
				NewRow["Enabled"]			= false;

				CombinationsTbl.Rows.Add(NewRow);

				Config.Store();

				NewRow		= null;
				CombinationsTbl		= null;
				Config		= null;

				return TmpPath;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog(this.Context.Parameters["DP_TargetDir"].ToString() , err.ToString() );
				// An empty string is the failure signal that Install checks for.
				return "";
			}
		}
		#endregion

		#region DeleteExistingConfigFile
		private bool DeleteExistingConfigurationFile()
		{
			try
			{
				string TargetDirectory = Context.Parameters["DP_TargetDir"].ToString();

				// A missing file is not an error, so Uninstall and a fresh install both work when
				// no settings file exists.
				if(File.Exists(TargetDirectory + @"\IVCfg.bin"))
				{
					File.Delete(TargetDirectory + @"\IVCfg.bin");
				}

				return true;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());

				return false;
			}

		}

		#endregion

		#region DeleteDriverFiles
		private bool DeleteDriverFiles()
		{
			try
			{
				// delete the driver files after installation is over
				// dont need them
				string FilePath = this.Context.Parameters["DP_TargetDir"].ToString();

				string FileSystemDriver	= FilePath  + @"\solfs.sys";
				string DiskDriver	= FilePath  + @"\soldisk.sys";

				if(File.Exists(FileSystemDriver))
				{
					File.Delete(FileSystemDriver);
				}

				if(File.Exists(DiskDriver))
				{
					File.Delete(DiskDriver);
				}

				return true;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
				return false;
			}
		}
		#endregion

		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
