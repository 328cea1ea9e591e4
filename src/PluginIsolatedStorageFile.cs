using Microsoft.Maps.Plugins;
using System;
using System.IO;
using System.IO.IsolatedStorage;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// This type is used by the PluginIsolatedStorage framework to create plugin-directed partitions within the consumer's own partition. 
    /// The creation itself will result in the creation of a unique folder within the consumer's partition, which can then be used as a file handle by the plugin.
    /// This ensures that the plugin is only able to make modifications to its own folder.
    /// It offers quite a few specific file manipulation methods that take string parameters, and allows manipulation of the folder itself, as well as any files within it. 
    /// </summary>
    public abstract class PluginIsolatedStorageFile : IDisposable
    {
        #region IDisposable Members

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        public abstract void Dispose();

        #endregion

        /// <summary>
        /// Gets the available free space.
        /// </summary>
        /// <value>
        /// The available free space.
        /// </value>
        public abstract long AvailableFreeSpace
        { 
            // Space is measured in bytes, as with IsolatedStorageFile.
            get; 
        }

        /// <summary>
        /// Gets the quota.
        /// </summary>
        /// <value>
        /// The quota.
        /// </value>
        public abstract long Quota
        { 
            // The quota can only be raised through IncreaseQuotaTo, which returns false when the
            // increase is not granted.
            get; 
        }

        /// <summary>
        /// Convenience method for creating a file directory in this partition. Since this method shares its namespace with files, the file system itself ensures that the directory will be unique
        /// </summary>
        /// <param name="dir">the directory to create</param>
        public abstract void CreateDirectory(string dir);


        /// <summary>
        /// Convenience method for creating a file directly within a partition and not opening a stream to it. Note that it is the plugin developer's responsibility to keep each file unique on its own
        /// </summary>
        /// <param name="path">the path to create</param>
        public abstract IsolatedStorageFileStream CreateFile(string path);


        /// <summary>
        /// Deletes the directory of the specified path.
        /// </summary>
        /// <param name="dir">The directory.</param>
        public abstract void DeleteDirectory(string dir);

        /// <summary>
        /// Deletes the file of the specified file path.
        /// </summary>
        /// <param name="file">The file.</param>
        public abstract void DeleteFile(string file);


        /// <summary>
        /// Determines whether the given path refers to an existing directory on disk
        /// </summary>
        /// <param name="path">the path to check</param>
        public abstract bool DirectoryExists(string path);


        /// <summary>
        /// Determines whether the specified path exists.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        ///   <c>true</c> if the specified path exists; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool FileExists(string path);


        /// <summary>
        /// Gets the names of the top-level folders of this partition
        /// </summary>
        public abstract string[] GetDirectoryNames();

        /// <summary>
        /// Gets the directories names that match the search pattern
        /// </summary>
        /// <param name="searchPattern">The search pattern.</param>
        public abstract string[] GetDirectoryNames(string searchPattern);

        /// <summary>
        /// Gets the names of the top-level files of the partition
        /// </summary>
        public abstract string[] GetFileNames();

        /// <summary>
        /// Gets the names of the files that match the string pattern
        /// </summary>
        /// <param name="searchPattern">The search pattern.</param>
        public abstract string[] GetFileNames(string searchPattern);

        /// <summary>
        /// Attempts to increase the quota size to the specified amount, returns true on success, false otherwise
        /// </summary>
        /// <param name="newQuotaSize">The new quota size.</param>
        public abstract bool IncreaseQuotaTo(long newQuotaSize);

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        public abstract IsolatedStorageFileStream OpenFile(string path, FileMode mode);

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        public abstract IsolatedStorageFileStream OpenFile(string path, FileMode mode, FileAccess access);

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        /// <param name="share">The share.</param>
        public abstract IsolatedStorageFileStream OpenFile(string path, FileMode mode, FileAccess access, FileShare share);


        /// <summary>
        /// Removes this sandbox.
        /// </summary>
        public abstract void Remove();
    }
}
