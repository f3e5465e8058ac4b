// Stands in for Aspose.Email over Debian's libpff: one attachment's name and bytes.
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public class MapiAttachment
    {
        internal MapiAttachment(Dictionary<uint, object> properties, byte[] data)
        {
            object name;
            if (!properties.TryGetValue(0x3707, out name) && !properties.TryGetValue(0x3704, out name))
            {
                properties.TryGetValue(0x3001, out name);
            }
            FileName = (name as string) ?? "attachment";
            BinaryData = data;
        }

        public string FileName { get; private set; }
        public byte[] BinaryData { get; private set; }
    }
}
