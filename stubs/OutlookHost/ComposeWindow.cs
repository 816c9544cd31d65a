// Stand-in for Outlook's compose window (a mail Inspector): To, Subject, Body, Send and the add-in's compose ribbon.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace OutlookStub
{
    public class ComposeWindow : Form
    {
        /// <param name="composeUI">The compose ribbon type; null or empty gives no ribbon.</param>
        public ComposeWindow(MailItem mailItem, CustomUI composeUI)
        {
            MailItem = mailItem;
            Inspector = new Inspector(mailItem);
            Name = "ComposeWindow";
            Text = "New mail - Outlook stand-in";
            ClientSize = new Size(700, 480);

            TableLayoutPanel table = new TableLayoutPanel { Name = "ComposeFields", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            ToBox = new TextBox { Name = "ToBox", Dock = DockStyle.Fill };
            SubjectBox = new TextBox { Name = "SubjectBox", Dock = DockStyle.Fill };
            BodyBox = new TextBox { Name = "BodyBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            SendButton = new Button { Name = "SendButton", Text = "Send", AutoSize = true };
            SendButton.Click += (s, e) =>
            {
                try { SendMail(); }
                catch (System.Exception ex) { HostErrors.Report("The mail could not be sent.", ex); }
            };

            table.Controls.Add(FieldLabel("To:"), 0, 0);
            table.Controls.Add(ToBox, 1, 0);
            table.Controls.Add(FieldLabel("Subject:"), 0, 1);
            table.Controls.Add(SubjectBox, 1, 1);
            table.Controls.Add(BodyBox, 0, 2);
            table.SetColumnSpan(BodyBox, 2);
            table.Controls.Add(SendButton, 0, 3);
            Controls.Add(table);

            if (composeUI != null)
            {
                Ribbon = composeUI.CreatePanel(Inspector);
                if (Ribbon != null)
                {
                    Ribbon.Name = "ComposeRibbon";
                    Ribbon.BeforeCallback += (s, e) => SyncToMailItem();
                    Ribbon.AfterAction += (s, e) => AfterRibbonAction();
                    Controls.Add(Ribbon);
                    table.BringToFront();
                }
            }
            FormClosed += (s, e) => { if (Ribbon != null) Ribbon.Dispose(); };
        }

        public MailItem MailItem { get; private set; }

        /// <summary>The Context of this window's ribbon controls; its CurrentItem is MailItem.</summary>
        public Inspector Inspector { get; private set; }

        /// <summary>The compose ribbon ("ComposeRibbon"), or null when the add-in gave none.</summary>
        public RibbonPanel Ribbon { get; private set; }

        /// <summary>Recipients separated by ';'.</summary>
        public TextBox ToBox { get; private set; }
        public TextBox SubjectBox { get; private set; }
        public TextBox BodyBox { get; private set; }
        public Button SendButton { get; private set; }

        /// <summary>
        /// Copies the boxes into the MailItem: Subject, Body, and Recipients (adds the names typed
        /// that are not there yet, removes those no longer typed, keeps the other Recipient objects).
        /// </summary>
        public void SyncToMailItem()
        {
            MailItem.Subject = SubjectBox.Text;
            MailItem.Body = BodyBox.Text;

            List<string> typed = ToBox.Text.Split(';').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            List<int> gone = new List<int>();
            for (int i = 1; i <= MailItem.Recipients.Count; i++)
            {
                string name = MailItem.Recipients[i].Name;
                if (!typed.Remove(name))
                    gone.Add(i);
            }
            for (int k = gone.Count - 1; k >= 0; k--)
                MailItem.Recipients.Remove(gone[k]);
            foreach (string name in typed)
                MailItem.Recipients.Add(name);
        }

        /// <summary>What the Send button does: sync, MailItem.Send(), close the window.</summary>
        public void SendMail()
        {
            SyncToMailItem();
            MailItem.Send();
            Close();
        }

        // After a ribbon action: an item the add-in sent closes the window; otherwise the boxes show
        // the item as the add-in left it.
        private void AfterRibbonAction()
        {
            if (IsDisposed)
                return;
            if (MailItem.Sent)
            {
                Close();
                return;
            }
            SubjectBox.Text = MailItem.Subject ?? "";
            BodyBox.Text = MailItem.Body ?? "";
            string typed = string.Join("; ", ToBox.Text.Split(';').Select(t => t.Trim()).Where(t => t.Length > 0));
            string names = string.Join("; ", MailItem.Recipients.Cast<Recipient>().Select(r => r.Name));
            if (typed != names)
                ToBox.Text = names;
        }

        private static Label FieldLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
        }
    }
}
