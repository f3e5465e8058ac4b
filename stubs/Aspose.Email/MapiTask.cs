// Stands in for Aspose.Email over Debian's libpff: a task's fields; start and due dates are
// named properties (MS-OXOTASK).
using System;
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public class MapiTask
    {
        readonly MapiMessage m;

        public MapiTask() : this(new MapiMessage())
        {
        }

        internal MapiTask(MapiMessage message)
        {
            m = message;
        }

        public string Subject { get { return m.Subject; } }
        public string Body { get { return m.Body; } }
        public List<MapiAttachment> Attachments { get { return m.Attachments; } }
        public DateTime StartDate { get { return m.Time(0x8104); } }
        public DateTime DueDate { get { return m.Time(0x8105); } }
    }
}
