// Stand-in for the Telerik WinForms control library (not available): thin subclasses of Windows
// Forms controls with only the members this project calls (namespace Telerik.WinControls.UI:
// form, buttons, text box, labels, menu, status strip, list box, drop-down button).
// Keyboard chords of a RadMenu's CommandBindings are handled by the hosting RadForm.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Keyboard;

namespace Telerik.WinControls.UI
{
    /// <summary>A Form; its RadMenus' CommandBindings (e.g. Alt+C) click their items.</summary>
    public class RadForm : Form, ISupportInitialize
    {
        public RadForm() { RootElement = new RootRadElement(this); }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public bool AllowShowFocusCues { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (RadMenu menu in FindMenus(this))
            {
                foreach (InputBinding binding in menu.CommandBindings)
                {
                    if (binding.Chord != null && binding.Chord.KeyData == keyData && binding.Execute())
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private static IEnumerable<RadMenu> FindMenus(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is RadMenu menu) yield return menu;
                foreach (RadMenu inner in FindMenus(child)) yield return inner;
            }
        }
    }

    public class RadButton : Button, ISupportInitialize
    {
        public RadButton() { RootElement = new RootRadElement(this); }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public bool AllowShowFocusCues { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        public RadTextBox()
        {
            RootElement = new RootRadElement(this);
            // The original accepts a transparent background (the parent shows through).
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A Label that sizes itself to its text by default, as the original does.</summary>
    public class RadLabel : Label, ISupportInitialize
    {
        public RadLabel() { RootElement = new RootRadElement(this); AutoSize = true; }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        public RadCheckBox() { RootElement = new RootRadElement(this); }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return CheckState == CheckState.Checked ? ToggleState.On : CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off; }
            set { CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A MenuStrip. Items.AddRange takes RadItems; CommandBindings are run by the RadForm.</summary>
    public class RadMenu : MenuStrip, ISupportInitialize
    {
        public RadMenu() { RootElement = new RootRadElement(this); }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public InputBindingsCollection CommandBindings { get; } = new InputBindingsCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A menu item; Items are its drop-down items, IsChecked/ToggleState its check mark.</summary>
    public class RadMenuItem : RadItem
    {
        public RadMenuItem() { Items = new RadItemCollection(); Items.Changed += (s, e) => Items.CopyTo(DropDownItems); }
        public RadMenuItem(string text) : this() { Text = text; }

        public RadItemCollection Items { get; }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return CheckState == CheckState.Checked ? ToggleState.On : CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off; }
            set { CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
        }
    }

    /// <summary>A horizontal line between menu items (not selectable).</summary>
    public class RadMenuSeparatorItem : RadItem
    {
        public override bool CanSelect { get { return false; } }

        public override Size GetPreferredSize(Size constrainingSize) { return new Size(40, 7); }

        protected override void OnPaint(PaintEventArgs e)
        {
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 26, y, Width - 2, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 26, y + 1, Width - 2, y + 1);
        }
    }

    public enum RadStatusBarLayoutStyle { Stack, Overflow }

    /// <summary>A StatusStrip holding RadLabelElements and RadToolStripSeparatorItems.</summary>
    public class RadStatusStrip : StatusStrip, ISupportInitialize
    {
        private readonly Dictionary<RadItem, bool> springs = new Dictionary<RadItem, bool>();

        public RadStatusStrip() { RootElement = new RootRadElement(this); }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public new RadStatusBarLayoutStyle LayoutStyle { get; set; }

        /// <summary>Layout hint kept for the item (every caller passes false).</summary>
        public void SetSpring(RadItem item, bool value) { springs[item] = value; }
        public bool GetSpring(RadItem item) { return springs.TryGetValue(item, out bool v) && v; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A text/image label in a status strip (not selectable).</summary>
    public class RadLabelElement : RadItem
    {
        public override bool CanSelect { get { return false; } }
    }

    /// <summary>A vertical separator line in a status strip.</summary>
    public class RadToolStripSeparatorItem : RadItem
    {
        public override bool CanSelect { get { return false; } }

        public override Size GetPreferredSize(Size constrainingSize) { return new Size(6, 20); }

        protected override void OnPaint(PaintEventArgs e)
        {
            int x = Width / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 3, x, Height - 3);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 3, x + 1, Height - 3);
        }
    }

    /// <summary>An entry of a RadListBox: Image, bold Text and DescriptionText below.</summary>
    public class RadListBoxItem : RadItem
    {
        public RadListBoxItem() { }
        public RadListBoxItem(string text) : base(text) { }

        public string DescriptionText { get; set; }
        public Font DescriptionFont { get; set; }
        public ElementVisibility TextSeparatorVisibility { get; set; }
    }

    /// <summary>
    /// A list of RadItems (usually RadListBoxItems) drawn as image + bold text + description in an
    /// owner-drawn ListBox. Changes of Items are shown at once; the selection is kept.
    /// </summary>
    public class RadListBox : Panel, ISupportInitialize
    {
        private readonly ListBox list;
        private Font boldFont;

        public RadListBox()
        {
            RootElement = new RootRadElement(this);
            Items = new RadItemCollection();
            Items.Changed += (s, e) => ShowItems();
            list = new ListBox
            {
                Dock = DockStyle.Fill,
                DrawMode = DrawMode.OwnerDrawFixed,
                IntegralHeight = false,
                BorderStyle = BorderStyle.None,
            };
            list.DrawItem += DrawListItem;
            list.DoubleClick += (s, e) => OnDoubleClick(e);
            list.Click += (s, e) => OnClick(e);
            list.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            list.MouseDown += (s, e) =>
            {
                // A right click selects the item under the mouse, so the context menu acts on it.
                if (e.Button != MouseButtons.Right) return;
                int index = list.IndexFromPoint(e.Location);
                if (index >= 0) list.SelectedIndex = index;
            };
            Controls.Add(list);
            UpdateItemHeight();
        }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public RadItemCollection Items { get; }

        public event EventHandler SelectedIndexChanged;

        public RadItem SelectedItem
        {
            get { return list.SelectedItem as RadItem; }
            set { list.SelectedItem = value; }
        }

        public int SelectedIndex
        {
            get { return list.SelectedIndex; }
            set { list.SelectedIndex = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        private void ShowItems()
        {
            object selected = list.SelectedItem;
            list.BeginUpdate();
            list.Items.Clear();
            list.Items.AddRange(Items.ToArray());
            if (selected != null && list.Items.Contains(selected)) list.SelectedItem = selected;
            list.EndUpdate();
            list.Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            list.Font = Font;
            boldFont = null;
            UpdateItemHeight();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (list != null) list.BackColor = BackColor == Color.Transparent ? SystemColors.Window : BackColor;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            list.ContextMenuStrip = ContextMenuStrip;
        }

        private void UpdateItemHeight()
        {
            list.ItemHeight = Math.Min(255, Math.Max(36, 2 * Font.Height + 8));
        }

        private void DrawListItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= list.Items.Count) return;
            RadItem item = list.Items[e.Index] as RadItem;
            if (item == null) return;

            Rectangle r = e.Bounds;
            int x = r.X + 3;
            if (item.Image != null)
            {
                int h = r.Height - 6;
                int w = item.Image.Height > 0 ? Math.Max(1, item.Image.Width * h / item.Image.Height) : h;
                if (w > h * 2) w = h * 2;
                e.Graphics.DrawImage(item.Image, new Rectangle(x, r.Y + 3, w, h));
                x += w + 5;
            }

            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color fore = selected ? SystemColors.HighlightText : (Enabled ? ForeColor : SystemColors.GrayText);
            Font textFont = item.Font != null && item.Font.Bold ? item.Font : (boldFont ?? (boldFont = new Font(Font, FontStyle.Bold)));
            RadListBoxItem listItem = item as RadListBoxItem;
            string description = listItem?.DescriptionText;
            Font descFont = listItem?.DescriptionFont ?? Font;

            using (var brush = new SolidBrush(fore))
            {
                float y = r.Y + 3;
                if (string.IsNullOrEmpty(description)) y = r.Y + (r.Height - textFont.Height) / 2f;
                e.Graphics.DrawString(item.Text ?? string.Empty, textFont, brush, x, y);
                if (!string.IsNullOrEmpty(description))
                    e.Graphics.DrawString(description, descFont, brush, x, y + textFont.Height + 1);
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A button that opens a drop-down of its Items (RadMenuItems / RadMenuSeparatorItems);
    /// clicking an entry raises that item's Click.
    /// </summary>
    public class RadDropDownButton : Button, ISupportInitialize
    {
        private readonly ContextMenuStrip dropDown = new ContextMenuStrip();

        public RadDropDownButton()
        {
            RootElement = new RootRadElement(this);
            Items = new RadItemCollection();
            Items.Changed += (s, e) => Items.CopyTo(dropDown.Items);
        }

        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; }
        public RadItemCollection Items { get; }
        public bool AllowShowFocusCues { get; set; }

        public void ShowDropDown() { if (Items.Count > 0) dropDown.Show(this, new Point(0, Height)); }
        public void HideDropDown() { dropDown.Close(); }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // A small arrow at the right edge shows that the button opens a list.
            int cx = Width - 10, cy = Height / 2;
            Point[] arrow = { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, arrow);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) dropDown.Dispose();
            base.Dispose(disposing);
        }
    }
}
