// Stand-in for the maker's census item types (MqCen): the mail item, the ids of its fields in the census.
namespace MqCen
{
    public partial class MailItem
    {
        public enum DtsFields { From = 1401, To = 1402, Subject = 1403, Date = 1404, Body = 1405 }
    }
}
