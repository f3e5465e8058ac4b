// Stands in for Aspose.Email over Debian's libpff: an appointment's fields; start, end and
// location are named properties (MS-OXOCAL).
using System;
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public class MapiCalendar
    {
        readonly MapiMessage m;

        public MapiCalendar() : this(new MapiMessage())
        {
        }

        internal MapiCalendar(MapiMessage message)
        {
            m = message;
        }

        public string Subject { get { return m.Subject; } }
        public string Body { get { return m.Body; } }
        public List<MapiAttachment> Attachments { get { return m.Attachments; } }
        public DateTime StartDate { get { return m.Time(0x820D); } }
        public DateTime EndDate { get { return m.Time(0x820E); } }
        public string Location { get { return m.Text(0x8208); } }
    }
}
