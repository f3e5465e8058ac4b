// Stands in for Aspose.Email over Debian's libpff: opens a PST or OST file and reads its folder tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        IntPtr file = IntPtr.Zero;
        byte[] recordKey = new byte[16];
        readonly Dictionary<uint, FolderInfo> folders = new Dictionary<uint, FolderInfo>();

        /// <summary>
        /// The store's IPM subtree: "Top of Personal Folders" in a PST, named by the message
        /// store's entry id 0x35E0, and "IPM_SUBTREE" in an OST. The whole tree below it is read
        /// when the file is opened.
        /// </summary>
        public FolderInfo RootFolder { get; private set; }

        public static PersonalStorage FromFile(string path)
        {
            PersonalStorage storage = new PersonalStorage();
            IntPtr error = IntPtr.Zero;
            Pff.Check(Pff.libpff_file_initialize(ref storage.file, ref error), ref error, "Unable to initialize the reader");
            try
            {
                Pff.Check(Pff.libpff_file_open(storage.file, path, 1, ref error), ref error, "The file is not a readable Outlook PST or OST file");
                IntPtr store = IntPtr.Zero;
                Pff.Check(Pff.libpff_file_get_message_store(storage.file, ref store, ref error), ref error, "The file has no message store");
                Dictionary<uint, object> properties = Pff.ReadProperties(store, 0);
                Pff.Free(ref store);
                object value;
                if (properties.TryGetValue(0x0FF9, out value) && ((byte[])value).Length == 16)
                {
                    storage.recordKey = (byte[])value;
                }
                IntPtr root = IntPtr.Zero;
                uint identifier;
                if (properties.TryGetValue(0x35E0, out value) && ((byte[])value).Length == 24)
                {
                    identifier = BitConverter.ToUInt32((byte[])value, 20);
                    root = storage.OpenItem(identifier);
                }
                else
                {
                    // An OST's message store names no IPM subtree: it is the folder of that
                    // name below "Root - Mailbox".
                    Pff.Check(Pff.libpff_file_get_root_folder(storage.file, ref root, ref error), ref error, "The file has no root folder");
                    root = storage.FindIpmSubtree(root, out identifier);
                    if (root == IntPtr.Zero)
                    {
                        throw new InvalidDataException("The file has no IPM subtree");
                    }
                }
                try
                {
                    storage.RootFolder = storage.ReadFolder(root, identifier, "");
                }
                finally
                {
                    Pff.Free(ref root);
                }
            }
            catch
            {
                storage.Dispose();
                throw;
            }
            return storage;
        }

        FolderInfo ReadFolder(IntPtr item, uint identifier, string parentPath)
        {
            IntPtr error = IntPtr.Zero;
            Dictionary<uint, object> properties = Pff.ReadProperties(item, 0);
            object name, containerClass;
            properties.TryGetValue(0x3001, out name);
            properties.TryGetValue(0x3613, out containerClass);
            int messages, subFolders;
            Pff.Check(Pff.libpff_folder_get_number_of_sub_messages(item, out messages, ref error), ref error, "Unable to read the folder");
            Pff.Check(Pff.libpff_folder_get_number_of_sub_folders(item, out subFolders, ref error), ref error, "Unable to read the folder");
            FolderInfo folder = new FolderInfo(this, identifier, EntryId(identifier), parentPath + Path.DirectorySeparatorChar + name,
                (containerClass as string) ?? "", messages);
            folders[identifier] = folder;
            for (int index = 0; index < subFolders; index++)
            {
                IntPtr sub = IntPtr.Zero;
                Pff.Check(Pff.libpff_folder_get_sub_folder(item, index, ref sub, ref error), ref error, "Unable to read a subfolder");
                try
                {
                    uint subIdentifier;
                    Pff.Check(Pff.libpff_item_get_identifier(sub, out subIdentifier, ref error), ref error, "Unable to read a subfolder");
                    folder.SubFolders.Add(ReadFolder(sub, subIdentifier, folder.RetrieveFullPath()));
                }
                finally
                {
                    Pff.Free(ref sub);
                }
            }
            return folder;
        }

        /// <summary>
        /// Depth first, the first folder named IPM_SUBTREE that holds folders, or IntPtr.Zero; the
        /// folders passed are freed.
        /// </summary>
        IntPtr FindIpmSubtree(IntPtr folder, out uint identifier)
        {
            IntPtr error = IntPtr.Zero;
            int subFolders;
            object name;
            Pff.Check(Pff.libpff_folder_get_number_of_sub_folders(folder, out subFolders, ref error), ref error, "Unable to read a folder");
            if (subFolders > 0 && Pff.ReadProperties(folder, 0).TryGetValue(0x3001, out name) && (string)name == "IPM_SUBTREE")
            {
                Pff.Check(Pff.libpff_item_get_identifier(folder, out identifier, ref error), ref error, "Unable to read a folder");
                return folder;
            }
            for (int index = 0; index < subFolders; index++)
            {
                IntPtr sub = IntPtr.Zero;
                Pff.Check(Pff.libpff_folder_get_sub_folder(folder, index, ref sub, ref error), ref error, "Unable to read a folder");
                IntPtr found = FindIpmSubtree(sub, out identifier);
                if (found != IntPtr.Zero)
                {
                    Pff.Free(ref folder);
                    return found;
                }
            }
            Pff.Free(ref folder);
            identifier = 0;
            return IntPtr.Zero;
        }

        /// <summary>
        /// An entry id as a PST forms it: four flag bytes, the store's record key and the item's
        /// identifier. It stays the same between opens of the same file.
        /// </summary>
        internal byte[] EntryId(uint identifier)
        {
            byte[] entryId = new byte[24];
            Buffer.BlockCopy(recordKey, 0, entryId, 4, 16);
            Buffer.BlockCopy(BitConverter.GetBytes(identifier), 0, entryId, 20, 4);
            return entryId;
        }

        internal IntPtr OpenItem(uint identifier)
        {
            if (file == IntPtr.Zero)
            {
                throw new ObjectDisposedException(nameof(PersonalStorage));
            }
            IntPtr item = IntPtr.Zero;
            IntPtr error = IntPtr.Zero;
            Pff.Check(Pff.libpff_file_get_item_by_identifier(file, identifier, ref item, ref error), ref error, "No item has the identifier " + identifier);
            return item;
        }

        /// <summary>
        /// The folder of the IPM subtree with this entry id, or null when none has it.
        /// </summary>
        public FolderInfo GetFolderById(byte[] entryId)
        {
            FolderInfo folder;
            if (entryId != null && entryId.Length == 24 && folders.TryGetValue(BitConverter.ToUInt32(entryId, 20), out folder)
                && folder.EntryId.SequenceEqual(entryId))
            {
                return folder;
            }
            return null;
        }

        /// <summary>
        /// Reads the message whose entry id is given in hexadecimal, as MessageInfo.EntryIdString
        /// and FolderInfo.EnumerateMessagesEntryId give it.
        /// </summary>
        public Aspose.Email.Mapi.MapiMessage ExtractMessage(string entryId)
        {
            byte[] bytes = new byte[entryId.Length / 2];
            for (int index = 0; index < bytes.Length; index++)
            {
                bytes[index] = Convert.ToByte(entryId.Substring(index * 2, 2), 16);
            }
            if (bytes.Length != 24)
            {
                throw new ArgumentException("Not a message entry id: " + entryId);
            }
            IntPtr item = OpenItem(BitConverter.ToUInt32(bytes, 20));
            try
            {
                return new Aspose.Email.Mapi.MapiMessage(item);
            }
            finally
            {
                Pff.Free(ref item);
            }
        }

        public void Dispose()
        {
            IntPtr error = IntPtr.Zero;
            if (file != IntPtr.Zero)
            {
                Pff.libpff_file_close(file, ref error);
                Pff.Message(ref error);
                Pff.libpff_file_free(ref file, ref error);
                Pff.Message(ref error);
                file = IntPtr.Zero;
            }
        }
    }
}
