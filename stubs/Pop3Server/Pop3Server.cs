// Stand-in for the mailbox's POP3 server (Office 365): listens on 127.0.0.1 only, serves a folder of
// .eml files as the mailbox (the file name is the UIDL) and signs in only the XOAUTH2 user and token
// it is given. Deleted messages' files are removed at QUIT.
// Usage: Pop3Server.exe <port> <mailbox folder> <user> <access token>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Pop3Server
{
    public class Pop3Server
    {
        readonly string _folder, _user, _token;

        public Pop3Server(string folder, string user, string token) { _folder = folder; _user = user; _token = token; }

        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("Usage: Pop3Server.exe <port> <mailbox folder> <user> <access token>");
                return 2;
            }
            int port = new Pop3Server(args[1], args[2], args[3]).Start(int.Parse(args[0]));
            Console.WriteLine("POP3 stand-in on 127.0.0.1:" + port + ", mailbox " + Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Listens on the port (0: any free one) and serves clients one by one on a background thread; returns the port.</summary>
        public int Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false)))
            using (var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                try { Session(reader, writer); }
                catch (IOException) { Log("client went away; nothing deleted"); }
            }
        }

        void Session(StreamReader reader, StreamWriter writer)
        {
            string[] files = null;
            var deleted = new HashSet<int>();
            writer.WriteLine("+OK POP3 stand-in ready");
            for (string line; (line = reader.ReadLine()) != null;)
            {
                // Only AUTH XOAUTH2, UIDL, RETR, DELE and QUIT are handled here; STAT, LIST, NOOP
                // and RSET, which every POP3 server must answer, get -ERR unknown command.
                string[] words = line.Split(new[] { ' ' }, 2);
                string verb = words[0].ToUpperInvariant();
                int.TryParse(words.Length > 1 ? words[1] : "", out int n);
                bool exists = files != null && n >= 1 && n <= files.Length && !deleted.Contains(n);
                if (verb == "QUIT")
                {
                    foreach (int d in deleted) { File.Delete(files[d - 1]); Log("deleted " + Path.GetFileName(files[d - 1])); }
                    writer.WriteLine("+OK bye");
                    return;
                }
                if (files == null)
                {
                    if (verb != "AUTH" || words.Length < 2 || words[1].ToUpperInvariant() != "XOAUTH2") { writer.WriteLine("-ERR sign in first"); continue; }
                    writer.WriteLine("+ ");
                    string sasl;
                    try { sasl = Encoding.UTF8.GetString(Convert.FromBase64String(reader.ReadLine() ?? "")); }
                    catch (FormatException) { sasl = ""; }
                    if (sasl == "user=" + _user + "\u0001auth=Bearer " + _token + "\u0001\u0001")
                    {
                        files = Directory.GetFiles(_folder, "*.eml").OrderBy(f => f, StringComparer.Ordinal).ToArray();
                        Log("signed in " + _user + ", " + files.Length + " message(s)");
                        writer.WriteLine("+OK signed in");
                    }
                    else
                    {
                        Log("refused XOAUTH2 sign-in: " + sasl.Split('\u0001')[0]);
                        writer.WriteLine("-ERR Authentication failed");
                    }
                }
                else if (verb == "UIDL")
                {
                    // UIDL here ignores any message number and always lists every undeleted
                    // message, whereas a POP3 server given a number answers with that one message
                    // on a single +OK line.
                    writer.WriteLine("+OK");
                    for (int i = 1; i <= files.Length; i++)
                        if (!deleted.Contains(i)) writer.WriteLine(i + " " + Path.GetFileName(files[i - 1]));
                    writer.WriteLine(".");
                }
                else if (verb == "RETR" && exists)
                {
                    writer.WriteLine("+OK");
                    foreach (string text in File.ReadAllText(files[n - 1]).Replace("\r\n", "\n").TrimEnd('\n').Split('\n'))
                        writer.WriteLine(text.StartsWith(".") ? "." + text : text);
                    writer.WriteLine(".");
                }
                else if (verb == "DELE" && exists)
                {
                    deleted.Add(n);
                    writer.WriteLine("+OK marked");
                }
                else writer.WriteLine(verb == "RETR" || verb == "DELE" ? "-ERR no such message" : "-ERR unknown command");
            }
            Log("client went away; nothing deleted");
        }

        static void Log(string message) { Console.WriteLine("[pop3] " + message); }
    }
}
