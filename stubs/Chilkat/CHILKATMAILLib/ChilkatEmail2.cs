// Stand-in for the Chilkat mail component's e-mail object (CHILKATMAILLib): a message read from its
// MIME text by the MimeKit package (headers and subject decoded, the text part of a multipart message).
using System;
using System.IO;
using System.Text;
using MimeKit;

namespace CHILKATMAILLib
{
    public class ChilkatEmail2
    {
        readonly MimeMessage _message;

        public ChilkatEmail2(string mime)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(mime))) _message = MimeMessage.Load(stream);
        }

        /// <summary>The text body (the HTML one when the message has no text part).</summary>
        public string Body => _message.TextBody ?? _message.HtmlBody ?? "";
        public string From => GetHeaderField("From");
        public string Subject => _message.Subject ?? "";

        /// <summary>The Date header in UTC; DateTime.MinValue when absent or unreadable.</summary>
        public DateTime EmailDate => _message.Date.UtcDateTime;

        public string GetHeaderField(string name) { return _message.Headers[name] ?? ""; }
    }
}
