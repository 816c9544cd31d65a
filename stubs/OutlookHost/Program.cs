// Stand-in for Outlook's program: starts a session with the accounts given on the command line and loads the add-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStub
{
    public static class Program
    {
        public const string Usage =
            "usage: OutlookHost.exe [--outbox DIR] \"Display Name=address@domain\" ...\n" +
            "  each \"Display Name=address@domain\" is a mail account (at least one);\n" +
            "  --outbox DIR is where sent mail is written (default: ./outbox).";

        [STAThread]
        public static int Main(string[] args)
        {
            List<Outlook.Account> accounts;
            string outbox;
            string error = ParseArguments(args, out accounts, out outbox);
            if (error != null)
            {
                Console.Error.WriteLine(error);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.ThreadException += (s, e) => HostErrors.Report("Unhandled exception.", e.Exception);

            Outlook.Application application = new Outlook.Application(accounts, outbox);
            LoadedAddIn addIn;
            try
            {
                addIn = AddInLoader.Load(application, null);
            }
            catch (Exception ex)
            {
                HostErrors.Report("The add-in could not be loaded.", ex);
                return 1;
            }

            using (MainWindow window = new MainWindow(addIn))
                System.Windows.Forms.Application.Run(window);
            try
            {
                addIn.Shutdown();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("The add-in failed to shut down: " + ex);
            }
            return 0;
        }

        /// <summary>Reads "Name=address" accounts and "--outbox DIR"; returns an error message, or null.</summary>
        public static string ParseArguments(string[] args, out List<Outlook.Account> accounts, out string outbox)
        {
            accounts = new List<Outlook.Account>();
            outbox = Path.Combine(Directory.GetCurrentDirectory(), "outbox");
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg == "--outbox")
                {
                    if (i + 1 >= args.Length)
                        return "--outbox needs a folder.";
                    outbox = Path.GetFullPath(args[++i]);
                    continue;
                }
                int eq = arg.LastIndexOf('=');
                if (eq <= 0 || eq == arg.Length - 1)
                    return "Not an account (\"Display Name=address@domain\"): " + arg;
                accounts.Add(new Outlook.Account(arg.Substring(0, eq).Trim(), arg.Substring(eq + 1).Trim()));
            }
            if (accounts.Count == 0)
                return "At least one account is needed.";
            return null;
        }
    }

    /// <summary>How the host tells the user that add-in code failed: a message box (and the full text on stderr).</summary>
    public static class HostErrors
    {
        /// <summary>Replaceable, e.g. by tests that must not block on a message box.</summary>
        public static Action<string, Exception> Reporter = ShowMessageBox;

        public static void Report(string what, Exception ex)
        {
            Console.Error.WriteLine(what + Environment.NewLine + ex);
            Action<string, Exception> reporter = Reporter;
            if (reporter != null)
                reporter(what, ex);
        }

        private static void ShowMessageBox(string what, Exception ex)
        {
            MessageBox.Show(what + Environment.NewLine + Environment.NewLine + ex.GetType().Name + ": " + ex.Message,
                "Outlook stand-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
