/*
 * Stores an undo stack in two streams. The index stream holds magic bytes, a caller-supplied
 * custom header, the current index, the entry count and fixed 24-byte entries. The data stream
 * holds XML-serialized records, deflate-compressed when the provider asks for it. One Create
 * overload starts a fresh store and can snapshot the initial state at data offset 0; the other
 * reopens a store and reloads that snapshot, and CreateForPeek reopens without loading it.
 * PushUndo writes each transaction after the previous one's data, and the Load methods read
 * records back by entry number, always repositioning both streams explicitly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using MelbeBex.BusinessModel.UndoRedo;

// ReSharper disable once CheckNamespace

namespace MelbeBex.BusinessModel.UndoSerialization
{
    internal class UndoStackStreams
    {
        /// <summary>
        /// Upper bound for the custom header, 1 * 1024 * 1024 = 1,048,576 bytes; Create rejects
        /// longer headers and GetCustomHeaderAsync treats a larger stored length as unreadable.
        /// </summary>
        private const int CustomHeaderMaxSize = 1 * 1024 * 1024;

        /// <summary>
        /// CloseOutput is false so disposing the XmlWriter leaves the data stream, or its deflate
        /// wrapper, open to be flushed and measured afterwards.
        /// </summary>
        private static readonly XmlWriterSettings Xws = new XmlWriterSettings
        {
            CloseOutput = false,
            OmitXmlDeclaration = true,
            Encoding = Encoding.UTF8
        };

        /// <summary>
        /// CloseInput is false for the same reason; fragment conformance lets a record be read from
        /// the middle of the data stream, where no XML declaration precedes it.
        /// </summary>
        private static readonly XmlReaderSettings Xrs = new XmlReaderSettings
        {
            CloseInput = false,
            ConformanceLevel = ConformanceLevel.Fragment
        };

        /// <summary>
        /// Magic bytes at offset 0 of every index stream; GetCustomHeaderAsync compares them before
        /// reading anything else.
        /// </summary>
        private static readonly byte[] IndexFileHeader = Encoding.UTF8.GetBytes("BcfUndoIndexFile");
        private readonly Stream _indexFile;
        /// <summary>
        /// Offset of the 4-byte current-index field, which follows the magic bytes, the 4-byte
        /// header length and the custom header itself.
        /// </summary>
        private long _indexCurrentPosition;
        private readonly Stream _dataFile;
        /// <summary>
        /// Data offset where the first transaction record goes: the byte length of the
        /// initial-state snapshot, or 0 when none is written.
        /// </summary>
        private long _dataStart;
        private DataContractSerializer _itemsSerializer;
        private DataContractSerializer _infoSerializer;
        private readonly List<string> _namespaces;
        private bool _includeInitialState;
        private bool _compress;
        private readonly Func<object, IBcfUndoRedoItem> _restoreFunc;

        /// <summary>
        /// Entries begin after the current-index int and the entry-count int, hence the two 4-byte
        /// steps. Example: a 10-byte custom header gives _indexCurrentPosition 16 + 4 + 10 = 30,
        /// the count at 34 and entry 0 at 38.
        /// </summary>
        public long IndexStartPosition
        {
            get { return _indexCurrentPosition + 4 + 4; }
        }

        public long IndexLengthPosition => _indexCurrentPosition + 4;


        /// <summary>
        /// Flushes after every write so header and index fields reach the underlying store at once.
        /// </summary>
        private static void Write(Stream s, byte[] buffer)
        {
            s.Write(buffer, 0, buffer.Length);
            s.Flush();
        }

        private static byte[] Read(Stream s, int byteCount)
        {
            var buf = new byte[byteCount];
            s.Read(buf, 0, buf.Length);
            return buf;
        }

        internal static UndoStackStreams Create(Stream indexFile, Stream dataFile, byte[] customHeader, bool failsave,
            BcfDataSet dataSet)
        {
            if (customHeader.Length > CustomHeaderMaxSize)
            {
                throw new ArgumentException($"customHeader length is '{customHeader.Length}' maximum allowed is '{CustomHeaderMaxSize}'", nameof(customHeader));
            }

            // Both streams are rewound and the index is written from offset 0 over whatever it
            // held.
            indexFile.Position = 0;
            dataFile.Position = 0;

            var undoServiceProvider = (IBcfUndoStateService)dataSet.UndoSerializationService;

            var rv = new UndoStackStreams(indexFile, dataFile, undoServiceProvider.RestoreItem)
            {
                _infoSerializer = undoServiceProvider.TransactionInfoSerializer,
                _itemsSerializer = undoServiceProvider.UndoItemsSerializer
            };

            Write(indexFile, IndexFileHeader);

            Write(indexFile, BitConverter.GetBytes(customHeader.Length));
            Write(indexFile, customHeader);

            // Same layout the reopening overloads compute: magic bytes, 4-byte length, header
            // bytes.
            rv._indexCurrentPosition = IndexFileHeader.Length + 4 + customHeader.Length;

            // A new stack has no entries and current index -1, meaning nothing to undo.
            rv.WriteIndexLength(0);
            rv.WriteIndexCurrent(-1);

            rv._compress = dataSet.UndoSerializationService.Compress;
            rv._includeInitialState = failsave;

            // With failsave the initial state is written at data offset 0 and _dataStart becomes
            // its length, so the first pushed transaction follows it; otherwise _dataStart stays
            // 0.
            if (failsave)
            {
                SaveInitialState(dataSet, rv);
            }

            return rv;
        }

        /// <summary>
        /// Collects the data set's initial-state items into the provider's container and serializes
        /// them at data offset 0; the returned byte count becomes _dataStart. Clear reuses this to
        /// rebuild the snapshot.
        /// </summary>
        private static void SaveInitialState(BcfDataSet dataSet, UndoStackStreams rv)
        {
            var dataItems = dataSet.UndoSerializationService.CreateInitialStateItems();
            var serializableItems = ((IBcfUndoStateService)dataSet.UndoSerializationService).CreateContainer();
            serializableItems.AddRange(dataItems);

            rv._dataStart = rv.Write(rv._dataFile, rv._itemsSerializer, serializableItems, 0);
        }

        /// <summary>
        /// Reopens existing streams: reads the custom header length to locate the index fields,
        /// then returns the stored entry count and current index plus the restored initial-state
        /// items.
        /// </summary>
        internal static UndoStackStreams Create(Stream indexFile, Stream dataFile, BcfDataSet dataSet,
            out int transactionCount, out int currentIndex,
            out List<IBcfUndoRedoItem> initialData)
        {
            indexFile.Position = 0;
            dataFile.Position = 0;

            var provider = (IBcfUndoStateService)dataSet.UndoSerializationService;
            var rv = new UndoStackStreams(indexFile, dataFile, provider.RestoreItem)
            {
                _infoSerializer = provider.TransactionInfoSerializer,
                _itemsSerializer = provider.UndoItemsSerializer,
                _compress = dataSet.UndoSerializationService.Compress
            };

            // The custom header bytes are skipped; only their length is needed to find the index
            // fields.
            indexFile.Position = IndexFileHeader.Length;
            var customHeaderLength = BitConverter.ToInt32(Read(indexFile, 4), 0);

            rv._indexCurrentPosition = IndexFileHeader.Length + 4 + customHeaderLength;

            transactionCount = rv.ReadIndexLength();
            currentIndex = rv.ReadIndexCurrent();

            var firstEntry = rv.ReadIndexEntry(0);

            // PushUndo writes entry 0 at _dataStart, so entry 0's TrP equals the snapshot length,
            // and a nonzero TrP means a snapshot occupies bytes 0 to TrP.
            if (firstEntry != null && firstEntry.TrP != 0)
            {
                initialData = RecreateUndoItems(rv.LoadItems(firstEntry.TrP, 0), dataSet.UndoSerializationService.RestoreItem);
                rv._dataStart = firstEntry.TrP;
            }
            else
            {
                // With no first entry or TrP 0 there is no initial-state snapshot; a nonzero count
                // is then taken as a corrupt index.
                if (transactionCount != 0)
                {
                    throw new ArgumentException("indexFile corrupt");
                }

                // No entries exist, so the whole data stream is read as the snapshot and new
                // transactions start at its end.
                initialData = RecreateUndoItems(rv.LoadItems(dataFile.Length, 0),
                    dataSet.UndoSerializationService.RestoreItem);
                rv._dataStart = dataFile.Length;
            }

            // Tells Clear whether to rebuild a snapshot after truncating.
            rv._includeInitialState = rv._dataStart != 0;

            return rv;
        }

        /// <summary>
        /// Reopens like the other overload but sets no restore function or items serializer and
        /// loads no snapshot; it only settles _dataStart and reports the count and current index.
        /// </summary>
        internal static UndoStackStreams CreateForPeek(Stream indexFile, Stream dataFile,
            out int transactionCount, out int currentIndex, BcfDataSet dataset)
        {
            indexFile.Position = 0;
            dataFile.Position = 0;

            var provider = (IBcfUndoStateService)dataset.UndoSerializationService;
            var rv = new UndoStackStreams(indexFile, dataFile, null)
            {
                _infoSerializer = provider.TransactionInfoSerializer,
                _compress = dataset.UndoSerializationService.Compress
            };
            indexFile.Position = IndexFileHeader.Length;
            var customHeaderLength = BitConverter.ToInt32(Read(indexFile, 4), 0);

            rv._indexCurrentPosition = IndexFileHeader.Length + 4 + customHeaderLength;
            transactionCount = rv.ReadIndexLength();
            currentIndex = rv.ReadIndexCurrent();

            var firstEntry = rv.ReadIndexEntry(0);

            if (firstEntry != null && firstEntry.TrP != 0)
            {
                rv._dataStart = firstEntry.TrP;
            }
            else
            {
                if (transactionCount != 0)
                {
                    throw new ArgumentException("indexFile corrupt");
                }

                rv._dataStart = dataFile.Length;
            }

            return rv;
        }

        /// <summary>
        /// Reads the custom header without building an instance; returns null when the magic bytes
        /// differ, a read comes up short, or the stored length is negative or above
        /// CustomHeaderMaxSize.
        /// </summary>
        internal static async Task<byte[]> GetCustomHeaderAsync(Stream indexFile)
        {
            indexFile.Position = 0;

            var b0 = new byte[IndexFileHeader.Length];
            if (indexFile.Read(b0, 0, b0.Length) != b0.Length)
            {
                return null;
            }
            if (!b0.SequenceEqual(IndexFileHeader))
            {
                return null;
            }
            var b1 = new byte[4];
            if (indexFile.Read(b1, 0, 4) < 4)
            {
                return null;
            }
            var length = BitConverter.ToInt32(b1, 0);
            if (length < 0 || length > CustomHeaderMaxSize)
            {
                return null;
            }

            var rv = new byte[length];
            if (await indexFile.ReadAsync(rv, 0, length).ConfigureAwait(false) != length)
            {
                return null;
            }

            return rv;
        }

        /// <summary>
        /// Serializes obj at position and returns how many bytes it took in the stream, which
        /// callers store as offsets and lengths. The root element is opened separately so the
        /// namespace prefixes can be declared on it before the content.
        /// </summary>
        private long Write(Stream file, DataContractSerializer serializer, object obj, long position)
        {
            file.Position = position;

            var df = _compress ? new DeflateStream(file, CompressionMode.Compress, true) : file;
            using (var xWriter = XmlWriter.Create(df, Xws))
            {
                serializer.WriteStartObject(xWriter, obj);
                WriteNamespaces(xWriter);
                serializer.WriteObjectContent(xWriter, obj);
                serializer.WriteEndObject(xWriter);

                xWriter.Flush();
            }

            // Disposing the deflate stream writes its final block; only after that does
            // file.Position cover the whole compressed record, while leaveOpen keeps file itself
            // open.
            if (_compress)
            {
                df.Flush();
                df.Dispose();
            }
            file.Flush();

            // Example: a record written at 100 that ends at 340 returns 240.
            return file.Position - position;
        }

        /// <summary>
        /// Deserializes one record starting at position, decompressing first when _compress is set;
        /// that flag must match the one in effect when the record was written.
        /// </summary>
        private object Load(Stream file, DataContractSerializer serializer, long length, long position)
        {
            file.Position = position;

            var df = _compress ? new DeflateStream(file, CompressionMode.Decompress, true) : file;
            object rv;
            using (var rdr = XmlReader.Create(df, Xrs))
            {
                rv = serializer.ReadObject(rdr);
            }

            if (_compress)
            {
                df.Dispose();
            }

            return rv;
        }

        private UndoStackStreams(Stream indexFile, Stream dataFile, Func<object, IBcfUndoRedoItem> restoreFunc)
        {
            _indexFile = indexFile;
            _dataFile = dataFile;
            _restoreFunc = restoreFunc;

            // WriteNamespaces declares these on each root element as prefixes p0 to p3, in this
            // order.
            _namespaces = new List<string>()
            {
                @"http://schema.example/2016/03/Bcf/Undo",
                @"http://schemas.microsoft.com/2003/10/Serialization/Arrays",
                @"http://schemas.microsoft.com/2003/10/Serialization/",
                @"http://www.w3.org/2001/XMLSchema",
            };
        }

        private void WriteIndexLength(int length)
        {
            _indexFile.Position = IndexLengthPosition;
            Write(_indexFile, BitConverter.GetBytes(length));
        }

        private int ReadIndexLength()
        {
            _indexFile.Position = IndexLengthPosition;
            return BitConverter.ToInt32(Read(_indexFile, 4), 0);
        }


        public void WriteIndexCurrent(int index)
        {
            _indexFile.Position = _indexCurrentPosition;
            Write(_indexFile, BitConverter.GetBytes(index));
        }

        private int ReadIndexCurrent()
        {
            _indexFile.Position = _indexCurrentPosition;
            return BitConverter.ToInt32(Read(_indexFile, 4), 0);
        }

        /// <summary>
        /// Declaring the namespaces once on the root lets nested elements in them use the short
        /// prefixes.
        /// </summary>
        private void WriteNamespaces(XmlWriter writer)
        {
            for (var i = 0; i < _namespaces.Count; i++)
            {
                var ns = _namespaces[i];
                writer.WriteAttributeString(@"xmlns", @"p" + i, null, ns);
            }

        }

        /// <summary>
        /// Each entry is three 64-bit integers: TrP is the offset of the transaction info, DaP the
        /// offset of the items and DaL the items' byte length. Returns null when fewer than 24
        /// bytes remain, as past the last written entry.
        /// </summary>
        public UndoIndexFileEntry ReadIndexEntry(int index)
        {
            var ip = IndexStartPosition + (index * 24);
            _indexFile.Position = ip;
            var buffer = new byte[24];
            if (_indexFile.Read(buffer, 0, 24) != 24)
            {
                return null;
            }
            return new UndoIndexFileEntry()
            {
                TrP = BitConverter.ToInt64(buffer, 0),
                DaP = BitConverter.ToInt64(buffer, 8),
                DaL = BitConverter.ToInt64(buffer, 16)
            };
        }

        /// <summary>
        /// Does not flush itself; the WriteIndexCurrent and WriteIndexLength calls that follow in
        /// PushUndo flush the index stream.
        /// </summary>
        private void WriteEntry(UndoIndexFileEntry newEntry, int index)
        {
            var buf = new byte[24];
            BitConverter.GetBytes(newEntry.TrP).CopyTo(buf, 0);
            BitConverter.GetBytes(newEntry.DaP).CopyTo(buf, 8);
            BitConverter.GetBytes(newEntry.DaL).CopyTo(buf, 16);
            var pos = IndexStartPosition + (index * 24);
            _indexFile.Position = pos;
            _indexFile.Write(buf, 0, 24);
        }

        /// <summary>
        /// Entry 0 starts at _dataStart, later ones right after the previous entry's items; info is
        /// written first, then items. Setting the count to index + 1 drops any entries beyond it.
        /// Example: after entry 1 with DaP 500 and DaL 200, index 2 puts its info at 700, and 80
        /// bytes of info put the items at 780.
        /// </summary>
        public void PushUndo(IBcfTransactionInfo transactionInfo, IEnumerable<object> serializableItems, int index)
        {
            var entry = new UndoIndexFileEntry()
            {
                TrP = index == 0
                 ? _dataStart
                    : ReadNextDaWritePos(index)
            };

            entry.DaP = entry.TrP + WriteInfo(transactionInfo, entry.TrP);
            entry.DaL = WriteItems(serializableItems, entry.DaP);

            WriteEntry(entry, index);
            WriteIndexCurrent(index);
            WriteIndexLength(index + 1);
        }


        private long WriteItems(IEnumerable<object> serializableItems, long position)
        {
            return Write(_dataFile, _itemsSerializer, serializableItems, position);
        }

        private long WriteInfo(IBcfTransactionInfo info, long position)
        {
            return Write(_dataFile, _infoSerializer, info, position);
        }

        private IBcfTransactionInfo LoadInfo(long length, long position)
        {
            return (IBcfTransactionInfo)Load(_dataFile, _infoSerializer, length, position);
        }

        private List<object> LoadItems(long length, long position)
        {
            return (List<object>)Load(_dataFile, _itemsSerializer, length, position);
        }

        /// <summary>
        /// Maps each deserialized state object back to an undo item through the restore function,
        /// keeping their order.
        /// </summary>
        private static List<IBcfUndoRedoItem> RecreateUndoItems(List<object> serializedItems, Func<object, IBcfUndoRedoItem> restore)
        {
            return serializedItems.Select(restore).ToList();
        }

        private long ReadNextDaWritePos(int index)
        {
            var prevEntry = ReadIndexEntry(index - 1);
            return prevEntry.DaP + prevEntry.DaL;
        }

        public IBcfTransactionInfo LoadTransactionInfo(int index)
        {
            var entry = ReadIndexEntry(index);

            // The info's length is the gap between TrP and DaP.
            return LoadInfo(entry.DaP - entry.TrP, entry.TrP);
        }

        public IBcfTransactionData LoadTransactionData(int index)
        {
            var entry = ReadIndexEntry(index);

            var info = LoadInfo(entry.DaP - entry.TrP, entry.TrP);

            var items = LoadItems(entry.DaL, entry.DaP);

            return new BcfTransactionData(info, RecreateUndoItems(items, _restoreFunc));
        }

        /// <summary>
        /// Returns without change if either stream cannot be written. Otherwise empties the data
        /// stream and cuts the index back to its fixed fields with count 0 and current -1, then
        /// rebuilds the snapshot when reinitialize is set and the stack includes one.
        /// </summary>
        public void Clear(bool reinitialize, BcfDataSet dataSet)
        {
            if (!_dataFile.CanWrite || !_indexFile.CanWrite)
            {
                return;
            }
            WriteIndexCurrent(-1);
            WriteIndexLength(0);
            _dataFile.SetLength(0);
            _dataStart = 0;
            // IndexStartPosition marks the end of the fixed fields, so every entry is cut off.
            _indexFile.SetLength(IndexStartPosition);
            if (reinitialize && _includeInitialState)
            {
                SaveInitialState(dataSet, this);
            }
        }

        /// <summary>
        /// Disposes both streams; no other method can be used afterwards.
        /// </summary>
        public void Close()
        {
            _indexFile.Dispose();
            _dataFile.Dispose();
        }
    }
}
