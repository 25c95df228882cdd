using System;
using System.IO;
using SolFSDrv;
using IVRuntime;

namespace AlleZa
{
    /// <summary>
    /// Opens, creates and mounts the vault file through SolFS.
    /// </summary>
    public class IVDrive : IDisposable
    {
        /// <summary>
        /// Null whenever no vault is open. Close and a failed open both leave it null.
        /// </summary>
        private SolFSStorage _storage;

        public bool Initialized
        {
            get { return _storage != null; }
        }

        public bool Mounted
        {
            get { return _storage != null && _storage.MountPoint != null; }
        }

        public bool CheckPassword(string fileName, string password)
        {
            try
            {
                // Any exception is logged and reported as a failed check.
                return SolFSStorage.CheckPassword(fileName, password);
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Password Check Failed. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Creates the vault file when there is none, then opens it. A wrong password leaves
        /// Initialized false.
        /// </summary>
        public void OpenDisk(string fileName, int pageSize, string password, SolFSEncryption encryption, string label, bool readOnly)
        {
            // Closes any vault already open, so a failed open leaves no vault open rather than the
            // previous one.
            Close();

            try
            {
                if (File.Exists(fileName) != true)
                {
                    // pageSize, encryption and label are used only when the file is created and
                    // are ignored for an existing file.
                    SolFSStorage.Create(fileName, pageSize, password, encryption, label);
                }

                _storage = new SolFSStorage(fileName, password, readOnly);
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Unable to open vault. " + ex.ToString());
            }
        }

        public void MountDrive(string driveLetter)
        {
            // Requires a successful OpenDisk. With no vault open, _storage is null and this
            // throws.
            _storage.AddMountPoint(driveLetter);
        }

        public void DismountDrive()
        {
            if (Mounted == true)
            {
                _storage.RemoveMountPoint();
            }
        }

        public void Close()
        {
            if (_storage != null)
            {
                _storage.Close();
                _storage = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
