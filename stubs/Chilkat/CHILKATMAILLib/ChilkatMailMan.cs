// Stand-in for the Chilkat mail component (CHILKATMAILLib): a POP3 client over TCP that signs in with
// XOAUTH2. Only the members the mail-check session calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace CHILKATMAILLib
{
    public class ChilkatMailMan
    {
        public string MailHost { get; set; }
        public int MailPort { get; set; } = 110;
        public string PopUsername { get; set; }
        public string OAuth2AccessToken { get; set; }
        public string LastErrorText { get; private set; } = "";

        TcpClient _client;
        StreamReader _reader;
        StreamWriter _writer;
        readonly Dictionary<string, int> _numbers = new Dictionary<string, int>();

        /// <summary>Connects and signs in with AUTH XOAUTH2; 1 on success, 0 on failure (see LastErrorText).</summary>
        public int Pop3BeginSession()
        {
            // This stub always connects over plain TCP and signs in with AUTH XOAUTH2, while the
            // Chilkat class can also sign in with a password and connect over TLS.
            try
            {
                _client = new TcpClient(MailHost, MailPort);
                _reader = new StreamReader(_client.GetStream(), new UTF8Encoding(false));
                _writer = new StreamWriter(_client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                Reply(null);
                Reply("AUTH XOAUTH2", "+");
                Reply(Convert.ToBase64String(Encoding.UTF8.GetBytes("user=" + PopUsername + "\u0001auth=Bearer " + OAuth2AccessToken + "\u0001\u0001")));
                return 1;
            }
            catch (Exception ex) { Close(); return Fail(ex); }
        }

        /// <summary>The unique ids of the waiting messages, or null on failure.</summary>
        public CkStringArray GetUidls()
        {
            try
            {
                var uidls = new CkStringArray();
                _numbers.Clear();
                foreach (string line in MultiLine("UIDL"))
                {
                    string[] parts = line.Split(new[] { ' ' }, 2);
                    _numbers[parts[1]] = int.Parse(parts[0]);
                    uidls.Append(parts[1]);
                }
                return uidls;
            }
            catch (Exception ex) { Fail(ex); return null; }
        }

        /// <summary>The message with this unique id, or null on failure.</summary>
        public ChilkatEmail2 FetchEmail(string uidl)
        {
            try { return new ChilkatEmail2(string.Join("\r\n", MultiLine("RETR " + Number(uidl)))); }
            catch (Exception ex) { Fail(ex); return null; }
        }

        /// <summary>Marks the message for deletion; the server deletes it when the session ends.</summary>
        public int DeleteByUidl(string uidl)
        {
            try { Reply("DELE " + Number(uidl)); return 1; }
            catch (Exception ex) { return Fail(ex); }
        }

        public int Pop3EndSession()
        {
            try { Reply("QUIT"); return 1; }
            catch (Exception ex) { return Fail(ex); }
            finally { Close(); }
        }

        int Number(string uidl)
        {
            if (!_numbers.TryGetValue(uidl, out int n)) throw new InvalidOperationException("No message with UIDL " + uidl);
            return n;
        }

        string Reply(string command, string expect = "+OK")
        {
            if (_writer == null) throw new InvalidOperationException("No POP3 session");
            if (command != null) _writer.WriteLine(command);
            string line = _reader.ReadLine() ?? throw new IOException("The POP3 server closed the connection");
            if (!line.StartsWith(expect, StringComparison.Ordinal))
                throw new IOException("The POP3 server answered: " + line);
            return line;
        }

        List<string> MultiLine(string command)
        {
            Reply(command);
            var lines = new List<string>();
            for (string line; (line = _reader.ReadLine()) != ".";)
                lines.Add(line == null ? throw new IOException("The POP3 server closed the connection") : line.StartsWith("..") ? line.Substring(1) : line);
            return lines;
        }

        int Fail(Exception ex) { LastErrorText = ex.Message; return 0; }

        void Close()
        {
            _client?.Close();
            _client = null;
            _writer = null;
        }
    }

    public class CkStringArray
    {
        readonly List<string> _items = new List<string>();

        public int Count => _items.Count;

        public string GetString(int index) { return _items[index]; }

        internal void Append(string item) { _items.Add(item); }
    }
}
