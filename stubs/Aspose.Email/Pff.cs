// Stands in for Aspose.Email over Debian's libpff (libpff.so.1): the native calls that the other
// files of this stand-in make, and the reading of an item's MAPI properties.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Aspose.Email
{
    internal static class Pff
    {
        const string Lib = "libpff.so.1";
        const byte IgnoreNameToIdMap = 0x02;

        [DllImport(Lib)] internal static extern int libpff_file_initialize(ref IntPtr file, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_open(IntPtr file, string filename, int accessFlags, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_close(IntPtr file, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_free(ref IntPtr file, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_get_message_store(IntPtr file, ref IntPtr item, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_get_root_folder(IntPtr file, ref IntPtr item, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_get_item_by_identifier(IntPtr file, uint identifier, ref IntPtr item, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_item_free(ref IntPtr item, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_item_get_identifier(IntPtr item, out uint identifier, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_item_get_number_of_record_sets(IntPtr item, out int count, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_item_get_number_of_entries(IntPtr item, out uint count, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_type(IntPtr item, int set, int index, out uint entryType, out uint valueType, ref IntPtr nameToIdMapEntry, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_name_to_id_map_entry_get_type(IntPtr entry, out byte type, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_name_to_id_map_entry_get_number(IntPtr entry, out uint number, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_utf8_string_size(IntPtr item, int set, uint entryType, out IntPtr size, byte flags, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_utf8_string(IntPtr item, int set, uint entryType, byte[] value, IntPtr size, byte flags, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_binary_data_size(IntPtr item, int set, uint entryType, out IntPtr size, byte flags, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_binary_data(IntPtr item, int set, uint entryType, byte[] value, IntPtr size, byte flags, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_filetime(IntPtr item, int set, uint entryType, out long value, byte flags, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_32bit(IntPtr item, int set, uint entryType, out int value, byte flags, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_item_get_entry_value_boolean(IntPtr item, int set, uint entryType, out byte value, byte flags, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_number_of_sub_folders(IntPtr folder, out int count, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_sub_folder(IntPtr folder, int index, ref IntPtr subFolder, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_number_of_sub_messages(IntPtr folder, out int count, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_sub_message(IntPtr folder, int index, ref IntPtr message, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_recipients(IntPtr message, ref IntPtr recipients, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_number_of_attachments(IntPtr message, out int count, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_attachment(IntPtr message, int index, ref IntPtr attachment, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_attachment_get_type(IntPtr attachment, out int type, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_attachment_get_data_size(IntPtr attachment, out long size, ref IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_attachment_get_item(IntPtr attachment, ref IntPtr item, ref IntPtr error);
        [DllImport(Lib)] internal static extern IntPtr libpff_attachment_data_read_buffer(IntPtr attachment, byte[] buffer, IntPtr size, ref IntPtr error);
        [DllImport(Lib)] static extern int libpff_error_sprint(IntPtr error, StringBuilder text, IntPtr size);
        [DllImport(Lib)] static extern void libpff_error_free(ref IntPtr error);

        /// <summary>
        /// Throws with libpff's own message when a call returned -1 (or, with mustFind, when it
        /// found nothing); returns whether the call found what it looked for.
        /// </summary>
        internal static bool Check(int result, ref IntPtr error, string what, bool mustFind = true)
        {
            string message = Message(ref error);
            if (result == -1 || (result == 0 && mustFind))
            {
                throw new InvalidOperationException(what + (string.IsNullOrEmpty(message) ? "" : ": " + message));
            }
            return result == 1;
        }

        /// <summary>
        /// The text of libpff's error, which is freed; null when there is none.
        /// </summary>
        internal static string Message(ref IntPtr error)
        {
            if (error == IntPtr.Zero)
            {
                return null;
            }
            StringBuilder text = new StringBuilder(4096);
            libpff_error_sprint(error, text, (IntPtr)text.Capacity);
            libpff_error_free(ref error);
            return text.ToString().Trim();
        }

        internal static void Free(ref IntPtr item)
        {
            IntPtr error = IntPtr.Zero;
            if (item != IntPtr.Zero)
            {
                libpff_item_free(ref item, ref error);
                Message(ref error);
            }
        }

        /// <summary>
        /// Reads every entry of one record set, keyed by the property id without its type. A named
        /// property is keyed by its numeric id from the name-to-id map (0x8083 for the first e-mail
        /// address, say); one named by a string is passed over. Strings, binaries, times, 32-bit
        /// integers and booleans are read; other types are passed over.
        /// </summary>
        internal static Dictionary<uint, object> ReadProperties(IntPtr item, int set)
        {
            Dictionary<uint, object> properties = new Dictionary<uint, object>();
            IntPtr error = IntPtr.Zero;
            uint count;
            Check(libpff_item_get_number_of_entries(item, out count, ref error), ref error, "Unable to read the item's properties");
            for (int index = 0; index < count; index++)
            {
                IntPtr map = IntPtr.Zero;
                uint entryType, valueType;
                if (libpff_item_get_entry_type(item, set, index, out entryType, out valueType, ref map, ref error) != 1)
                {
                    Message(ref error);
                    continue;
                }
                uint key = entryType;
                if (map != IntPtr.Zero)
                {
                    byte mapType;
                    uint number;
                    // A named property that has a string name is left out here, unlike Aspose,
                    // which reads it too.
                    if (libpff_name_to_id_map_entry_get_type(map, out mapType, ref error) != 1 || mapType != (byte)'n'
                        || libpff_name_to_id_map_entry_get_number(map, out number, ref error) != 1)
                    {
                        Message(ref error);
                        continue;
                    }
                    key = number;
                }
                object value = ReadValue(item, set, entryType, valueType, ref error);
                Message(ref error);
                if (value != null)
                {
                    properties[key] = value;
                }
            }
            return properties;
        }

        static object ReadValue(IntPtr item, int set, uint entryType, uint valueType, ref IntPtr error)
        {
            IntPtr size;
            switch (valueType)
            {
                case 0x001E:
                case 0x001F:
                    if (libpff_item_get_entry_value_utf8_string_size(item, set, entryType, out size, IgnoreNameToIdMap, ref error) != 1)
                        return null;
                    byte[] text = new byte[(long)size];
                    if (text.Length == 0 || libpff_item_get_entry_value_utf8_string(item, set, entryType, text, size, IgnoreNameToIdMap, ref error) != 1)
                        return "";
                    return Encoding.UTF8.GetString(text, 0, text.Length - 1);
                case 0x0102:
                    if (libpff_item_get_entry_value_binary_data_size(item, set, entryType, out size, IgnoreNameToIdMap, ref error) != 1)
                        return null;
                    byte[] data = new byte[(long)size];
                    if (data.Length > 0 && libpff_item_get_entry_value_binary_data(item, set, entryType, data, size, IgnoreNameToIdMap, ref error) != 1)
                        return null;
                    return data;
                case 0x0040:
                    long filetime;
                    if (libpff_item_get_entry_value_filetime(item, set, entryType, out filetime, IgnoreNameToIdMap, ref error) != 1)
                        return null;
                    return filetime > 0 && filetime < DateTime.MaxValue.ToFileTimeUtc() ? (object)DateTime.FromFileTimeUtc(filetime) : null;
                case 0x0003:
                    int number;
                    return libpff_item_get_entry_value_32bit(item, set, entryType, out number, IgnoreNameToIdMap, ref error) == 1 ? (object)number : null;
                case 0x000B:
                    byte flag;
                    return libpff_item_get_entry_value_boolean(item, set, entryType, out flag, IgnoreNameToIdMap, ref error) == 1 ? (object)(flag != 0) : null;
            }
            // Any other property type is left out, so multi-valued and 64-bit properties never
            // appear here, unlike Aspose, which reads every property.
            return null;
        }
    }
}
