// STAND-IN for the SolFS storage library and its file-system drivers (SolFSDrv), which can't be
// had here. Its own small API, written from what IVDrive and IVInstaller call. The storage part
// works: a vault file whose header holds the page size, encryption, label, a random salt and a
// SHA-256 password verifier; it opens only with the right password, read only when asked. The
// drivers are a device and are not rebuilt: installing only checks that both driver files are
// there, and mounting records the mount point on the open vault. Files inside the vault are the
// mounted drive's part, which nothing in the project touches.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SolFSDrv
{
    public enum SolFSEncryption
    {
        ecNoEncryption = 0,
        ecAES256_SHA256 = 1
    }

    public class SolFSStorage : IDisposable
    {
        private const string Magic = "SolFS-standin-vault";

        private static string _registrationKey;

        private FileStream _file;
        private string _mountPoint;

        /// <summary>The key is kept as given; the stand-in checks nothing.</summary>
        public static void SetRegistrationKey(string key)
        {
            _registrationKey = key;
        }

        public static void InstallDrivers(string diskDriverPath, string fsDriverPath, out bool needReboot, string productName)
        {
            if (!File.Exists(diskDriverPath)) throw new FileNotFoundException("Disk driver not found.", diskDriverPath);
            if (!File.Exists(fsDriverPath)) throw new FileNotFoundException("File system driver not found.", fsDriverPath);
            needReboot = false;
        }

        /// <summary>Drivers loaded into the system go only with a restart.</summary>
        public static void UninstallDrivers(out bool needReboot, string productName)
        {
            needReboot = true;
        }

        /// <summary>Writes a new, empty vault file with its header.</summary>
        public static void Create(string fileName, int pageSize, string password, SolFSEncryption encryption, string label)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);

            using (BinaryWriter w = new BinaryWriter(new FileStream(fileName, FileMode.CreateNew, FileAccess.Write)))
            {
                w.Write(Magic);
                w.Write(pageSize);
                w.Write((int)encryption);
                w.Write(label);
                w.Write(salt);
                w.Write(Verifier(salt, password));
            }
        }

        public static bool CheckPassword(string fileName, string password)
        {
            if (!File.Exists(fileName)) return false;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return PasswordMatches(fs, password);
        }

        /// <summary>Opens a vault file; a wrong password throws and leaves nothing open.</summary>
        public SolFSStorage(string fileName, string password, bool readOnly)
        {
            FileStream fs = new FileStream(fileName, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, FileShare.Read);
            bool opened = false;
            try
            {
                opened = PasswordMatches(fs, password);
            }
            finally
            {
                if (!opened) fs.Dispose();
            }
            if (!opened) throw new UnauthorizedAccessException("Wrong password for " + fileName);
            _file = fs;
        }

        public string MountPoint
        {
            get { return _mountPoint; }
        }

        public void AddMountPoint(string mountPoint)
        {
            if (_file == null) throw new InvalidOperationException("The storage is not open.");
            _mountPoint = mountPoint;
        }

        public void RemoveMountPoint()
        {
            _mountPoint = null;
        }

        public void Close()
        {
            _mountPoint = null;
            if (_file != null) _file.Dispose();
            _file = null;
        }

        public void Dispose()
        {
            Close();
        }

        private static bool PasswordMatches(Stream vault, string password)
        {
            BinaryReader r = new BinaryReader(vault);
            if (r.ReadString() != Magic) throw new InvalidDataException("Not a vault file.");
            r.ReadInt32();  // page size
            r.ReadInt32();  // encryption
            r.ReadString(); // label
            byte[] salt = r.ReadBytes(16);
            byte[] stored = r.ReadBytes(32);
            return Convert.ToBase64String(stored) == Convert.ToBase64String(Verifier(salt, password));
        }

        private static byte[] Verifier(byte[] salt, string password)
        {
            byte[] pwd = Encoding.UTF8.GetBytes(password);
            byte[] data = new byte[salt.Length + pwd.Length];
            salt.CopyTo(data, 0);
            pwd.CopyTo(data, salt.Length);
            using (SHA256 sha = SHA256.Create()) return sha.ComputeHash(data);
        }
    }
}
