// Stand-in for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not have. It does the
// real work: a container is a folder under the user's local application data folder, named by
// the title and created when it is opened, so a save is a real file in it.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        /// <summary>
        /// The one device is the local disk, which is always there.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }
    }

    public class StorageContainer : IDisposable
    {
        public StorageContainer(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        /// <summary>
        /// Nothing is held open: the files in the folder are opened and closed by their callers.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
