/*
 * Runs the MqPop engine in-process against a POP3 server that serves the .eml files of a temporary
 * mailbox folder. MakeCensus starts that server and writes its port and a token into record 5 of a
 * new census. Run sends Console.Error to a synchronized buffer, starts the engine, runs the test
 * body, and stops the engine in finally. Bodies poll with Until, then check the stored project-14
 * records, the mailbox folder and the log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>The mail-check plug-in as its host runs it, against an in-process POP3 stand-in whose
    /// token is "good"; the census's record 5 points at it with a 1 s interval.</summary>
    public class MqPopTests
    {
        /// <summary>
        /// The GUID gives each test instance its own mailbox folder.
        /// </summary>
        readonly string _mailbox = Path.Combine(Path.GetTempPath(), "mailbox-" + Guid.NewGuid().ToString("N"));

        Census MakeCensus(string token, params string[] extraSql)
        {
            Directory.CreateDirectory(_mailbox);
            // Start(0) lets the server pick a free port and returns it, so the port is known only
            // after this call.
            int port = new global::Pop3Server.Pop3Server(_mailbox, "service@census.example", "good").Start(0);
            // The 1 s interval is applied before any extra SQL, so a test's own statement can
            // override it, as the 600 s test does.
            var census = new Census(new[] { "UPDATE tblFieldValues SET sValue = '1' WHERE nRecordID = 5 AND nFieldID = 543" }.Concat(extraSql).ToArray());
            // One UPDATE sets both fields: the CASE puts the port in field 541 and the token in
            // field 508.
            census.Scalar("UPDATE tblFieldValues SET sValue = CASE nFieldID WHEN 541 THEN @p0 ELSE @p1 END WHERE nRecordID = 5 AND nFieldID IN (541, 508)", port.ToString(), token);
            return census;
        }

        /// <summary>
        /// The file name is the subject plus ".eml"; a supplied rest replaces both the blank line
        /// and the default body, so it must bring its own headers or blank line.
        /// </summary>
        void Drop(string name, string date = "Sun, 13 Dec 2026 21:10:00 +0100", string rest = null) =>
            File.WriteAllText(Path.Combine(_mailbox, name + ".eml"), "From: ann@example.org\r\nTo: service@census.example\r\nSubject: " + name
                + "\r\nDate: " + date + "\r\n" + (rest ?? "\r\nBody of " + name + "\r\n"));

        /// <summary>A field of the stored message with this subject, as [subject, date, body].</summary>
        static object[] Message(Census census, string subject) =>
            new[] { 1403, 1404, 1405 }.Select(field => census.Scalar("SELECT v.sValue FROM tblFieldValues v JOIN tblFieldValues s ON s.nRecordID = v.nRecordID "
                + "WHERE v.nFieldID = @p0 AND s.nFieldID = 1403 AND s.sValue = @p1", field, subject)).ToArray();

        /// <summary>Open handles of this process on the file.</summary>
        static int Handles(string file)
        {
            // Lists /proc/<pid>/fd, where each descriptor line ends with its target path, and
            // counts the lines ending with the file.
            var ls = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { RedirectStandardOutput = true, UseShellExecute = false });
            return ls.StandardOutput.ReadToEnd().Split('\n').Count(line => line.EndsWith(file));
        }

        /// <summary>
        /// The cast expects the count to come back as a long.
        /// </summary>
        static long Stored(Census census) => (long)census.Scalar("SELECT COUNT(*) FROM tblRecords WHERE nProjectID = 14");

        static bool Until(Func<bool> done)
        {
            // Polls every 100 ms and gives up after 15 s.
            for (var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 15000; Thread.Sleep(100)) if (done()) return true;
            return false;
        }

        /// <summary>Runs the engine as the host does while <paramref name="body"/> runs; returns what was logged.</summary>
        static string Run(Action<global::MqPop.MqPopEngine, Func<string>> body)
        {
            var log = new StringWriter();
            // The engine logs from its own threads; a synchronized writer locks on itself, so lock
            // (sync) below keeps a read from overlapping a write.
            TextWriter sync = TextWriter.Synchronized(log), stderr = Console.Error;
            Console.SetError(sync);
            var engine = new global::MqPop.MqPopEngine();
            try
            {
                engine.OnStart(null);
                body(engine, () => { lock (sync) return log.ToString(); });
            }
            finally
            {
                // A body may already have stopped the engine, so OnStop is called only while it is
                // still running.
                if (engine.Running) engine.OnStop();
                Console.SetError(stderr);
            }
            return log.ToString();
        }

        [Fact]
        public void Engine_brings_waiting_mail_into_the_census_and_empties_the_mailbox()
        {
            using (var census = MakeCensus("good"))
            {
                Drop("plain");
                Drop("=?UTF-8?B?TcO4dGUgcMOlIGZyZWRhZw==?=", "Mon, 14 Dec 2026 08:30:00 -0500", "Content-Type: multipart/alternative; boundary=b1\r\n\r\n--b1\r\n"
                    + "Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nVi ses p=C3=A5 fredag.\r\n--b1\r\n"
                    + "Content-Type: text/html; charset=utf-8\r\n\r\n<p>Vi ses</p>\r\n--b1--\r\n");
                Drop("gmt", "Fri, 11 Dec 2026 16:45:30 GMT");
                Run((engine, log) =>
                {
                    // Waits until all three messages are stored and the mailbox folder is empty.
                    Assert.True(Until(() => Stored(census) == 3 && Directory.GetFiles(_mailbox).Length == 0));
                    Assert.True(engine.Running);
                });
                // Dates are expected in UTC: 21:10 at +0100 becomes 20:10, 08:30 at -0500 becomes
                // 13:30, and a GMT time stays as it is.
                Assert.Equal(new object[] { "plain", "2026-12-13 20:10:00", "Body of plain" }, Message(census, "plain"));
                // The encoded subject and the quoted-printable body are expected decoded, with the
                // plain-text part chosen over the HTML one.
                Assert.Equal(new object[] { "Møte på fredag", "2026-12-14 13:30:00", "Vi ses på fredag." }, Message(census, "Møte på fredag"));
                Assert.Equal(new object[] { "gmt", "2026-12-11 16:45:30", "Body of gmt" }, Message(census, "gmt"));
            }
        }

        [Fact]
        public void Each_round_closes_its_census_session()
        {
            using (var census = MakeCensus("good"))
                Run((engine, log) =>
                {
                    // About four rounds at a 1 s interval; afterwards at most one handle on the
                    // database file may remain open.
                    Thread.Sleep(4500);
                    Assert.InRange(Handles(census.DbFile), 0, 1);
                });
        }

        [Fact]
        public void Stop_while_idle_returns_promptly()
        {
            // A 600 s interval keeps the engine waiting between rounds, so the stop below lands in
            // that wait.
            using (MakeCensus("good", "UPDATE tblFieldValues SET sValue = '600' WHERE nRecordID = 5 AND nFieldID = 543"))
                Run((engine, log) =>
                {
                    Assert.True(Until(() => log().Contains("mail check started")));
                    Thread.Sleep(1000);
                    var watch = Stopwatch.StartNew();
                    engine.OnStop();
                    // OnStop must return within 1 s even though the wait has almost ten minutes
                    // left.
                    Assert.InRange(watch.ElapsedMilliseconds, 0, 1000);
                    Assert.False(engine.Running);
                });
        }

        [Fact]
        public void Failed_sign_in_is_logged_and_retried_until_the_token_is_renewed()
        {
            using (var census = MakeCensus("stale"))
            {
                Drop("one");
                string logged = Run((engine, log) =>
                {
                    // Waits for at least two sign-in errors, showing that the failure is retried
                    // rather than ending the engine.
                    Assert.True(Until(() => log().Split('\n').Count(l => l.StartsWith("[Error] MqPop: sign-in to 127.0.0.1")) >= 2));
                    Assert.Equal(0L, Stored(census));
                    // The new token is written into the census while the engine runs, and the next
                    // round is expected to use it without a restart.
                    census.Scalar("UPDATE tblFieldValues SET sValue = 'good' WHERE nRecordID = 5 AND nFieldID = 508");
                    Assert.True(Until(() => Stored(census) == 1 && Directory.GetFiles(_mailbox).Length == 0));
                });
                // The log carries the server's own error reply.
                Assert.Contains("-ERR Authentication failed", logged);
            }
        }

        [Fact]
        public void Message_that_cannot_be_stored_stays_on_the_server()
        {
            // The trigger aborts every insert of a project-14 record with 'census full', so
            // storing any message fails.
            using (var census = MakeCensus("good", "CREATE TRIGGER full BEFORE INSERT ON tblRecords WHEN NEW.nProjectID = 14 BEGIN SELECT RAISE(ABORT, 'census full'); END"))
            {
                Drop("one");
                Run((engine, log) => Assert.True(Until(() => log().Split('\n').Count(l => l.Contains("mail check failed")) >= 2 && log().Contains("census full"))));
                Assert.Equal(0L, Stored(census));
                // After repeated failed rounds, the message file must still be in the mailbox.
                Assert.True(File.Exists(Path.Combine(_mailbox, "one.eml")));
            }
        }
    }
}
