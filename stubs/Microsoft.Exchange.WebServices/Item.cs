// Stands in for the EWS Managed API and the Office 365 mailbox it reaches: an item is saved as one
// file in its folder's directory. An EmailMessage with MimeContent is an .eml of exactly those
// bytes; any other item is a .txt with one "Name: value" line for each property that was set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Item
    {
        readonly ExchangeService service;
        /// <summary>
        /// The properties set, written one a line.
        /// </summary>
        readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
        string filePath;
        string subject;

        internal Item(ExchangeService service)
        {
            this.service = service;
            Attachments = new AttachmentCollection();
        }

        /// <summary>
        /// An item found in a folder: only its file and subject are read.
        /// </summary>
        internal static Item Load(ExchangeService service, string file)
        {
            Item item = new Item(service);
            item.filePath = file;
            foreach (string line in File.ReadLines(file))
            {
                if (line.Length == 0 && file.EndsWith(".eml"))
                {
                    break;
                }
                if (line.StartsWith("Subject: "))
                {
                    item.Subject = line.Substring(9);
                    break;
                }
            }
            return item;
        }

        internal void Set(string name, object value)
        {
            values.RemoveAll(existing => existing.Key == name);
            if (value != null)
            {
                string text = value is DateTime ? ((DateTime)value).ToString("o") : value.ToString();
                values.Add(new KeyValuePair<string, string>(name, text.Replace("\r", "").Replace("\n", "\\n")));
            }
        }

        public string Subject { get { return subject; } set { subject = value; Set("Subject", value); } }
        public string ItemClass { set { Set("ItemClass", value); } }
        public MessageBody Body { set { Set("Body", value == null ? null : value.Text); } }
        public AttachmentCollection Attachments { get; private set; }

        public void SetExtendedProperty(ExtendedPropertyDefinition definition, object value)
        {
            Set("ExtendedProperty[0x" + definition.Tag.ToString("X4") + "]", value);
        }

        /// <summary>
        /// The bytes of an item saved as .eml; null for an item saved as text.
        /// </summary>
        internal virtual byte[] MimeBytes()
        {
            return null;
        }

        public void Save(FolderId parentFolderId)
        {
            string id = Guid.NewGuid().ToString("N");
            string folder = Folder.Bind(service, parentFolderId).Id.Path;
            byte[] mime = MimeBytes();
            filePath = Path.Combine(folder, id + (mime != null ? ".eml" : ".txt"));
            foreach (KeyValuePair<string, byte[]> attachment in Attachments.Files)
            {
                File.WriteAllBytes(Path.Combine(folder, id + "_" + attachment.Key), attachment.Value);
            }
            if (mime != null)
            {
                File.WriteAllBytes(filePath, mime);
            }
            else
            {
                File.WriteAllLines(filePath, values.Select(value => value.Key + ": " + value.Value));
            }
        }

        /// <summary>
        /// Removes the item's file and its attachments; every mode deletes for good here.
        /// </summary>
        public void Delete(DeleteMode deleteMode)
        {
            string prefix = Path.GetFileNameWithoutExtension(filePath) + "_";
            foreach (string attachment in Directory.GetFiles(Path.GetDirectoryName(filePath), prefix + "*"))
            {
                File.Delete(attachment);
            }
            File.Delete(filePath);
        }
    }

    public enum DeleteMode
    {
        HardDelete
    }

    public class AttachmentCollection
    {
        internal readonly List<KeyValuePair<string, byte[]>> Files = new List<KeyValuePair<string, byte[]>>();

        public void AddFileAttachment(string name, byte[] content)
        {
            Files.Add(new KeyValuePair<string, byte[]>(Path.GetFileName(name), content));
        }
    }

    public enum BodyType
    {
        Text
    }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public static implicit operator MessageBody(string text)
        {
            return text == null ? null : new MessageBody(BodyType.Text, text);
        }
    }

    public enum MapiPropertyType
    {
        Integer,
        SystemTime
    }

    public class ExtendedPropertyDefinition
    {
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Tag = tag;
        }

        public int Tag { get; private set; }
    }
}
