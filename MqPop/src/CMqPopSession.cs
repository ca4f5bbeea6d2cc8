using System;
using System.Threading;
using CHILKATMAILLib;
using MqCen;
using MqCenCore;
using MqUtilsNET;

namespace MqPop
{
    /// <summary>
    /// The mail check that MqPopEngine runs on its thread: while the engine runs, every interval it
    /// signs in to the POP3 mailbox of the configuration record (XOAUTH2, with the access token that
    /// GetToken stores there), stores each waiting message as a census record and only then deletes it
    /// from the server. It catches its own errors, so that the host's thread never ends by one.
    /// </summary>
    public class CMqPopSession
    {
        /// <summary>The configuration record of the Office 365 mailbox (GetToken's default).</summary>
        public const int ConfigID = 5;

        public MqRulesNET.IMqServiceThread ParentThread { get; set; }

        /// <summary>Seconds between rounds: the record's, once read; it holds after a failed round too.</summary>
        int _interval = 60;

        public void StartMailIntegration()
        {
            MqEventLog.LogInformation("MqPop: mail check started");
            while (ParentThread.Running)
            {
                try { CheckMail(); }
                catch (Exception ex) { MqEventLog.LogError("MqPop: mail check failed: " + ex.Message); }
                // Short slices, so that OnStop's Join returns soon after the flag is cleared.
                for (int waited = 0; waited < _interval * 1000 && ParentThread.Running; waited += 200) Thread.Sleep(200);
            }
            MqEventLog.LogInformation("MqPop: mail check stopped");
        }

        /// <summary>One round; its census session is closed however the round ends.</summary>
        void CheckMail()
        {
            MqCensusSessionCore census = new MqCensusSessionCore();
            try { CheckMail(census); }
            finally { census.CloseSession(); }
        }

        void CheckMail(MqCensusSessionCore census)
        {
            VNLogonInfoFile lin = new VNLogonInfoFile(VNLogonInfoFile.GetServiceLogonInfoFile());
            if (!census.OpenTrustedSession(lin.User, lin.CenSessionFile, "TRUSTED_SESSION_KEY_PLACEHOLDER"))
            {
                MqEventLog.LogError("MqPop: the census session could not be opened");
                return;
            }
            DtsRecord config = census.Projects.Get(VNProject.ProjTemplate.CONFIGURATION).Records.GetRecord(ConfigID);
            if (config == null)
            {
                MqEventLog.LogError("MqPop: configuration record " + ConfigID + " not found");
                return;
            }
            _interval = config.GetFieldValueL(ConfigurationItem.DtsFields.PopInterval);
            if (_interval <= 0) _interval = 60;

            ChilkatMailMan mailman = new ChilkatMailMan();
            mailman.MailHost = config.GetFieldValueS(ConfigurationItem.DtsFields.PopHost);
            mailman.MailPort = config.GetFieldValueL(ConfigurationItem.DtsFields.PopPort);
            mailman.PopUsername = config.GetFieldValueS(ConfigurationItem.DtsFields.PopUser);
            mailman.OAuth2AccessToken = config.GetFieldValueS(ConfigurationItem.DtsFields.AccessToken);
            if (mailman.Pop3BeginSession() != 1)
            {
                MqEventLog.LogError("MqPop: sign-in to " + mailman.MailHost + ":" + mailman.MailPort + " as " + mailman.PopUsername + " failed: " + mailman.LastErrorText);
                return;
            }
            try
            {
                CkStringArray uidls = mailman.GetUidls();
                if (uidls == null) throw new Exception(mailman.LastErrorText);
                VNProject mailProject = census.Projects.Get(VNProject.ProjTemplate.MAIL);
                for (int i = 0; i < uidls.Count && ParentThread.Running; i++)
                {
                    ChilkatEmail2 email = mailman.FetchEmail(uidls.GetString(i));
                    if (email == null) throw new Exception(mailman.LastErrorText);
                    FieldValueCollection fvc = new FieldValueCollection(mailProject);
                    fvc.Add(MailItem.DtsFields.From, email.From);
                    fvc.Add(MailItem.DtsFields.To, email.GetHeaderField("To"));
                    fvc.Add(MailItem.DtsFields.Subject, email.Subject);
                    fvc.Add(MailItem.DtsFields.Date, email.EmailDate);
                    fvc.Add(MailItem.DtsFields.Body, email.Body);
                    DtsRecord stored = mailProject.Records.AddRecord(fvc);
                    // Deleted only once stored: a message that could not be stored stays on the server.
                    if (mailman.DeleteByUidl(uidls.GetString(i)) != 1) throw new Exception(mailman.LastErrorText);
                    MqEventLog.LogInformation("MqPop: stored message \"" + email.Subject + "\" from " + email.From + " as record " + stored.ID);
                }
            }
            finally
            {
                // QUIT commits the deletions of the messages stored so far.
                mailman.Pop3EndSession();
            }
        }
    }
}
