using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using Exception = System.Exception;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeldaNo
{
    /// <summary>
    /// The send-for-signing dialog (WPF, built in code): lists the gateway's report templates
    /// (DSign_ServerConfig.Get(): property name = template id, value = name shown) and lets the
    /// user pick one. OK (with a selection) gives DialogResult true, Cancel (or Esc) false.
    /// When there are no templates a message is shown and gonnaStart stays false; the caller
    /// then does not show the window.
    /// </summary>
    /// <remarks>
    /// WPF does not run under Mono; keep every reference to this type out of the other code paths.
    /// </remarks>
    public class DSign_Sender : Window
    {
        /// <summary>
        /// True when templates were loaded and the window is ready to be shown.
        /// </summary>
        public bool gonnaStart = false;

        /// <summary>
        /// The id (property name) of the accepted template; null until OK.
        /// </summary>
        public string SelectedTemplateId { get; private set; }

        private ListBox TemplateList;
        private Button OKButton;
        private Button CancelButton;

        public DSign_Sender(Outlook.MailItem email)
        {
            try
            {
                Localization localization = Globals.ThisAddIn.getLocalization();

                JObject templates = DSign_ServerConfig.Get();
                if (templates == null || !templates.Properties().Any())
                {
                    ThisAddIn.debugger.debug("No report templates");
                    System.Windows.Forms.MessageBox.Show(localization.GetString("DSignNoTemplates"));
                    return;
                }

                BuildContent(localization, templates);
                this.gonnaStart = true;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        private void BuildContent(Localization localization, JObject templates)
        {
            try
            {
                this.Title = localization.GetString("DSignTitle");
                this.SizeToContent = SizeToContent.WidthAndHeight;
                this.ResizeMode = ResizeMode.NoResize;
                this.ShowInTaskbar = false;
                this.MinWidth = 320;

                StackPanel root = new StackPanel { Margin = new Thickness(10) };

                root.Children.Add(new TextBlock
                {
                    Text = localization.GetString("DSignTemplateLabel"),
                    Margin = new Thickness(0, 0, 0, 6)
                });

                this.TemplateList = new ListBox { Height = 160, MinWidth = 300 };
                foreach (JProperty template in templates.Properties())
                {
                    string name = template.Value.Type == JTokenType.String ? (string)template.Value : template.Value.ToString();
                    this.TemplateList.Items.Add(new ListBoxItem { Content = name, Tag = template.Name });
                }
                this.TemplateList.SelectedIndex = 0;
                this.TemplateList.SelectionChanged += (sender, e) => this.OKButton.IsEnabled = this.TemplateList.SelectedItem != null;
                this.TemplateList.MouseDoubleClick += (sender, e) => Accept();
                root.Children.Add(this.TemplateList);

                StackPanel buttons = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                this.OKButton = new Button
                {
                    Content = localization.GetString("DSignOKButton"),
                    IsDefault = true,
                    MinWidth = 75,
                    Margin = new Thickness(0, 0, 6, 0)
                };
                this.OKButton.Click += (sender, e) => Accept();
                // IsCancel: a click (or Esc) closes the dialog with DialogResult false.
                this.CancelButton = new Button
                {
                    Content = localization.GetString("DSignCancelButton"),
                    IsCancel = true,
                    MinWidth = 75
                };
                buttons.Children.Add(this.OKButton);
                buttons.Children.Add(this.CancelButton);
                root.Children.Add(buttons);

                this.Content = root;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Closes with DialogResult true when a template is selected; without one nothing happens.
        /// </summary>
        private void Accept()
        {
            try
            {
                ListBoxItem item = this.TemplateList.SelectedItem as ListBoxItem;
                if (item == null)
                    return;
                this.SelectedTemplateId = (string)item.Tag;
                this.DialogResult = true;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
    }
}
