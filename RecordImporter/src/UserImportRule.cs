using System;
using System.Collections;
using MqCenCore;
using MqUtilsNET;

namespace RecordImporter
{
    /// <summary>Turns one user of an outside source into the field values of a census account.</summary>
    public interface IUserDataConverter
    {
        /// <summary>Adds the source user's values to the values of the account (which already hold
        /// the rule's defaults).</summary>
        void Convert(object sourceUser, FieldValueCollection values);
    }

    /// <summary>
    /// Imports users from an outside source into the census user accounts, page by page, under an
    /// import rule: the rule's default values, then the converter's; an account is found by its
    /// external id, then by its user name. New accounts are created and found ones updated as the
    /// rule's ImportNewItems allows (1 both, 2 only updates, 3 only creates), and the rule counts.
    /// </summary>
    public partial class UserImportRule
    {
        readonly MqCensusSessionCore _session;

        public ImportRule ImpRuleDefinition { get; }
        public IUserDataConverter CustomConverter { get; set; }

        public UserImportRule(MqCensusSessionCore session, ImportRule importRule)
        {
            _session = session;
            ImpRuleDefinition = importRule;
        }

        public void SyncPage(IEnumerable sourceUsers)
        {
            if (sourceUsers == null) return;
            ImportRule rule = ImpRuleDefinition;
            VNProject users = _session.Projects.Get(VNProject.ProjTemplate.USERS);
            foreach (object sourceUser in sourceUsers)
            {
                rule.TotalProcessed++;
                try
                {
                    FieldValueCollection values = rule.GetDefaultValues(users);
                    CustomConverter.Convert(sourceUser, values);
                    string externalID = values.GetValueS(UserAccount.DtsFields.ExternalID), userName = values.GetValueS(UserAccount.DtsFields.UserName);
                    DtsRecord account = users.Records.GetRecord(UserAccount.DtsFields.ExternalID, externalID) ?? users.Records.GetRecord(UserAccount.DtsFields.UserName, userName);
                    if (account != null && rule.ImportNewItems != 3)
                    {
                        account.Update(values, true);
                        rule.TotalSynchronized++;
                        rule.Logger.LogInformation("Updated the account " + account.ID + " of " + userName);
                    }
                    else if (account == null && rule.ImportNewItems != 2)
                    {
                        account = users.Records.AddRecord(values);
                        rule.TotalAdded++;
                        rule.Logger.LogInformation("Added the account " + account.ID + " of " + userName);
                    }
                }
                catch (Exception e)
                {
                    rule.TotalErrors++;
                    rule.Logger.LogInformation("Could not import a user: " + e.Message);
                    MqEventLog.LogError(e);
                }
            }
            FieldValueCollection totals = users.FieldValuesToSave();
            totals.Add(ConfigurationItem.DtsFields.Total_Processed, rule.TotalProcessed);
            totals.Add(ConfigurationItem.DtsFields.Total_Synchronized, rule.TotalSynchronized);
            totals.Add(ConfigurationItem.DtsFields.Total_Added, rule.TotalAdded);
            totals.Add(ConfigurationItem.DtsFields.Total_Errors, rule.TotalErrors);
            rule.CommitLog(1, totals);
        }
    }
}
