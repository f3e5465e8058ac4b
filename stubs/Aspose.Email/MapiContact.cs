// Stands in for Aspose.Email over Debian's libpff: a contact item's fields, read from its MAPI
// properties (MS-OXOCNTC); e-mail addresses and full postal addresses are named properties.
namespace Aspose.Email.Mapi
{
    public class MapiContact
    {
        readonly MapiMessage m;

        /// <summary>
        /// The constructor is internal in this stub, so code outside it cannot create a contact,
        /// unlike Aspose.Email, whose MapiContact has public constructors.
        /// </summary>
        internal MapiContact(MapiMessage message)
        {
            m = message;
            NameInfo = new ContactNameInfo(message);
            ProfessionalInfo = new ContactProfessionalInfo(message);
            PersonalInfo = new ContactPersonalInfo(message);
            PhysicalAddresses = new ContactPhysicalAddresses(message);
            ElectronicAddresses = new ContactElectronicAddresses(message);
            Telephones = new ContactTelephones(message);
        }

        public ContactNameInfo NameInfo { get; private set; }
        public ContactProfessionalInfo ProfessionalInfo { get; private set; }
        public ContactPersonalInfo PersonalInfo { get; private set; }
        public ContactPhysicalAddresses PhysicalAddresses { get; private set; }
        public ContactElectronicAddresses ElectronicAddresses { get; private set; }
        public ContactTelephones Telephones { get; private set; }

        public string Body
        {
            get { return m.Body; }
        }
    }

    /// <summary>
    /// Every field of these contact classes here only reads the message's properties, giving null
    /// where one is absent or not text, whereas Aspose.Email's matching contact fields can also be
    /// set.
    /// </summary>
    public class ContactNameInfo
    {
        readonly MapiMessage m;

        internal ContactNameInfo(MapiMessage message)
        {
            m = message;
        }

        public string DisplayName { get { return m.Text(0x3001); } }
        public string GivenName { get { return m.Text(0x3A06); } }
        public string MiddleName { get { return m.Text(0x3A44); } }
        public string Surname { get { return m.Text(0x3A11); } }
        public string Initials { get { return m.Text(0x3A0A); } }
        public string Nickname { get { return m.Text(0x3A4F); } }
    }

    public class ContactProfessionalInfo
    {
        readonly MapiMessage m;

        internal ContactProfessionalInfo(MapiMessage message)
        {
            m = message;
        }

        public string CompanyName { get { return m.Text(0x3A16); } }
        public string DepartmentName { get { return m.Text(0x3A18); } }
        public string ManagerName { get { return m.Text(0x3A4E); } }
        public string OfficeLocation { get { return m.Text(0x3A19); } }
        public string Profession { get { return m.Text(0x3A46); } }
        public string Title { get { return m.Text(0x3A17); } }
        public string Assistant { get { return m.Text(0x3A30); } }
    }

    public class ContactPersonalInfo
    {
        readonly MapiMessage m;

        internal ContactPersonalInfo(MapiMessage message)
        {
            m = message;
        }

        public string PersonalHomePage { get { return m.Text(0x3A50); } }
        public string BusinessHomePage { get { return m.Text(0x3A51); } }
        public string SpouseName { get { return m.Text(0x3A48); } }
    }

    public class ContactTelephones
    {
        readonly MapiMessage m;

        internal ContactTelephones(MapiMessage message)
        {
            m = message;
        }

        public string AssistantTelephoneNumber { get { return m.Text(0x3A2E); } }
        public string Business2TelephoneNumber { get { return m.Text(0x3A1B); } }
        public string BusinessTelephoneNumber { get { return m.Text(0x3A08); } }
        public string CallbackTelephoneNumber { get { return m.Text(0x3A02); } }
        public string CarTelephoneNumber { get { return m.Text(0x3A1E); } }
        public string CompanyMainTelephoneNumber { get { return m.Text(0x3A57); } }
        public string Home2TelephoneNumber { get { return m.Text(0x3A2F); } }
        public string HomeTelephoneNumber { get { return m.Text(0x3A09); } }
        public string IsdnNumber { get { return m.Text(0x3A2D); } }
        public string MobileTelephoneNumber { get { return m.Text(0x3A1C); } }
        public string OtherTelephoneNumber { get { return m.Text(0x3A1F); } }
        public string PagerTelephoneNumber { get { return m.Text(0x3A21); } }
        public string PrimaryTelephoneNumber { get { return m.Text(0x3A1A); } }
        public string RadioTelephoneNumber { get { return m.Text(0x3A1D); } }
        public string TelexNumber { get { return m.Text(0x3A2C); } }
        public string TtyTddPhoneNumber { get { return m.Text(0x3A4B); } }
    }

    public class ContactPhysicalAddresses
    {
        internal ContactPhysicalAddresses(MapiMessage m)
        {
            HomeAddress = new ContactPhysicalAddress(m, 0x801A, 0x3A5D, 0x3A59, 0x3A5C, 0x3A5B, 0x3A5A, 0x80DA, 0x3A5E);
            WorkAddress = new ContactPhysicalAddress(m, 0x801B, 0x3A29, 0x3A27, 0x3A28, 0x3A2A, 0x3A26, 0x80DB, 0x3A2B);
            OtherAddress = new ContactPhysicalAddress(m, 0x801C, 0x3A63, 0x3A5F, 0x3A62, 0x3A61, 0x3A60, 0x80DC, 0x3A64);
        }

        public ContactPhysicalAddress HomeAddress { get; private set; }
        public ContactPhysicalAddress WorkAddress { get; private set; }
        public ContactPhysicalAddress OtherAddress { get; private set; }
    }

    public class ContactPhysicalAddress
    {
        readonly MapiMessage m;
        readonly uint[] ids;

        /// <summary>
        /// The property ids of the full address, street, city, state, postal code, country,
        /// country code and post office box, in that order.
        /// </summary>
        internal ContactPhysicalAddress(MapiMessage message, params uint[] propertyIds)
        {
            m = message;
            ids = propertyIds;
        }

        public string Address { get { return m.Text(ids[0]); } }
        public string Street { get { return m.Text(ids[1]); } }
        public string City { get { return m.Text(ids[2]); } }
        public string StateOrProvince { get { return m.Text(ids[3]); } }
        public string PostalCode { get { return m.Text(ids[4]); } }
        public string Country { get { return m.Text(ids[5]); } }
        public string CountryCode { get { return m.Text(ids[6]); } }
        public string PostOfficeBox { get { return m.Text(ids[7]); } }
    }

    public class ContactElectronicAddresses
    {
        internal ContactElectronicAddresses(MapiMessage m)
        {
            Email1 = new ContactElectronicAddress(m.Text(0x8080), m.Text(0x8083), null);
            Email2 = new ContactElectronicAddress(m.Text(0x8090), m.Text(0x8093), null);
            Email3 = new ContactElectronicAddress(m.Text(0x80A0), m.Text(0x80A3), null);
            HomeFax = new ContactElectronicAddress(null, null, m.Text(0x3A25));
            BusinessFax = new ContactElectronicAddress(null, null, m.Text(0x3A24));
        }

        public ContactElectronicAddress Email1 { get; private set; }
        public ContactElectronicAddress Email2 { get; private set; }
        public ContactElectronicAddress Email3 { get; private set; }
        public ContactElectronicAddress HomeFax { get; private set; }
        public ContactElectronicAddress BusinessFax { get; private set; }
    }

    public class ContactElectronicAddress
    {
        internal ContactElectronicAddress(string displayName, string emailAddress, string faxNumber)
        {
            DisplayName = displayName;
            EmailAddress = emailAddress;
            FaxNumber = faxNumber;
        }

        public string DisplayName { get; private set; }
        public string EmailAddress { get; private set; }
        public string FaxNumber { get; private set; }
    }
}
