// Stand-in for Outlook's main window (the Explorer): the add-in's explorer ribbon and a "New mail" button.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStub
{
    public class MainWindow : Form
    {
        /// <summary>
        /// Only these two ribbon types are ever asked for. Outlook also asks for others, such as
        /// Microsoft.Outlook.Mail.Read for windows that read mail.
        /// </summary>
        public const string ExplorerRibbonId = "Microsoft.Outlook.Explorer";
        public const string ComposeRibbonId = "Microsoft.Outlook.Mail.Compose";

        private CustomUI composeUI;
        private bool composeUILoaded;

        public MainWindow(LoadedAddIn addIn)
        {
            AddIn = addIn;
            Text = "Outlook stand-in";
            Name = "MainWindow";
            ClientSize = new Size(1000, 420);

            FlowLayoutPanel body = new FlowLayoutPanel
            {
                Name = "MainBody",
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                Padding = new Padding(8),
            };
            NewMailButton = new Button { Name = "NewMailButton", Text = "New mail", AutoSize = true };
            NewMailButton.Click += (s, e) =>
            {
                try { NewMail().Show(this); }
                catch (System.Exception ex) { HostErrors.Report("Could not open a new mail.", ex); }
            };
            InfoLabel = new Label
            {
                Name = "InfoLabel",
                AutoSize = true,
                Text = "Accounts: " + string.Join("; ", addIn.Application.Session.Accounts.Cast<Account>().Select(a => a.ToString()))
                    + Environment.NewLine + "Outbox: " + addIn.Application.OutboxFolder,
            };
            body.Controls.Add(NewMailButton);
            body.Controls.Add(InfoLabel);
            Controls.Add(body);

            CustomUI explorerUI = LoadCustomUI(ExplorerRibbonId);
            if (explorerUI != null)
            {
                Ribbon = explorerUI.CreatePanel(addIn.Application.ActiveExplorer());
                if (Ribbon != null)
                {
                    Ribbon.Name = "ExplorerRibbon";
                    Controls.Add(Ribbon);
                    body.BringToFront();
                }
            }
        }

        public LoadedAddIn AddIn { get; private set; }

        /// <summary>The explorer ribbon ("ExplorerRibbon"), or null when the add-in gave none.</summary>
        public RibbonPanel Ribbon { get; private set; }

        public Button NewMailButton { get; private set; }

        /// <summary>Lists the accounts and the outbox folder.</summary>
        public Label InfoLabel { get; private set; }

        /// <summary>The compose ribbon type, loaded when the first compose window opens; null when the add-in gives none.</summary>
        public CustomUI ComposeUI
        {
            get
            {
                if (!composeUILoaded)
                {
                    composeUILoaded = true;
                    composeUI = LoadCustomUI(ComposeRibbonId);
                }
                return composeUI;
            }
        }

        /// <summary>What "New mail" does: a new MailItem in a new compose window (not yet shown).</summary>
        public ComposeWindow NewMail()
        {
            Outlook.MailItem item = AddIn.Application.CreateItem(OlItemType.olMailItem);
            return new ComposeWindow(item, ComposeUI);
        }

        private CustomUI LoadCustomUI(string ribbonId)
        {
            if (AddIn.Ribbon == null)
                return null;
            try
            {
                return new CustomUI(AddIn.Ribbon, ribbonId);
            }
            catch (System.Exception ex)
            {
                HostErrors.Report("The add-in's ribbon for " + ribbonId + " could not be loaded.", ex);
                return null;
            }
        }
    }
}
