// Stand-in for Outlook's interop types (Microsoft.Office.Interop.Outlook): a mail item, its recipients and user properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>A mail message being composed. Send hands it to the application's outbox folder.</summary>
    public class MailItem
    {
        private static int fileCounter;
        private readonly Application application;

        internal MailItem(Application application)
        {
            this.application = application;
            Recipients = new Recipients();
            UserProperties = new UserProperties();
            Subject = "";
            Body = "";
        }

        public Recipients Recipients { get; private set; }
        public UserProperties UserProperties { get; private set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public Account SendUsingAccount { get; set; }

        /// <summary>True once Send has written the item to the outbox.</summary>
        public bool Sent { get; private set; }

        /// <summary>
        /// Writes the item as a UTF-8 text file (headers, blank line, body) into the outbox folder
        /// and prints "Sent: path". An item can be sent once.
        /// </summary>
        public void Send()
        {
            if (Sent)
                throw new InvalidOperationException("The item has already been sent.");
            if (Recipients.Count == 0)
                throw new InvalidOperationException("The item has no recipients.");

            Account from = SendUsingAccount;
            if (from == null && application.Session.Accounts.Count > 0)
                from = application.Session.Accounts[1];

            List<string> to = new List<string>();
            foreach (Recipient r in Recipients)
                to.Add(r.Address ?? r.Name);

            StringBuilder text = new StringBuilder();
            text.Append("From: ").Append(from == null ? "" : from.SmtpAddress).Append('\n');
            text.Append("To: ").Append(string.Join("; ", to)).Append('\n');
            text.Append("Subject: ").Append(Subject).Append('\n');
            foreach (UserProperty p in UserProperties)
                text.Append("Property: ").Append(p.Name).Append(" = ").Append(Convert.ToString(p.Value)).Append('\n');
            text.Append('\n');
            text.Append(Body);

            Directory.CreateDirectory(application.OutboxFolder);
            string path = WriteNewFile(application.OutboxFolder, Encoding.UTF8.GetBytes(text.ToString()));
            Sent = true;
            Console.WriteLine("Sent: " + path);
        }

        // Names are "yyyyMMdd-HHmmss-fff-counter.txt"; an existing name is never overwritten.
        private static string WriteNewFile(string folder, byte[] content)
        {
            while (true)
            {
                int n = Interlocked.Increment(ref fileCounter);
                string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture)
                    + "-" + n.ToString("D4", CultureInfo.InvariantCulture) + ".txt";
                string path = Path.GetFullPath(Path.Combine(folder, name));
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write))
                        stream.Write(content, 0, content.Length);
                    return path;
                }
                catch (IOException) when (File.Exists(path))
                {
                    // Taken by another process writing to the same outbox: try the next number.
                }
            }
        }
    }

    /// <summary>The recipients of a mail item, indexed from 1.</summary>
    public class Recipients : IEnumerable
    {
        private readonly List<Recipient> list = new List<Recipient>();

        internal Recipients()
        {
        }

        public int Count { get { return list.Count; } }

        public Recipient this[int index] { get { return list[index - 1]; } }

        /// <summary>Adds an unresolved recipient with the given name (an address or a display name).</summary>
        public Recipient Add(string name)
        {
            Recipient r = new Recipient(name);
            list.Add(r);
            return r;
        }

        public void Remove(int index)
        {
            list.RemoveAt(index - 1);
        }

        /// <summary>Resolves every recipient whose name is an e-mail address; true when all are resolved.</summary>
        public bool ResolveAll()
        {
            bool all = true;
            foreach (Recipient r in list)
                if (!r.Resolve())
                    all = false;
            return all;
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>One recipient. There is no address book here: a name resolves only when it is itself an e-mail address.</summary>
    public class Recipient
    {
        internal Recipient(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The SMTP address once resolved, else null.</summary>
        public string Address { get; private set; }

        public bool Resolved { get; private set; }

        public bool Resolve()
        {
            if (!Resolved && IsEmailAddress(Name))
            {
                Address = Name.Trim();
                Resolved = true;
            }
            return Resolved;
        }

        /// <summary>local@domain.tld: one '@', something before it, a domain of dot-separated non-empty labels (at least two), no white space.</summary>
        internal static bool IsEmailAddress(string text)
        {
            if (text == null)
                return false;
            text = text.Trim();
            foreach (char c in text)
                if (char.IsWhiteSpace(c))
                    return false;
            string[] parts = text.Split('@');
            if (parts.Length != 2 || parts[0].Length == 0)
                return false;
            string[] labels = parts[1].Split('.');
            if (labels.Length < 2)
                return false;
            foreach (string label in labels)
                if (label.Length == 0)
                    return false;
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The named custom properties of an item, in the order added, indexed from 1.</summary>
    public class UserProperties : IEnumerable
    {
        private readonly List<UserProperty> list = new List<UserProperty>();

        internal UserProperties()
        {
        }

        public int Count { get { return list.Count; } }

        public UserProperty this[int index] { get { return list[index - 1]; } }

        public UserProperty Add(string name, OlUserPropertyType type)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A property name is required.", "name");
            // A name can be there once: adding it again gives back the property already there.
            UserProperty p = Find(name);
            if (p != null)
                return p;
            p = new UserProperty(name, type);
            list.Add(p);
            return p;
        }

        /// <summary>The property of that name (ignoring case), or null.</summary>
        public UserProperty Find(string name)
        {
            foreach (UserProperty p in list)
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    return p;
            return null;
        }

        public void Remove(int index)
        {
            list.RemoveAt(index - 1);
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class UserProperty
    {
        internal UserProperty(string name, OlUserPropertyType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public OlUserPropertyType Type { get; private set; }
        public object Value { get; set; }
    }
}
