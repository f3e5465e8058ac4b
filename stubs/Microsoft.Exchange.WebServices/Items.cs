// Stands in for the EWS Managed API and the Office 365 mailbox it reaches: the item kinds the
// upload creates, each saved by Item.Save as one file. Their fields are only written here.
using System;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service)
        {
        }

        public MimeContent MimeContent { get; set; }

        internal override byte[] MimeBytes()
        {
            return MimeContent == null ? null : MimeContent.Content;
        }
    }

    public class MimeContent
    {
        /// <summary>
        /// The character set is dropped in this stub, unlike the EWS MimeContent, which keeps it in
        /// its CharacterSet property.
        /// </summary>
        public MimeContent(string characterSet, byte[] content)
        {
            Content = content;
        }

        internal byte[] Content { get; private set; }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service)
        {
        }

        /// <summary>
        /// These properties are set-only in this stub, unlike EWS, where an item's Start, End,
        /// Location and the other fields can also be read back.
        /// </summary>
        public DateTime Start { set { Set("Start", value); } }
        public DateTime End { set { Set("End", value); } }
        public string Location { set { Set("Location", value); } }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service)
        {
        }

        public DateTime? StartDate { set { Set("StartDate", value); } }
        public DateTime? DueDate { set { Set("DueDate", value); } }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service)
        {
            PhysicalAddresses = new ItemDictionary<PhysicalAddressKey, PhysicalAddressEntry>(this, "PhysicalAddresses");
            EmailAddresses = new ItemDictionary<EmailAddressKey, EmailAddress>(this, "EmailAddresses");
            PhoneNumbers = new ItemDictionary<PhoneNumberKey, string>(this, "PhoneNumbers");
        }

        public string DisplayName { set { Set("DisplayName", value); } }
        public string GivenName { set { Set("GivenName", value); } }
        public string MiddleName { set { Set("MiddleName", value); } }
        public string Surname { set { Set("Surname", value); } }
        public string CompanyName { set { Set("CompanyName", value); } }
        public string Department { set { Set("Department", value); } }
        public string Manager { set { Set("Manager", value); } }
        public string OfficeLocation { set { Set("OfficeLocation", value); } }
        public string Profession { set { Set("Profession", value); } }
        public string JobTitle { set { Set("JobTitle", value); } }
        public string AssistantName { set { Set("AssistantName", value); } }
        public string BusinessHomePage { set { Set("BusinessHomePage", value); } }
        public string SpouseName { set { Set("SpouseName", value); } }
        public string Initials { set { Set("Initials", value); } }
        public string NickName { set { Set("NickName", value); } }
        public FileAsMapping FileAsMapping { set { Set("FileAsMapping", value); } }
        public ItemDictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get; private set; }
        public ItemDictionary<EmailAddressKey, EmailAddress> EmailAddresses { get; private set; }
        public ItemDictionary<PhoneNumberKey, string> PhoneNumbers { get; private set; }
    }

    /// <summary>
    /// A contact's keyed fields: each entry set is one line, "Name[Key]: value".
    /// </summary>
    public class ItemDictionary<TKey, TValue>
    {
        readonly Item item;
        readonly string name;

        internal ItemDictionary(Item item, string name)
        {
            this.item = item;
            this.name = name;
        }

        /// <summary>
        /// Entries can only be set in this stub; the EWS contact dictionaries also let an entry be
        /// read by its key.
        /// </summary>
        public TValue this[TKey key]
        {
            set { item.Set(name + "[" + key + "]", value); }
        }
    }

    /// <summary>
    /// Only LastCommaFirst exists in this stub; the EWS enum has many more mappings.
    /// </summary>
    public enum FileAsMapping
    {
        LastCommaFirst
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string CountryOrRegion { get; set; }
        public string PostalCode { get; set; }

        public override string ToString()
        {
            return string.Join(", ", new[] { Street, City, State, PostalCode, CountryOrRegion }.Where(part => !string.IsNullOrEmpty(part)));
        }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Address : Name + " <" + Address + ">";
        }
    }

    public enum PhysicalAddressKey
    {
        Home,
        Business,
        Other
    }

    public enum EmailAddressKey
    {
        EmailAddress1,
        EmailAddress2,
        EmailAddress3
    }

    public enum PhoneNumberKey
    {
        AssistantPhone,
        BusinessFax,
        BusinessPhone,
        BusinessPhone2,
        Callback,
        CarPhone,
        CompanyMainPhone,
        HomeFax,
        HomePhone,
        HomePhone2,
        Isdn,
        MobilePhone,
        OtherTelephone,
        Pager,
        PrimaryPhone,
        RadioPhone,
        Telex,
        TtyTddPhone
    }
}
