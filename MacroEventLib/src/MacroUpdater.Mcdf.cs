using System;
using System.IO;
using OpenMcdf;

namespace MacroEventLib
{
    /// <summary>
    /// The compound-file calls the updater makes, written against OpenMcdf 3 (the old
    /// VisitEntries/GetData/SetData calls are gone from that version).
    /// </summary>
    public partial class MacroUpdater
    {
        /// <summary>
        /// Visits every entry below the storage, sub-storages included, handing each entry with the
        /// storage that holds it, so a nested stream is opened from its own parent.
        /// </summary>
        private static void VisitEntries(Storage storage, Action<Storage, EntryInfo> action)
        {
            foreach (EntryInfo entry in storage.EnumerateEntries())
            {
                action(storage, entry);
                if (entry.Type == EntryType.Storage)
                {
                    VisitEntries(storage.OpenStorage(entry.Name), action);
                }
            }
        }

        private static byte[] GetData(CfbStream stream)
        {
            using (stream)
            {
                MemoryStream ms = new MemoryStream();
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private static void SetData(CfbStream stream, byte[] data)
        {
            using (stream)
            {
                stream.SetLength(0);
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
