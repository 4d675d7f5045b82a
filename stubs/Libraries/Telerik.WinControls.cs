// Stand-in for the Telerik WinForms control library (not available): the base items, enums,
// themes, keyboard bindings and commands (namespaces Telerik.WinControls, .Enumerations, .Themes,
// .Keyboard, .Elements) and RadItemCollection (in Telerik.WinControls.UI, where its callers look
// for it), with only the members this project calls. RadItem is a tool-strip menu item; pure
// styling properties are plain auto-properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum RadAutoSizeMode { Auto, WrapAroundChildren, FitToAvailableSize }

    public enum ClickMode { Release, Press, Hover }

    /// <summary>Application-wide theme name (styling only).</summary>
    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }
    }

    /// <summary>
    /// The "root element" of a Rad control: styling properties are plain; ForeColor and MinSize
    /// are passed on to the owning control (ForeColor, MinimumSize).
    /// </summary>
    public class RootRadElement
    {
        private readonly Control owner;
        private Size minSize;

        public RootRadElement(Control owner) { this.owner = owner; }

        public string ToolTipText { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public bool StretchVertically { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool ApplyShapeToControl { get; set; }

        public Color ForeColor
        {
            get { return owner.ForeColor; }
            set { owner.ForeColor = value; }
        }

        public Size MinSize
        {
            get { return minSize; }
            set { minSize = value; owner.MinimumSize = value; }
        }
    }

    /// <summary>
    /// Base of every Rad item: a tool-strip menu item (Click, Text, Image, Enabled, ToolTipText,
    /// TextImageRelation, Font, AutoSize come from it). Visibility Hidden/Collapsed hides it.
    /// </summary>
    public class RadItem : ToolStripMenuItem
    {
        private ElementVisibility visibility = ElementVisibility.Visible;

        public RadItem() { }
        public RadItem(string text) : base(text) { }

        public ElementVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Available = value == ElementVisibility.Visible; }
        }

        /// <summary>Layout hint of the original library; plain property here.</summary>
        public new Rectangle Bounds { get; set; }
        public string Class { get; set; }
        public SizeF PositionOffset { get; set; }
        public ClickMode ClickMode { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Ordered list of RadItems. Hosts (menus, list boxes, drop-down buttons) listen to Changed
    /// and show the new contents.
    /// </summary>
    public class RadItemCollection : Collection<RadItem>
    {
        private int updating;

        public RadItemCollection() { }

        public RadItemCollection(RadItemCollection items)
        {
            foreach (RadItem item in items) Items.Add(item);
        }

        /// <summary>Raised after every change (once per AddRange / Sort).</summary>
        public event EventHandler Changed;

        public void AddRange(params RadItem[] items)
        {
            if (items == null) return;
            updating++;
            try { foreach (RadItem item in items) Add(item); }
            finally { updating--; }
            OnChanged();
        }

        public void AddRange(RadItemCollection items)
        {
            if (items != null) AddRange(items.ToArray());
        }

        /// <summary>Sorts the items in place with a non-generic comparer.</summary>
        public void Sort(IComparer comparer)
        {
            ((List<RadItem>)Items).Sort((a, b) => comparer.Compare(a, b));
            OnChanged();
        }

        public RadItem[] ToArray() { return Items.ToArray(); }

        protected override void InsertItem(int index, RadItem item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, RadItem item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged()
        {
            if (updating == 0) Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Makes a tool-strip item collection show exactly these items.</summary>
        internal void CopyTo(ToolStripItemCollection target)
        {
            target.Clear();
            target.AddRange(ToArray());
        }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>Theme component (styling only).</summary>
    public class Office2007SilverTheme : Component
    {
        public string ThemeName { get { return "Office2007Silver"; } }
    }
}

namespace Telerik.WinControls.Elements
{
    /// <summary>Command that raises the Click event of the RadItem given as context.</summary>
    public class ClickCommand
    {
        public Type ContextType { get; set; }
        public ImageList ImageList { get; set; }
        public string Name { get; set; }
        public Type OwnerType { get; set; }
        public string Text { get; set; }
        public string Type { get; set; }

        /// <summary>Clicks the item; false when the context is not an enabled, visible RadItem.</summary>
        public bool Execute(object context)
        {
            RadItem item = context as RadItem;
            if (item == null || !item.Enabled || !item.Available) return false;
            item.PerformClick();
            return true;
        }
    }
}

namespace Telerik.WinControls.Keyboard
{
    using Telerik.WinControls.Elements;

    public class ChordModifier
    {
        public bool AltModifier { get; set; }
        public bool ControlModifier { get; set; }
        public bool ShiftModifier { get; set; }
    }

    /// <summary>A key combination written as text, e.g. "Alt+C" or "Ctrl+Shift+F1".</summary>
    public class Chord
    {
        public string Keys { get; set; }
        public ChordModifier ChordModifier { get; set; }

        /// <summary>The chord as Windows Forms key data (key code plus modifiers).</summary>
        public System.Windows.Forms.Keys KeyData
        {
            get
            {
                var result = System.Windows.Forms.Keys.None;
                foreach (string raw in (Keys ?? string.Empty).Split('+'))
                {
                    string token = raw.Trim();
                    if (token.Length == 0) continue;
                    switch (token.ToLowerInvariant())
                    {
                        case "alt": result |= System.Windows.Forms.Keys.Alt; break;
                        case "ctrl":
                        case "control": result |= System.Windows.Forms.Keys.Control; break;
                        case "shift": result |= System.Windows.Forms.Keys.Shift; break;
                        default:
                            if (token.Length == 1 && char.IsDigit(token[0])) token = "D" + token;
                            System.Windows.Forms.Keys key;
                            if (Enum.TryParse(token, true, out key)) result |= key;
                            break;
                    }
                }
                if (ChordModifier != null)
                {
                    if (ChordModifier.AltModifier) result |= System.Windows.Forms.Keys.Alt;
                    if (ChordModifier.ControlModifier) result |= System.Windows.Forms.Keys.Control;
                    if (ChordModifier.ShiftModifier) result |= System.Windows.Forms.Keys.Shift;
                }
                return result;
            }
        }
    }

    /// <summary>Binds a chord to a command run on a context (the RadItem to click).</summary>
    public class InputBinding
    {
        public Chord Chord { get; set; }
        public ClickCommand Command { get; set; }
        public object CommandContext { get; set; }

        /// <summary>Runs the command on the context; true when something was done.</summary>
        public bool Execute()
        {
            return (Command ?? new ClickCommand()).Execute(CommandContext);
        }
    }

    public class InputBindingsCollection : List<InputBinding>
    {
    }
}
