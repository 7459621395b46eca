// Stand-in for XNA's console storage device: containers are folders under
// LocalApplicationData/NanoSquad, and their files are real files.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The one storage device, always connected and chosen at once.
    /// </summary>
    public sealed class StorageDevice
    {
        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Gives the device without showing a selector.
        /// </summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return new CompletedResult(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        /// <summary>
        /// Opens the container folder of that name, creating it if needed.
        /// </summary>
        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                                                    Environment.SpecialFolderOption.Create);
            string folder = Path.Combine(root, "NanoSquad", displayName);
            Directory.CreateDirectory(folder);
            return new CompletedResult(new StorageContainer(folder), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((CompletedResult)result).Value;
        }
    }

    /// <summary>
    /// A folder of save files.
    /// </summary>
    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode mode, FileAccess access)
        {
            return File.Open(Path.Combine(folder, file), mode, access);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(folder, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(folder, file));
        }

        /// <summary>
        /// Files are written when their streams close, so there is nothing left to do.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An operation that finished when it began: signalled, and its callback already called.
    /// </summary>
    sealed class CompletedResult : IAsyncResult
    {
        public CompletedResult(object value, AsyncCallback callback, object state)
        {
            Value = value;
            AsyncState = state;
            AsyncWaitHandle = new ManualResetEvent(true);
            if (callback != null)
                callback(this);
        }

        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get; private set; }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }
}
