/*
 * Takes a snapshot of the assembly files (dll, exe, winmd) in one directory, with their last write
 * times, and later reports whether that snapshot still matches the disk. The constructor records
 * the snapshot once. IsChanged only compares against it and never updates it, so a new instance is
 * needed to start tracking from the current state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using JetBrains.Annotations;

namespace BcfEditor.Core
{
    /// <summary>
    /// Tracks changes in a directory.
    /// </summary>
    public class DirectoryWatcher
    {
        [NotNull]
        private readonly DirectoryInfo directoryField;

        /// <summary>
        /// Snapshot from the constructor, mapping each file to the last write time seen then; it is
        /// never changed afterwards.
        /// </summary>
        [NotNull]
        private readonly Dictionary<FileInfo, DateTime> filesField;

        [NotNull]
        internal readonly string[] FileExtensions = {"*.dll", "*.exe", "*.winmd"};

        public DirectoryWatcher([NotNull] DirectoryInfo directory)
        {
            this.directoryField = directory;
            this.filesField = new Dictionary<FileInfo, DateTime>();
            if (directory.Exists)
            {
                foreach (string ext in this.FileExtensions)
                {
                    foreach (FileInfo file in directory.GetFiles(ext))
                    {
                        // Refreshing makes the recorded time reflect the disk now rather than
                        // cached file info.
                        file.Refresh();
                        this.filesField[file] = file.LastWriteTime;
                    }
                }
            }
        }

        [NotNull]
        public DirectoryInfo Directory
        {
            get { return this.directoryField; }
        }

        public bool IsChanged()
        {
            try
            {
                this.directoryField.Refresh();
                // With an empty snapshot, any matching file that appears in an existing directory
                // counts as a change.
                if (this.filesField.Count == 0)
                {
                    if (Directory.Exists == false)
                    {
                        return false;
                    }
                    if (FileExtensions.Any(ext => Directory.GetFiles(ext).Any()))
                    {
                        return true;
                    }
                }
                if (Directory.Exists == false)
                {
                    return true;
                }
                foreach (KeyValuePair<FileInfo, DateTime> pair in this.filesField)
                {
                    // A deleted file counts as a change. New files added next to a non-empty
                    // snapshot are not detected.
                    if (pair.Key.Exists == false)
                    {
                        return true;
                    }
                    pair.Key.Refresh();
                    if (pair.Key.LastWriteTime != pair.Value)
                    {
                        return true;
                    }
                }
            }
            catch (IOException)
            {
                // IO failures are reported as no change.
                return false;
            }
            return false;
        }
    }
}
