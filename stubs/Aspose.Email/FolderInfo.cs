// Stands in for Aspose.Email over Debian's libpff: one folder of a PST or OST file. Its name, path,
// entry id, class and counts are read when the file is opened and stay readable after Dispose;
// its messages are listed from the open file.
using System;
using System.Collections.Generic;

namespace Aspose.Email.Storage.Pst
{
    public class FolderInfo
    {
        readonly PersonalStorage storage;
        readonly uint identifier;
        readonly string fullPath;
        internal readonly List<FolderInfo> SubFolders = new List<FolderInfo>();

        internal FolderInfo(PersonalStorage storage, uint identifier, byte[] entryId, string fullPath, string containerClass, int contentCount)
        {
            this.storage = storage;
            this.identifier = identifier;
            this.fullPath = fullPath;
            EntryId = entryId;
            ContainerClass = containerClass;
            ContentCount = contentCount;
        }

        public byte[] EntryId { get; private set; }

        /// <summary>
        /// The folder's class (0x3613), "" when it has none.
        /// </summary>
        public string ContainerClass { get; private set; }

        public int ContentCount { get; private set; }

        public bool HasSubFolders
        {
            get { return SubFolders.Count > 0; }
        }

        public IEnumerable<FolderInfo> GetSubFolders()
        {
            return SubFolders;
        }

        /// <summary>
        /// The display names from the root folder down, each preceded by the directory separator.
        /// </summary>
        public string RetrieveFullPath()
        {
            return fullPath;
        }

        /// <summary>
        /// With tryToReadCorrupted, a message that libpff cannot read is passed over and the rest
        /// are still listed; without it, the listing stops with that message's error.
        /// </summary>
        public MessageInfoCollection GetContents(bool tryToReadCorrupted)
        {
            MessageInfoCollection messages = new MessageInfoCollection();
            foreach (string entryId in MessageEntryIds(tryToReadCorrupted))
            {
                messages.Add(new MessageInfo(entryId));
            }
            return messages;
        }

        public IEnumerable<string> EnumerateMessagesEntryId()
        {
            return MessageEntryIds(false);
        }

        List<string> MessageEntryIds(bool passOverUnreadable)
        {
            List<string> entryIds = new List<string>();
            IntPtr folder = storage.OpenItem(identifier);
            try
            {
                for (int index = 0; index < ContentCount; index++)
                {
                    IntPtr message = IntPtr.Zero;
                    IntPtr error = IntPtr.Zero;
                    uint messageIdentifier = 0;
                    try
                    {
                        Pff.Check(Pff.libpff_folder_get_sub_message(folder, index, ref message, ref error), ref error, "Unable to read message " + index);
                        Pff.Check(Pff.libpff_item_get_identifier(message, out messageIdentifier, ref error), ref error, "Unable to read message " + index);
                        uint entries;
                        Pff.Check(Pff.libpff_item_get_number_of_entries(message, out entries, ref error), ref error, "Unable to read message " + index);
                    }
                    catch
                    {
                        if (!passOverUnreadable)
                        {
                            throw;
                        }
                        continue;
                    }
                    finally
                    {
                        Pff.Free(ref message);
                    }
                    entryIds.Add(BitConverter.ToString(storage.EntryId(messageIdentifier)).Replace("-", ""));
                }
            }
            finally
            {
                Pff.Free(ref folder);
            }
            return entryIds;
        }
    }

    public class MessageInfo
    {
        internal MessageInfo(string entryIdString)
        {
            EntryIdString = entryIdString;
        }

        public string EntryIdString { get; private set; }
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
    }
}
