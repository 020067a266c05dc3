/*
 * Manages the three scratch files of an editing session in one directory: an index file
 * tmpN.bcfidx with companions tmpN.bcfdat and tmpN.bcfext that share its base name.
 * CreateFilenames picks the lowest N for which none of the three exists, and CreateSessionFiles
 * opens them read-write. The .bcfext file holds a single text name, written by UpdateAddFileData
 * and read back by GetAddFileData. GetValidIndexFiles lists index files left in a directory that
 * OpenSessionFiles can reopen, and CloseAndDeleteSessionFiles discards a set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core
{
    public static class FileHelper
    {
        /// <summary>
        /// UTF-8 bytes of the ProjectDataSet assembly's version string; GetValidIndexFiles accepts
        /// an index file only when its custom header equals these bytes exactly, so sets written
        /// under another assembly version are ignored.
        /// </summary>
        public static byte[] IndexHeaderBytes = System.Text.Encoding.UTF8.GetBytes(typeof(ProjectDataSet).Assembly.GetName().Version.ToString());

        public static void CloseAndDeleteFile(ref FileStream fileStream)
        {
            if( fileStream == null )
            {
                return;
            }

            // The stream is closed before the delete because it was opened without delete sharing,
            // and deleting it while it is open would fail.
            var name = fileStream.Name;
            fileStream.Close();

            // Delete failures are swallowed, so the file can stay on disk even though the stream
            // is closed and the reference is cleared.
            try
            {
                File.Delete(name);
            }
            catch(IOException) {}
            catch(System.Security.SecurityException) {}
            catch(UnauthorizedAccessException) {}

            // Clearing the caller's variable turns a second call into a no-op through the null
            // check.
            fileStream = null;
        }

        public static void CloseAndDeleteSessionFiles(ref FileStream idxFile, ref FileStream datFile, ref FileStream addFile)
        {
            CloseAndDeleteFile(ref idxFile);
            CloseAndDeleteFile(ref datFile);
            CloseAndDeleteFile(ref addFile);
        }

        public static string GetIdxFilename(int i)
        {
            return string.Format("tmp{0}.bcfidx", i);
        }

        public static string GetDatFileName(string idxFilename)
        {
            // Drops any directory part as well as the extension, so tmp3.bcfidx becomes
            // tmp3.bcfdat.
            return Path.GetFileNameWithoutExtension(idxFilename) + ".bcfdat";
        }

        public static string GetAddFileName(string idxFilename)
        {
            return Path.GetFileNameWithoutExtension(idxFilename) + ".bcfext";
        }

        public static FileStream CreateSessionFile(DirectoryInfo path, string filename)
        {
            // FileMode.Create truncates an existing file of that name; FileShare.Read lets other
            // handles read the file but not write or delete it while this handle is open.
            return File.Open(
                Path.Combine(path.FullName, filename),
                FileMode.Create,
                FileAccess.ReadWrite,
                FileShare.Read);
        }

        public static int CreateFilenames(DirectoryInfo path, out string idxFilename, out string datFilename, out string addFilename)
        {
            // Counting starts at 1. If only tmp1.bcfext exists, N = 1 is rejected and the tmp2
            // names are returned with 2. A match on any one of the three names moves on to the
            // next N.
            var n = 0;
            do
            {
                n++;
                idxFilename = GetIdxFilename(n);
                datFilename = GetDatFileName(idxFilename);
                addFilename = GetAddFileName(idxFilename);
            }
            while (path.GetFiles(idxFilename).Any() |
                    path.GetFiles(datFilename).Any() |
                    path.GetFiles(addFilename).Any());

            return n;
        }

        public static void CreateSessionFiles(
            DirectoryInfo path,
            string idxFilename,
            ref FileStream idxFile,
            string datFilename,
            ref FileStream datFile,
            string addFilename,
            ref FileStream addFile)
        {
            // If a later file fails to open, the files already created are closed, deleted and
            // their ref arguments cleared before the exception is rethrown, so no partial set is
            // left behind.
            idxFile = CreateSessionFile(path, idxFilename);
            try
            {
                datFile = CreateSessionFile(path, datFilename);
            }
            catch(Exception)
            {
                CloseAndDeleteFile(ref idxFile);
                throw;
            }

            try
            {
                addFile = CreateSessionFile(path, addFilename);
            }
            catch(Exception)
            {
                CloseAndDeleteFile(ref idxFile);
                CloseAndDeleteFile(ref datFile);
                throw;
            }
        }

        public static void CreateSessionFiles(
            DirectoryInfo path,
            ref FileStream idxFile,
            ref FileStream datFile,
            ref FileStream addFile)
        {
            string idxFilename;
            string datFilename;
            string addFilename;
            CreateFilenames(path, out idxFilename, out datFilename, out addFilename);

            CreateSessionFiles(path, idxFilename, ref idxFile, datFilename, ref datFile, addFilename, ref addFile);
        }

        public static void UpdateAddFileData(FileStream addFile, string bcfFilename)
        {
            if( addFile == null )
            {
                return;
            }

            // Writing starts at offset 0, and leaveOpen keeps the session stream usable after the
            // writer is disposed.
            addFile.Position = 0;
            using (var sr = new StreamWriter(addFile, System.Text.Encoding.UTF8, 4096, true))
            {
                sr.Write(bcfFilename);
                sr.Flush();
            }
            // After Flush, Position marks the end of what was just written; cutting the length
            // there removes any tail left by a longer earlier name.
            addFile.SetLength(addFile.Position);
        }

        public static string GetAddFileData(FileStream addFile)
        {
            // Reads from offset 0 to the end whatever the current position is, and leaves the
            // stream open for later updates.
            addFile.Position = 0;
            using (var sr = new StreamReader(addFile, System.Text.Encoding.UTF8, false, 4096, true))
            {
                return sr.ReadToEnd();
            }
        }

        public static void OpenSessionFiles(
            FileInfo index, ref FileStream indexFile,
            FileInfo data, ref FileStream dataFile,
            FileInfo add, ref FileStream addFile)
        {
            // On a later failure, only the streams already opened are closed; unlike
            // CreateSessionFiles, the files stay on disk.
            indexFile = index.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            try
            {
                dataFile = data.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            }
            catch(Exception)
            {
                indexFile.Close();
                throw;
            }

            try
            {
                addFile = add.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            }
            catch(Exception)
            {
                indexFile.Close();
                dataFile.Close();
                throw;
            }
        }

        public static IEnumerable<FileInfo> GetValidIndexFiles(DirectoryInfo directory)
        {
            // Enumeration is lazy, so the checks run as the caller iterates; a missing directory
            // yields nothing.
            if( !directory.Exists )
            {
                yield break;
            }

            foreach( var fi in directory.GetFiles("*.bcfidx", SearchOption.TopDirectoryOnly) )
            {
                var di_dat = GetDatFileInfo(fi);
                var di_add = GetAddFileInfo(fi);
                // An index file is skipped unless both of its companions exist and can be opened
                // for writing right now.
                if( !CanEdit(di_dat) || !CanEdit(di_add) ) continue;
                try
                {
                    using( var stream = fi.OpenRead() )
                    {
                        // Blocks on the async header read. A missing header, a different header or
                        // any exception while reading skips the file.
                        var bytes = FileUndoHelper.GetCustomHeaderAsync(stream).Result;
                        if( bytes == null || !bytes.SequenceEqual(IndexHeaderBytes) ) continue;
                    }
                }
                catch(Exception)
                {
                    continue;
                }

                yield return fi;
            }
        }

        public static FileInfo GetDatFileInfo(FileInfo indexFileInfo)
        {
            return new FileInfo(Path.Combine(indexFileInfo.DirectoryName, GetDatFileName(indexFileInfo.Name)));
        }

        public static FileInfo GetAddFileInfo(FileInfo indexFileInfo)
        {
            return new FileInfo(Path.Combine(indexFileInfo.DirectoryName, GetAddFileName(indexFileInfo.Name)));
        }

        private static bool CanEdit(FileInfo fi)
        {
            if( !fi.Exists ) return false;
            try
            {
                // Opening read-write and closing at once probes access. The probe fails while
                // another handle holds the file for writing with only read sharing, as the session
                // streams opened here do, so sets still in use are not listed.
                fi.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read).Close();
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }
    }
}
