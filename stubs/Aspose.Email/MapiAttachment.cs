// Stands in for Aspose.Email over Debian's libpff: one attachment's name and bytes, or the message
// it embeds.
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public class MapiAttachment
    {
        internal MapiAttachment(Dictionary<uint, object> properties, byte[] data, MapiMessage message = null)
        {
            object name;
            if (!properties.TryGetValue(0x3707, out name) && !properties.TryGetValue(0x3704, out name))
            {
                properties.TryGetValue(0x3001, out name);
            }
            FileName = (name as string) ?? "attachment";
            BinaryData = data;
            Message = message;
        }

        public string FileName { get; private set; }
        public byte[] BinaryData { get; private set; }
        internal MapiMessage Message { get; private set; }
    }
}
