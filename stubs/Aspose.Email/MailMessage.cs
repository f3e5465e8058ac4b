// Stands in for Aspose.Email over Debian's libpff: a message converted to MIME, written by MimeKit.
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class MailMessage
    {
        internal readonly MimeMessage Mime;

        internal MailMessage(MimeMessage mime)
        {
            Mime = mime;
        }

        public string Subject { get { return Mime.Subject; } }
        public string MessageId { get { return Mime.MessageId; } }

        /// <summary>
        /// Writes the message as RFC 822 (.eml), the only format this stand-in writes.
        /// </summary>
        public void Save(Stream stream, SaveOptions options)
        {
            Mime.WriteTo(stream);
        }
    }

    public class SaveOptions
    {
        public static readonly SaveOptions DefaultEml = new SaveOptions();
    }
}

namespace Aspose.Email.Clients.Imap
{
    /// <summary>Only named as a type by the form; this stand-in reads no IMAP server.</summary>
    public class ImapFolderInfo
    {
    }

    /// <summary>Only named as a type by the form; this stand-in reads no IMAP server.</summary>
    public class ImapFolderInfoCollection
    {
    }
}
