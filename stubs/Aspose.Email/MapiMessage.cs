// Stands in for Aspose.Email over Debian's libpff: one message of a PST or OST file, read whole
// when it is extracted, and written as RFC 822 through MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        readonly Dictionary<uint, object> properties;
        readonly List<Dictionary<uint, object>> recipients = new List<Dictionary<uint, object>>();
        /// <summary>
        /// Attachments is internal and the recipients are private in this stub, so callers outside
        /// it reach neither, unlike Aspose.Email, whose MapiMessage exposes public Attachments and
        /// Recipients collections.
        /// </summary>
        internal readonly List<MapiAttachment> Attachments = new List<MapiAttachment>();

        /// <summary>
        /// This constructor is internal in this stub, unlike Aspose.Email's public parameterless
        /// MapiMessage constructor.
        /// </summary>
        internal MapiMessage()
        {
            properties = new Dictionary<uint, object>();
        }

        internal MapiMessage(IntPtr item)
        {
            IntPtr error = IntPtr.Zero;
            properties = Pff.ReadProperties(item, 0);
            IntPtr recipientTable = IntPtr.Zero;
            if (Pff.Check(Pff.libpff_message_get_recipients(item, ref recipientTable, ref error), ref error, "Unable to read the recipients", false))
            {
                try
                {
                    int count;
                    Pff.Check(Pff.libpff_item_get_number_of_record_sets(recipientTable, out count, ref error), ref error, "Unable to read the recipients");
                    for (int index = 0; index < count; index++)
                    {
                        recipients.Add(Pff.ReadProperties(recipientTable, index));
                    }
                }
                finally
                {
                    Pff.Free(ref recipientTable);
                }
            }
            int attachments;
            Pff.Check(Pff.libpff_message_get_number_of_attachments(item, out attachments, ref error), ref error, "Unable to read the attachments");
            for (int index = 0; index < attachments; index++)
            {
                IntPtr attachment = IntPtr.Zero;
                Pff.Check(Pff.libpff_message_get_attachment(item, index, ref attachment, ref error), ref error, "Unable to read an attachment");
                try
                {
                    int type;
                    long size;
                    Pff.Check(Pff.libpff_attachment_get_type(attachment, out type, ref error), ref error, "Unable to read an attachment");
                    // Attachments that hold data ('d') and embedded messages ('i'); references are passed over.
                    if (type == 'd')
                    {
                        Pff.Check(Pff.libpff_attachment_get_data_size(attachment, out size, ref error), ref error, "Unable to read an attachment");
                        byte[] data = new byte[size];
                        if (size > 0 && (long)Pff.libpff_attachment_data_read_buffer(attachment, data, (IntPtr)size, ref error) != size)
                        {
                            Pff.Check(-1, ref error, "Unable to read an attachment");
                        }
                        Attachments.Add(new MapiAttachment(Pff.ReadProperties(attachment, 0), data));
                    }
                    else if (type == 'i')
                    {
                        IntPtr embedded = IntPtr.Zero;
                        Pff.Check(Pff.libpff_attachment_get_item(attachment, ref embedded, ref error), ref error, "Unable to read an attached message");
                        try
                        {
                            Attachments.Add(new MapiAttachment(Pff.ReadProperties(attachment, 0), null, new MapiMessage(embedded)));
                        }
                        finally
                        {
                            Pff.Free(ref embedded);
                        }
                    }
                }
                finally
                {
                    Pff.Free(ref attachment);
                }
            }
        }

        internal string Text(uint id)
        {
            object value;
            properties.TryGetValue(id, out value);
            return value as string;
        }

        internal DateTime Time(uint id)
        {
            object value;
            return properties.TryGetValue(id, out value) && value is DateTime ? (DateTime)value : DateTime.MinValue;
        }

        public string MessageClass
        {
            get { return Text(0x001A); }
        }

        /// <summary>
        /// A stored subject may begin with 0x01 and a character that gives its prefix's length;
        /// those two characters are not part of it.
        /// </summary>
        public string Subject
        {
            get
            {
                string subject = Text(0x0037);
                return subject != null && subject.Length > 1 && subject[0] == '\u0001' ? subject.Substring(2) : subject;
            }
        }

        public string Body
        {
            get { return Text(0x1000); }
        }

        public DateTime DeliveryTime
        {
            get { return Time(0x0E06); }
        }

        /// <summary>
        /// options is ignored here and the file is always written as RFC 822 through ToMailMessage,
        /// whereas Aspose.Email writes the format the options name, such as MSG.
        /// </summary>
        public void Save(string path, SaveOptions options)
        {
            using (FileStream stream = File.Create(path))
            {
                ToMailMessage(null).Save(stream, options);
            }
        }

        /// <summary>
        /// options is only handed on to embedded messages and changes nothing in this stub, while
        /// Aspose.Email's MailConversionOptions carries settings that steer the conversion.
        /// </summary>
        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            MimeMessage mime = new MimeMessage();
            InternetAddress sender = Address(Text(0x0C1A) ?? Text(0x0042), Text(0x5D01) ?? Text(0x0C1F) ?? Text(0x0065));
            if (sender != null)
            {
                mime.From.Add(sender);
            }
            foreach (Dictionary<uint, object> recipient in recipients)
            {
                object type, name, address, smtp;
                recipient.TryGetValue(0x0C15, out type);
                recipient.TryGetValue(0x3001, out name);
                recipient.TryGetValue(0x3003, out address);
                recipient.TryGetValue(0x39FE, out smtp);
                InternetAddress mailbox = Address(name as string, (smtp ?? address) as string);
                if (mailbox != null)
                {
                    (Equals(type, 2) ? mime.Cc : Equals(type, 3) ? mime.Bcc : mime.To).Add(mailbox);
                }
            }
            DateTime date = Time(0x0039) != DateTime.MinValue ? Time(0x0039) : DeliveryTime;
            if (date != DateTime.MinValue)
            {
                mime.Date = date;
            }
            mime.Subject = Subject ?? "";
            if (!string.IsNullOrEmpty(Text(0x1035)))
            {
                mime.Headers[HeaderId.MessageId] = Text(0x1035);
            }
            BodyBuilder builder = new BodyBuilder();
            builder.TextBody = Body;
            object html;
            if (properties.TryGetValue(0x1013, out html))
            {
                builder.HtmlBody = html as string ?? Encoding.UTF8.GetString((byte[])html);
            }
            foreach (MapiAttachment attachment in Attachments)
            {
                if (attachment.Message != null)
                {
                    MessagePart part = new MessagePart { Message = attachment.Message.ToMailMessage(options).Mime };
                    part.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment) { FileName = attachment.FileName };
                    builder.Attachments.Add(part);
                }
                else
                {
                    builder.Attachments.Add(attachment.FileName, attachment.BinaryData);
                }
            }
            mime.Body = builder.ToMessageBody();
            return new MailMessage(mime);
        }

        /// <summary>
        /// An address that is not an e-mail address (an Exchange one, say) keeps only its name.
        /// </summary>
        static InternetAddress Address(string name, string address)
        {
            MailboxAddress mailbox;
            if (address != null && MailboxAddress.TryParse(address, out mailbox))
            {
                return new MailboxAddress(name ?? "", mailbox.Address);
            }
            return string.IsNullOrEmpty(name) ? null : new GroupAddress(name);
        }

        /// <summary>
        /// A contact gives a MapiContact, an appointment a MapiCalendar, a task a MapiTask; any
        /// other item is returned as it is.
        /// </summary>
        public object ToMapiMessageItem()
        {
            // Only contacts, appointments and tasks are converted in this stub; Aspose.Email
            // declares the result as IMapiMessageItem and also converts further classes such as
            // notes and journal entries.
            string messageClass = MessageClass ?? "";
            if (messageClass.StartsWith("IPM.Contact"))
            {
                return new MapiContact(this);
            }
            if (messageClass.StartsWith("IPM.Appointment"))
            {
                return new MapiCalendar(this);
            }
            if (messageClass.StartsWith("IPM.Task"))
            {
                return new MapiTask(this);
            }
            return this;
        }
    }

    public class MailConversionOptions
    {
    }
}
