using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MeldaNo.Properties;
using Microsoft.Office.Interop.Outlook;
using OutlookStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldaNo.Tests
{
    /// <summary>
    /// The add-in, started once per process the way the Outlook stand-in starts it, against the
    /// gateway stand-in that the test command runs.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// The environment variables let the test command point at another gateway or data folder;
        /// otherwise these defaults apply.
        /// </summary>
        public static readonly string Gateway = Environment.GetEnvironmentVariable("MELDANO_GATEWAY") ?? "localhost:8443";
        public static readonly string GatewayData = Environment.GetEnvironmentVariable("MELDANO_GATEWAY_DATA")
            ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Gateway/data"));
        /// <summary>
        /// A new folder name per process, so sent mail from earlier runs is never seen.
        /// </summary>
        public static readonly string Outbox = Path.Combine(Path.GetTempPath(), "meldano-outbox-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Null until the first read of AddIn; then holds the message box texts shown while the
        /// add-in loaded.
        /// </summary>
        public static List<string> StartupMessages;
        private static LoadedAddIn loaded;

        public static LoadedAddIn AddIn
        {
            get
            {
                // loaded is assigned inside the job, so if Load throws, it stays null and the next
                // read tries again.
                if (loaded == null)
                {
                    // Written before Load so that the add-in reads these values while it starts.
                    Settings.Default.SecAtGWAddress = Gateway;
                    Settings.Default.OrgSettingsDone = "False";
                    var app = new Microsoft.Office.Interop.Outlook.Application(new[] { new Account("Alice", "alice@example.test"), new Account("Bob & Co", "bob@other.test") }, Outbox);
                    StartupMessages = Dialogs.Run(() => loaded = AddInLoader.Load(app, typeof(ThisAddIn).Assembly.Location));
                }
                return loaded;
            }
        }

        public static Ribbon Ribbon { get { return (Ribbon)AddIn.Ribbon; } }

        public static ThisAddIn ThisAddIn { get { return (ThisAddIn)AddIn.AddIn; } }

        public static Localization Text { get { return ThisAddIn.getLocalization(); } }

        /// <summary>Points the add-in at the gateway again and reloads the organization settings.</summary>
        public static void Reload(string gateway)
        {
            Settings.Default.SecAtGWAddress = gateway;
            // Message boxes opened while reloading are closed, but their texts are dropped here.
            Dialogs.Run(() => ThisAddIn.OverrideConfig().LoadOverrideConfig());
        }

        public static MailItem NewMail(params string[] recipients)
        {
            // The mail is created without a compose window or ribbon; each recipient is added as
            // one string.
            MailItem mail = AddIn.Application.CreateItem(OlItemType.olMailItem);
            foreach (string r in recipients)
                mail.Recipients.Add(r);
            return mail;
        }

        public static string[] Requests()
        {
            string file = Path.Combine(GatewayData, "requests.txt");
            // Gives an empty array until the gateway has written the file.
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }
    }

    /// <summary>
    /// Runs a job on this thread and answers the modal windows it opens: message boxes are
    /// recorded and closed, any other form is handed to the answer.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Run(System.Action act, Action<Form> answer = null)
        {
            var messages = new List<string>();
            Exception failure = null;
            var handled = new HashSet<Form>();
            // A WinForms timer ticks on this thread's message loop, so it only fires while act
            // pumps messages, as inside a modal dialog's loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // handled keeps a form from being answered twice, since the close queued by
                    // BeginInvoke runs only after this tick.
                    if (!form.Visible || !form.Modal || handled.Contains(form))
                        continue;
                    handled.Add(form);
                    // A message box is told apart by a non-public field named msgbox_text; a form
                    // without it counts as any other form.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.BeginInvoke((System.Action)form.Close);
                    }
                    else if (answer != null)
                        form.BeginInvoke((System.Action)(() =>
                        {
                            try
                            {
                                answer(form);
                            }
                            catch (Exception error)
                            {
                                // Only the first failing answer is kept, and the form is closed so
                                // that its modal call returns and act can go on.
                                failure = failure ?? error;
                                form.Close();
                            }
                        }));
                    else
                        form.BeginInvoke((System.Action)form.Close);
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // The timer stops even when act throws; act's exception then propagates, and any
                // answer failure is dropped.
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("The answer to a dialog failed", failure);
            return messages;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. Single throws when no control or several controls have
            // that name, and the cast throws on a wrong type.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
