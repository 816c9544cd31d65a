// Stand-in for Outlook's interop types (Microsoft.Office.Interop.Outlook): the application, its session, accounts and windows.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlUserPropertyType
    {
        olText = 1,
        olNumber = 3,
        olDateTime = 5,
        olYesNo = 6
    }

    /// <summary>A mail account of the session.</summary>
    public class Account
    {
        public Account(string displayName, string smtpAddress)
        {
            DisplayName = displayName;
            SmtpAddress = smtpAddress;
        }

        public string DisplayName { get; private set; }
        public string SmtpAddress { get; private set; }

        public override string ToString()
        {
            return DisplayName + " <" + SmtpAddress + ">";
        }
    }

    /// <summary>The session's accounts, indexed from 1 as Outlook collections are.</summary>
    public class Accounts : IEnumerable
    {
        private readonly List<Account> list;

        internal Accounts(IEnumerable<Account> accounts)
        {
            list = new List<Account>(accounts ?? new Account[0]);
        }

        public int Count { get { return list.Count; } }

        public Account this[int index] { get { return list[index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>The MAPI session of the application.</summary>
    public class NameSpace
    {
        internal NameSpace(Accounts accounts)
        {
            Accounts = accounts;
        }

        public Accounts Accounts { get; private set; }
    }

    /// <summary>The main window of the application.</summary>
    public class Explorer
    {
        internal Explorer(Application application)
        {
            Application = application;
        }

        internal Application Application { get; private set; }
    }

    /// <summary>An item window (here: a compose window); CurrentItem is the item it shows.</summary>
    public class Inspector
    {
        public Inspector(object currentItem)
        {
            CurrentItem = currentItem;
        }

        public object CurrentItem { get; private set; }
    }

    /// <summary>
    /// The application: a session with fixed accounts, one main window, and a transport that
    /// "sends" mail by writing it as a text file into OutboxFolder.
    /// </summary>
    public class Application
    {
        private readonly Explorer explorer;

        public Application(IEnumerable<Account> accounts, string outboxFolder)
        {
            if (string.IsNullOrEmpty(outboxFolder))
                throw new ArgumentException("An outbox folder is required.", "outboxFolder");
            Session = new NameSpace(new Accounts(accounts));
            OutboxFolder = outboxFolder;
            explorer = new Explorer(this);
        }

        public NameSpace Session { get; private set; }

        public string OutboxFolder { get; private set; }

        public MailItem CreateItem(OlItemType type)
        {
            if (type != OlItemType.olMailItem)
                throw new ArgumentException("Only mail items can be created.", "type");
            return new MailItem(this);
        }

        public Explorer ActiveExplorer()
        {
            return explorer;
        }
    }
}
