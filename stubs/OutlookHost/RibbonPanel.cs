// Stand-in for Office's ribbon display: shows one window's ribbon (tabs, groups, buttons, edit boxes, drop-downs) as plain WinForms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace OutlookStub
{
    /// <summary>
    /// The ribbon of one window, built from a CustomUI. A FlowLayoutPanel per tab (with a Label
    /// for the tab's label above it), a GroupBox per group, a Button per button, a Label and
    /// TextBox per editBox, a Label and ComboBox per dropDown. Each WinForms control is named by
    /// its ribbon id. Labels, images and visibility come from the XML or its get* callbacks and are
    /// re-read on RefreshControls / RefreshControl (what IRibbonUI.Invalidate triggers).
    /// The ClickButton/ChangeText/SelectItem methods do what the user's actions do and let the callback's
    /// exception through; the user's own actions report it in a message box instead.
    /// </summary>
    public class RibbonPanel : FlowLayoutPanel
    {
        private readonly List<Entry> entries = new List<Entry>();

        internal RibbonPanel(CustomUI customUI, object context)
        {
            CustomUI = customUI;
            Context = context;
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Dock = DockStyle.Top;
            Padding = new Padding(4);
            BackColor = SystemColors.ControlLight;

            foreach (XElement tab in Children(customUI.Root, "ribbon").SelectMany(r => Children(r, "tabs")).SelectMany(t => Children(t, "tab")))
                AddTab(tab);
            RefreshControls();
        }

        public CustomUI CustomUI { get; private set; }

        /// <summary>The Context of every control's IRibbonControl: the Explorer or Inspector of the window.</summary>
        public object Context { get; private set; }

        /// <summary>Raised before every callback into the ribbon object (the compose window syncs its item here).</summary>
        public event EventHandler BeforeCallback;

        /// <summary>Raised after an onAction / onChange callback has returned normally.</summary>
        public event EventHandler AfterAction;

        /// <summary>The ids of the tabs, groups and controls shown, in XML order.</summary>
        public IEnumerable<string> ControlIds { get { return entries.Select(e => e.Id).ToArray(); } }

        /// <summary>
        /// The WinForms control for a ribbon id: a Label for a tab, a GroupBox for a group, a Button,
        /// the TextBox of an editBox, the ComboBox of a dropDown; null when there is none.
        /// </summary>
        public Control GetControl(string id)
        {
            Entry e = Find(id);
            return e == null ? null : e.Main;
        }

        /// <summary>The label shown for the id (as last read).</summary>
        public string GetLabel(string id)
        {
            return Require(id).LabelText;
        }

        /// <summary>The image shown on a button (as last read), or null.</summary>
        public Image GetImage(string id)
        {
            Entry e = Require(id);
            Button b = e.Main as Button;
            return b == null ? null : b.Image;
        }

        /// <summary>Whether the ribbon says the id is visible (as last read), whatever the window's own state.</summary>
        public bool IsShown(string id)
        {
            return Require(id).Shown;
        }

        /// <summary>A click on a button: calls its onAction(control).</summary>
        public void ClickButton(string id)
        {
            Entry e = Require(id, "button");
            string onAction = CustomUI.Attr(e.Element, "onAction");
            if (onAction != null)
                CallAction(onAction, e.Control);
        }

        /// <summary>Typing text into an edit box and leaving it: sets the text and calls onChange(control, text).</summary>
        public void ChangeText(string id, string text)
        {
            Entry e = Require(id, "editBox");
            ((TextBox)e.Main).Text = text;
            CommitEditBox(e);
        }

        /// <summary>Picking an item of a drop-down: calls onAction(control, itemId, itemIndex).</summary>
        public void SelectItem(string id, string itemId)
        {
            Entry e = Require(id, "dropDown");
            ComboBox box = (ComboBox)e.Main;
            int index = box.Items.Cast<DropDownItem>().ToList().FindIndex(i => i.Id == itemId);
            if (index < 0)
                throw new ArgumentException("The drop-down " + id + " has no item " + itemId + ".", "itemId");
            box.SelectedIndex = index;
            CallSelected(e);
        }

        /// <summary>Re-reads every label, image and visibility (IRibbonUI.Invalidate).</summary>
        public void RefreshControls()
        {
            ReadValues(entries);
        }

        /// <summary>Re-reads one control's label, image and visibility (IRibbonUI.InvalidateControl).</summary>
        public void RefreshControl(string id)
        {
            ReadValues(entries.Where(e => e.Id == id).ToList());
        }

        internal void RunOnUiThread(System.Action action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        // ---- building ----

        private void AddTab(XElement tab)
        {
            Label caption = new Label { AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 3, 3, 0) };
            FlowLayoutPanel groups = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
            Entry tabEntry = NewEntry(tab, caption, caption);
            tabEntry.Extra = groups;
            caption.Name = tabEntry.Id;
            Controls.Add(caption);
            Controls.Add(groups);

            foreach (XElement group in Children(tab, "group"))
            {
                GroupBox box = new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(6, 3, 6, 3) };
                FlowLayoutPanel inside = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Location = new Point(6, 18) };
                box.Controls.Add(inside);
                Entry groupEntry = NewEntry(group, box, box);
                box.Name = groupEntry.Id;
                groups.Controls.Add(box);

                foreach (XElement item in group.Elements())
                {
                    Control outer = AddControl(item);
                    if (outer != null)
                        inside.Controls.Add(outer);
                }
            }
        }

        private Control AddControl(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "button":
                    {
                        Button button = new Button
                        {
                            AutoSize = true,
                            AutoSizeMode = AutoSizeMode.GrowAndShrink,
                            TextImageRelation = TextImageRelation.ImageAboveText,
                            MinimumSize = new Size(60, 0),
                        };
                        Entry e = NewEntry(element, button, button);
                        button.Name = e.Id;
                        button.Click += (s, a) => UserAction(e, () => ClickButton(e.Id));
                        return button;
                    }
                case "editBox":
                    {
                        TextBox text = new TextBox { Width = 180 };
                        Entry e = NewLabelled(element, text);
                        text.Leave += (s, a) => UserAction(e, () => CommitEditBox(e));
                        text.KeyDown += (s, a) =>
                        {
                            if (a.KeyCode == Keys.Enter)
                                UserAction(e, () => CommitEditBox(e));
                        };
                        return e.Outer;
                    }
                case "dropDown":
                    {
                        ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
                        foreach (XElement item in Children(element, "item"))
                            combo.Items.Add(new DropDownItem(CustomUI.Attr(item, "id"), CustomUI.Attr(item, "label") ?? CustomUI.Attr(item, "id")));
                        Entry e = NewLabelled(element, combo);
                        combo.SelectionChangeCommitted += (s, a) => UserAction(e, () => CallSelected(e));
                        return e.Outer;
                    }
                default:
                    Console.Error.WriteLine("Ribbon: <" + element.Name.LocalName + "> is not shown by the Outlook stand-in.");
                    return null;
            }
        }

        // A Label and the control side by side; the pair is shown or hidden together.
        private Entry NewLabelled(XElement element, Control main)
        {
            FlowLayoutPanel outer = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(0) };
            Label caption = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
            outer.Controls.Add(caption);
            outer.Controls.Add(main);
            Entry e = NewEntry(element, outer, main);
            e.Caption = caption;
            main.Name = e.Id;
            return e;
        }

        private Entry NewEntry(XElement element, Control outer, Control main)
        {
            string id = CustomUI.Attr(element, "id") ?? CustomUI.Attr(element, "idMso") ?? CustomUI.Attr(element, "idQ") ?? "";
            RibbonControl control = new RibbonControl(id, Context) { Tag = CustomUI.Attr(element, "tag") };
            Entry e = new Entry { Element = element, Id = id, Kind = element.Name.LocalName, Outer = outer, Main = main, Control = control, Shown = true };
            entries.Add(e);
            return e;
        }

        // ---- callbacks ----

        private object Call(string name, params object[] args)
        {
            EventHandler before = BeforeCallback;
            if (before != null)
                before(this, EventArgs.Empty);
            return CustomUI.Call(name, args);
        }

        private void CallAction(string name, params object[] args)
        {
            Call(name, args);
            EventHandler after = AfterAction;
            if (after != null && !IsDisposed)
                after(this, EventArgs.Empty);
        }

        private void CommitEditBox(Entry e)
        {
            string text = ((TextBox)e.Main).Text;
            if (text == e.CommittedText)
                return;
            e.CommittedText = text;
            string onChange = CustomUI.Attr(e.Element, "onChange");
            if (onChange != null)
                CallAction(onChange, e.Control, text);
        }

        private void CallSelected(Entry e)
        {
            ComboBox box = (ComboBox)e.Main;
            DropDownItem item = box.SelectedItem as DropDownItem;
            string onAction = CustomUI.Attr(e.Element, "onAction");
            if (item != null && onAction != null)
                CallAction(onAction, e.Control, item.Id, box.SelectedIndex);
        }

        // What the user's own clicks and typing run: a failing callback is reported, not thrown.
        private static void UserAction(Entry e, System.Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                HostErrors.Report("The ribbon callback of " + e.Id + " failed.", ex);
            }
        }

        // Reads label, image and visibility for the entries; a failing callback leaves that value as it was.
        private void ReadValues(IList<Entry> which)
        {
            List<string> failures = new List<string>();
            Exception first = null;
            SuspendLayout();
            foreach (Entry e in which)
            {
                object value;
                if (CustomUI.Attr(e.Element, "getLabel") == null)
                    SetLabel(e, CustomUI.Attr(e.Element, "label") ?? BuiltInTabLabel(e) ?? "");
                else if (Read(e, "getLabel", out value, failures, ref first))
                    SetLabel(e, value as string ?? "");
                else if (e.LabelText == null)
                    SetLabel(e, "");

                if (e.Kind == "button" && Read(e, "getImage", out value, failures, ref first))
                    ((Button)e.Main).Image = value as Image;

                if (CustomUI.Attr(e.Element, "getVisible") == null)
                    e.Shown = ParseBool(CustomUI.Attr(e.Element, "visible"), true);
                else if (Read(e, "getVisible", out value, failures, ref first))
                    e.Shown = !(value is bool) || (bool)value;
                e.Outer.Visible = e.Shown;
                if (e.Extra != null)
                    e.Extra.Visible = e.Shown;
            }
            ResumeLayout(true);
            if (first != null)
                HostErrors.Report("Ribbon callback(s) failed: " + string.Join(", ", failures.Distinct()) + ".", first);
        }

        // Calls the entry's get* callback named by the attribute; false when there is none or it failed.
        private bool Read(Entry e, string attribute, out object value, List<string> failures, ref Exception first)
        {
            value = null;
            string name = CustomUI.Attr(e.Element, attribute);
            if (name == null)
                return false;
            try
            {
                value = Call(name, e.Control);
                return true;
            }
            catch (Exception ex)
            {
                failures.Add(name);
                if (first == null)
                    first = ex;
                return false;
            }
        }

        private static void SetLabel(Entry e, string label)
        {
            e.LabelText = label;
            if (e.Caption != null)
                e.Caption.Text = label;
            else
                e.Main.Text = label;
        }

        // A built-in tab (idMso) that the XML adds groups to is shown under Outlook's name for it.
        private static string BuiltInTabLabel(Entry e)
        {
            if (e.Kind != "tab")
                return null;
            string idMso = CustomUI.Attr(e.Element, "idMso");
            if (idMso == "TabNewMailMessage")
                return "Message";
            if (idMso == "TabMail")
                return "Home";
            return idMso;
        }

        private static bool ParseBool(string value, bool otherwise)
        {
            if (value == null)
                return otherwise;
            return value == "true" || value == "1";
        }

        private Entry Find(string id)
        {
            return entries.FirstOrDefault(x => x.Id == id);
        }

        private Entry Require(string id, string kind = null)
        {
            Entry e = Find(id);
            if (e == null || (kind != null && e.Kind != kind))
                throw new ArgumentException("The ribbon has no " + (kind ?? "control") + " with id " + id + ".", "id");
            return e;
        }

        private static IEnumerable<XElement> Children(XElement parent, string localName)
        {
            return parent.Elements().Where(x => x.Name.LocalName == localName);
        }

        private sealed class Entry
        {
            public XElement Element;
            public string Id;
            public string Kind;
            public Control Outer;   // what is shown or hidden
            public Control Main;    // what GetControl returns
            public Control Extra;   // a tab's group panel
            public Label Caption;   // an editBox's or dropDown's label
            public RibbonControl Control;
            public string LabelText;
            public bool Shown;
            public string CommittedText = "";
        }

        /// <summary>An item of a drop-down, shown by its label.</summary>
        public sealed class DropDownItem
        {
            public DropDownItem(string id, string label)
            {
                Id = id;
                Label = label;
            }

            public string Id { get; private set; }
            public string Label { get; private set; }

            public override string ToString()
            {
                return Label;
            }
        }
    }
}
