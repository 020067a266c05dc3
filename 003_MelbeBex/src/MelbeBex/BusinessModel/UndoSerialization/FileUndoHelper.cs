/*
 * Static entry points that read an existing undo stack's streams without opening a full
 * repository: the custom header, the stored current transaction index, and the info for each
 * transaction. Each method checks its arguments and then delegates to UndoStackStreams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  public static class FileUndoHelper
  {
    /// <summary>
    /// Because the method is async, argument exceptions land in the returned task instead of
    /// throwing at the call; it checks read before seek, unlike EnforceStreamIsValid.
    /// </summary>
    public static async Task<byte[]> GetCustomHeaderAsync([NotNull] Stream stream)
    {
      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      if (!stream.CanRead)
      {
        throw new ArgumentException("Can not read from stream", "stream");
      }

      if (!stream.CanSeek)
      {
        throw new ArgumentException("Can not seek in stream", "stream");
      }

      return await UndoStackStreams.GetCustomHeaderAsync(stream).ConfigureAwait(false);
    }

    /// <summary>
    /// Peeks at both streams and returns only the stored current index, discarding
    /// transactionCount; the streams need read and seek but not write.
    /// </summary>
    public static int GetMostRecentTransactionIndex([NotNull] Stream indexFile, [NotNull] Stream dataFile, [NotNull] BcfDataSet dataSet)
    {
      if (dataSet == null)
      {
        throw new ArgumentNullException("dataSet");
      }

      EnforceStreamIsValid (indexFile, "indexFile", false);
      EnforceStreamIsValid (dataFile, "dataFile", false);

      int transactionCount, currentIndex;
      UndoStackStreams.CreateForPeek (indexFile, dataFile, out transactionCount, out currentIndex, dataSet);
      return currentIndex;
    }

    /// <summary>
    /// As an iterator, this runs no argument check or peek until the first MoveNext; each info then
    /// loads lazily, oldest (index 0) first.
    /// </summary>
    [NotNull]
    public static IEnumerable<IBcfTransactionInfo> GetTransactionInfo([NotNull] Stream indexFile, [NotNull] Stream dataFile, [NotNull] BcfDataSet dataSet)
    {
      if (dataSet == null)
      {
        throw new ArgumentNullException("dataSet");
      }

      EnforceStreamIsValid(indexFile, "indexFile", false);
      EnforceStreamIsValid(dataFile, "dataFile", false);

      int transactionCount, currentIndex;
      var files = UndoStackStreams.CreateForPeek(indexFile, dataFile, out transactionCount, out currentIndex, dataSet);
      for (int i = 0; i < transactionCount; i++)
      {
        yield return files.LoadTransactionInfo(i);
      }
    }

    /// <summary>
    /// Checks null, then seek, then read, then write only when forceWrite is set; the first failure
    /// throws with name as the parameter name. Both callers pass false.
    /// </summary>
    private static void EnforceStreamIsValid (Stream stream, string name, bool forceWrite = true)
    {
      if (stream == null)
      {
        throw new ArgumentNullException (name);
      }

      if (!stream.CanSeek)
      {
        throw new ArgumentException ("stream CanSeek is false", name);
      }

      if (!stream.CanRead)
      {
        throw new ArgumentException ("stream CanRead is false", name);
      }

      if (forceWrite && !stream.CanWrite)
      {
        throw new ArgumentException ("stream CanWrite is false", name);
      }
    }
  }
}
