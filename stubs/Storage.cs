// Replacement for XNA 3.1's Microsoft.Xna.Framework.Storage, which MonoGame lacks: one storage
// device, the user's local application data folder, holding a real folder for each container.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Rune", titleName));
        }
    }

    public class StorageContainer : IDisposable
    {
        private string _path;

        public StorageContainer(string path)
        {
            _path = path;
            Directory.CreateDirectory(path);
        }

        public string Path
        {
            get { return _path; }
        }

        public void Dispose()
        {
        }
    }
}
