// Stand-in for the Telerik WinForms docking library (not available), namespace
// Telerik.WinControls.UI.Docking: a RadDock panel that puts ToolWindows in tabbed zones at its
// left / right / top / bottom edges (with splitters) and DocumentWindows as tabs in the middle
// (the DocumentContainer). Each zone has a caption bar with a close button; a tab also closes by
// middle click or by its context menu "Close". Every close goes through RadDock.CloseWindow, which
// raises DockWindowClosing first (cancelable).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    public enum DockPosition { Left, Top, Right, Bottom, Fill }

    public enum DockWindowCloseAction { Close, CloseAndDispose, Hide }

    public enum DockWindowInsertOrder { Default, InFront, Last }

    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }

    public class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; }
        public Size AbsoluteSize { get; set; }
    }

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow dockWindow) { DockWindow = dockWindow; }
        public DockWindow DockWindow { get; }
    }

    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow dockWindow) { DockWindow = dockWindow; }
        public DockWindow DockWindow { get; }
    }

    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    /// <summary>The tab of a window; its tool tip shows on the tab.</summary>
    public class TabStripItem
    {
        private readonly DockWindow owner;
        private string toolTipText;

        internal TabStripItem(DockWindow owner) { this.owner = owner; }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; owner.UpdateHost(); }
        }
    }

    /// <summary>A dockable panel; Text is its caption / tab text.</summary>
    public class DockWindow : Panel
    {
        private Image image;

        public DockWindow()
        {
            Dock = DockStyle.Fill;
            TabStripItem = new TabStripItem(this);
        }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateHost(); }
        }

        public DockWindowCloseAction CloseAction { get; set; }
        public RadDock DockManager { get; internal set; }
        public TabStripItem TabStripItem { get; }

        /// <summary>Layout hint of the original; the window always fills its tab.</summary>
        public new bool AutoSize { get; set; }

        /// <summary>The tab page that shows this window (made on first docking).</summary>
        internal TabPage HostPage;
        /// <summary>The zone the window was last docked in (Show brings it back there).</summary>
        internal DockTabStrip HomeStrip;
        internal bool IsHidden;

        /// <summary>Shows the window again in its place (after a Hide or a hiding close).</summary>
        public new void Show()
        {
            if (DockManager != null) DockManager.ShowWindow(this);
            else base.Show();
        }

        public new void Hide()
        {
            if (DockManager != null) DockManager.HideWindow(this);
            else base.Hide();
        }

        /// <summary>Closes through the RadDock (DockWindowClosing is raised first).</summary>
        public void Close()
        {
            if (DockManager != null) DockManager.CloseWindow(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateHost();
        }

        internal void UpdateHost()
        {
            if (HostPage == null) return;
            HostPage.Text = Text;
            HostPage.ToolTipText = TabStripItem?.ToolTipText ?? string.Empty;
            (HostPage.Parent?.Parent as DockTabStrip)?.UpdatePage(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && DockManager != null) DockManager.Forget(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>A window docked at an edge; closing hides it by default, Show brings it back.</summary>
    public class ToolWindow : DockWindow
    {
        public ToolWindow() { CloseAction = DockWindowCloseAction.Hide; }
        public ToolWindow(string text) : this() { Text = text; }

        /// <summary>The window stays docked (no auto-hide strip in this stand-in).</summary>
        public void AutoHide() { }
    }

    /// <summary>A window shown as a tab in the document area; closing disposes it by default.</summary>
    public class DocumentWindow : DockWindow
    {
        public DocumentWindow() { CloseAction = DockWindowCloseAction.CloseAndDispose; }
        public DocumentWindow(string text) : this() { Text = text; }
    }

    /// <summary>The documents of a RadDock.</summary>
    public class DocumentManager
    {
        private readonly RadDock owner;

        internal DocumentManager(RadDock owner) { this.owner = owner; }

        public DockWindowInsertOrder DocumentInsertOrder { get; set; }

        /// <summary>A snapshot of the docked DocumentWindows.</summary>
        public DockWindow[] DocumentArray
        {
            get { return owner.DockWindows.Where(w => w is DocumentWindow).ToArray(); }
        }

        public DockWindow ActiveDocument
        {
            get { return owner.ActiveWindow as DocumentWindow; }
        }
    }

    /// <summary>A group of windows shown as tabs under a caption bar with a close button.</summary>
    internal class DockTabStrip : Panel
    {
        private readonly Label title;
        private readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
        private readonly ContextMenuStrip tabMenu = new ContextMenuStrip();
        private DockWindow menuWindow;

        internal DockTabStrip(Func<RadDock> owner, bool isDocumentStrip)
        {
            Owner = owner;
            IsDocumentStrip = isDocumentStrip;
            Tabs = new TabControl { Dock = DockStyle.Fill, ShowToolTips = true, ImageList = images };
            var caption = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
            title = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText, AutoEllipsis = true };
            var close = new Label
            {
                Dock = DockStyle.Right, Width = 20, Text = "X", TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(Control.DefaultFont, FontStyle.Bold), Cursor = Cursors.Hand,
                BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText,
            };
            close.Click += (s, e) => CloseWindow(Selected);
            caption.Controls.Add(title);
            caption.Controls.Add(close);
            Controls.Add(Tabs);
            Controls.Add(caption);

            tabMenu.Items.Add("Close", null, (s, e) => CloseWindow(menuWindow));
            Tabs.SelectedIndexChanged += (s, e) =>
            {
                UpdateCaption();
                if (Selected != null) Owner()?.OnWindowSelected(Selected);
            };
            Tabs.MouseUp += (s, e) =>
            {
                DockWindow window = WindowAt(e.Location);
                if (window == null) return;
                if (e.Button == MouseButtons.Middle) CloseWindow(window);
                else if (e.Button == MouseButtons.Right)
                {
                    menuWindow = window;
                    tabMenu.Show(Tabs, e.Location);
                }
            };
        }

        internal Func<RadDock> Owner { get; }
        internal bool IsDocumentStrip { get; }
        internal TabControl Tabs { get; }
        internal Splitter Splitter { get; set; }

        internal DockWindow Selected { get { return WindowOf(Tabs.SelectedTab); } }

        internal IEnumerable<DockWindow> Windows
        {
            get { return Tabs.TabPages.Cast<TabPage>().Select(WindowOf).Where(w => w != null); }
        }

        internal static DockWindow WindowOf(TabPage page)
        {
            return page?.Controls.OfType<DockWindow>().FirstOrDefault();
        }

        private DockWindow WindowAt(Point location)
        {
            for (int i = 0; i < Tabs.TabCount; i++)
                if (Tabs.GetTabRect(i).Contains(location)) return WindowOf(Tabs.TabPages[i]);
            return null;
        }

        private void CloseWindow(DockWindow window)
        {
            if (window != null) Owner()?.CloseWindow(window);
        }

        internal void AddPage(TabPage page, bool inFront)
        {
            if (inFront) Tabs.TabPages.Insert(0, page);
            else Tabs.TabPages.Add(page);
            UpdateVisibility();
        }

        internal void RemovePage(TabPage page)
        {
            // Another tab is selected first, as a click does, so the strip shows the window that
            // remains; Mono's TabControl also fails (GetTab out of range) when the page that holds a
            // window's active control is removed, so the tab row is made active first.
            if (Tabs.SelectedTab == page && Tabs.TabCount > 1) Tabs.SelectedIndex = Tabs.SelectedIndex == 0 ? 1 : Tabs.SelectedIndex - 1;
            for (Control c = Tabs.Parent; c != null; c = c.Parent)
            {
                var container = c as ContainerControl;
                if (container?.ActiveControl == null || !page.Contains(container.ActiveControl)) continue;
                container.ActiveControl = Tabs;
            }
            if (Tabs.TabPages.Contains(page)) Tabs.TabPages.Remove(page);
            UpdateVisibility();
            UpdateCaption();
        }

        /// <summary>An empty edge zone is hidden together with its splitter.</summary>
        internal void UpdateVisibility()
        {
            if (IsDocumentStrip) return;
            bool visible = Tabs.TabCount > 0;
            Visible = visible;
            if (Splitter != null) Splitter.Visible = visible;
        }

        internal void UpdatePage(DockWindow window)
        {
            TabPage page = window.HostPage;
            if (window.Image != null)
            {
                string key = "img" + window.Image.GetHashCode();
                if (!images.Images.ContainsKey(key)) images.Images.Add(key, window.Image);
                page.ImageKey = key;
            }
            UpdateCaption();
        }

        internal void UpdateCaption()
        {
            title.Text = Selected?.Text ?? string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { tabMenu.Dispose(); images.Dispose(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>The document area of a RadDock: DocumentWindows show here as tabs.</summary>
    public class DocumentContainer : Panel, ISupportInitialize
    {
        private RadDock dockManager;

        public DocumentContainer()
        {
            Dock = DockStyle.Fill;
            Strip = new DockTabStrip(() => DockManager, true) { Dock = DockStyle.Fill };
            Controls.Add(Strip);
        }

        internal DockTabStrip Strip { get; }

        public RadDock DockManager
        {
            get { return dockManager ?? Parent as RadDock; }
            internal set { dockManager = value; }
        }

        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
        public string ThemeName { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// The docking host: ToolWindows at its edges, DocumentWindows as tabs in the middle.
    /// </summary>
    public class RadDock : Panel, ISupportInitialize
    {
        private static readonly DockStyle[] EdgeOrder = { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom };
        private readonly List<DockWindow> windows = new List<DockWindow>();
        private readonly Dictionary<DockStyle, DockTabStrip> zones = new Dictionary<DockStyle, DockTabStrip>();
        private DocumentContainer mainDocumentContainer;
        private bool selecting;

        public RadDock()
        {
            DocumentManager = new DocumentManager(this);
        }

        public event DockWindowCancelEventHandler DockWindowClosing;
        public event DockWindowEventHandler DockWindowClosed;
        /// <summary>Raised when a window is docked, shown or activated (also by selecting its tab).</summary>
        public event DockWindowEventHandler DockStateChanged;
        public event DockWindowEventHandler ActiveWindowChanged;

        public string ThemeName { get; set; }
        public DocumentManager DocumentManager { get; }
        public DockWindow ActiveWindow { get; private set; }

        /// <summary>Every window docked or hidden in this RadDock (a snapshot).</summary>
        public ReadOnlyCollection<DockWindow> DockWindows
        {
            get { return new ReadOnlyCollection<DockWindow>(windows.ToList()); }
        }

        public DocumentContainer MainDocumentContainer
        {
            get
            {
                if (mainDocumentContainer == null) MainDocumentContainer = new DocumentContainer();
                return mainDocumentContainer;
            }
            set
            {
                mainDocumentContainer = value;
                if (value == null) return;
                value.DockManager = this;
                value.Dock = DockStyle.Fill;
                if (!Controls.Contains(value)) Controls.Add(value);
                Arrange();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The document container always fills the space the edge zones leave.
            if (mainDocumentContainer != null && mainDocumentContainer.Dock != DockStyle.Fill)
                mainDocumentContainer.Dock = DockStyle.Fill;
            base.OnLayout(levent);
        }

        /// <summary>Docks a window: Left/Right/Top/Bottom in the edge zone, Fill as a document tab.</summary>
        public void DockWindow(DockWindow window, DockPosition position)
        {
            if (window == null) throw new ArgumentNullException(nameof(window));
            Attach(window, position == DockPosition.Fill ? MainDocumentContainer.Strip : Zone(position));
        }

        /// <summary>With Fill the window becomes another tab of target's group; other positions dock at that edge.</summary>
        public void DockWindow(DockWindow target, DockWindow window, DockPosition position)
        {
            if (position != DockPosition.Fill || target == null)
            {
                DockWindow(window, position);
                return;
            }
            if (target.HomeStrip == null) DockWindow(target, DockPosition.Fill);
            Attach(window, target.HomeStrip);
        }

        /// <summary>Shows the window (if hidden) and selects its tab.</summary>
        public void ActivateWindow(DockWindow window)
        {
            if (window == null) return;
            if (window.HomeStrip == null) DockWindow(window, window is DocumentWindow ? DockPosition.Fill : DockPosition.Left);
            else if (window.IsHidden) Attach(window, window.HomeStrip);
            else Select(window);
        }

        /// <summary>Raises DockWindowClosing; unless cancelled, hides (CloseAction Hide) or removes the window.</summary>
        public void CloseWindow(DockWindow window)
        {
            if (window == null || !windows.Contains(window)) return;
            var args = new DockWindowCancelEventArgs(window);
            DockWindowClosing?.Invoke(this, args);
            if (args.Cancel) return;

            if (window.CloseAction == DockWindowCloseAction.Hide)
            {
                HideWindow(window);
            }
            else
            {
                Forget(window);
                window.DockManager = null;
                if (window.CloseAction == DockWindowCloseAction.CloseAndDispose) window.Dispose();
            }
            DockWindowClosed?.Invoke(this, new DockWindowEventArgs(window));
        }

        internal void ShowWindow(DockWindow window)
        {
            window.Visible = true;
            if (window.HomeStrip == null) ActivateWindow(window);
            else if (window.IsHidden) Attach(window, window.HomeStrip);
        }

        internal void HideWindow(DockWindow window)
        {
            if (window.IsHidden) return;
            window.IsHidden = true;
            if (window.HostPage != null) window.HomeStrip?.RemovePage(window.HostPage);
            if (ActiveWindow == window) ActiveWindow = null;
        }

        /// <summary>Takes the window out of this RadDock (its tab goes away).</summary>
        internal void Forget(DockWindow window)
        {
            windows.Remove(window);
            if (ActiveWindow == window) ActiveWindow = null;
            TabPage page = window.HostPage;
            window.HostPage = null;
            DockTabStrip strip = window.HomeStrip;
            window.HomeStrip = null;
            if (page == null || page.IsDisposed || page.Disposing) return;
            Control tabs = page.Parent;
            if (tabs != null && (tabs.Disposing || tabs.IsDisposed)) return;
            if (strip != null) strip.RemovePage(page);
            page.Controls.Remove(window);
            page.Dispose();
        }

        internal void OnWindowSelected(DockWindow window)
        {
            if (selecting) return;
            SetActive(window);
        }

        private void Attach(DockWindow window, DockTabStrip strip)
        {
            if (!windows.Contains(window)) windows.Add(window);
            window.DockManager = this;
            window.Dock = DockStyle.Fill;
            window.Visible = true;
            if (window.HostPage == null)
            {
                window.HostPage = new TabPage();
                window.HostPage.Controls.Add(window);
            }
            TabPage page = window.HostPage;
            if (page.Parent != strip.Tabs)
            {
                if (window.HomeStrip != null && window.HomeStrip != strip) window.HomeStrip.RemovePage(page);
                selecting = true;
                try
                {
                    bool inFront = strip.IsDocumentStrip && DocumentManager.DocumentInsertOrder == DockWindowInsertOrder.InFront;
                    strip.AddPage(page, inFront);
                }
                finally { selecting = false; }
            }
            window.HomeStrip = strip;
            window.IsHidden = false;
            window.UpdateHost();
            Select(window);
        }

        private void Select(DockWindow window)
        {
            DockTabStrip strip = window.HomeStrip;
            if (strip != null)
            {
                strip.Visible = true;
                if (strip.Splitter != null) strip.Splitter.Visible = true;
                selecting = true;
                try { strip.Tabs.SelectedTab = window.HostPage; }
                finally { selecting = false; }
                strip.UpdateCaption();
            }
            SetActive(window);
        }

        private void SetActive(DockWindow window)
        {
            bool changed = ActiveWindow != window;
            ActiveWindow = window;
            if (changed) ActiveWindowChanged?.Invoke(this, new DockWindowEventArgs(window));
            DockStateChanged?.Invoke(this, new DockWindowEventArgs(window));
        }

        private DockTabStrip Zone(DockPosition position)
        {
            DockStyle side = position == DockPosition.Left ? DockStyle.Left
                : position == DockPosition.Right ? DockStyle.Right
                : position == DockPosition.Top ? DockStyle.Top : DockStyle.Bottom;
            if (zones.TryGetValue(side, out DockTabStrip zone)) return zone;

            bool vertical = side == DockStyle.Left || side == DockStyle.Right;
            zone = new DockTabStrip(() => this, false) { Dock = side };
            if (vertical) zone.Width = 250; else zone.Height = 150;
            zone.Splitter = new Splitter { Dock = side, MinSize = 40 };
            if (vertical) zone.Splitter.Width = 4; else zone.Splitter.Height = 4;
            zones[side] = zone;
            Controls.Add(zone);
            Controls.Add(zone.Splitter);
            Arrange();
            return zone;
        }

        /// <summary>
        /// Orders the children for docking: left and right zones take the full height, top and
        /// bottom sit between them, the document container fills the rest; each splitter lies on
        /// the inner side of its zone.
        /// </summary>
        private void Arrange()
        {
            SuspendLayout();
            foreach (DockStyle side in EdgeOrder)
            {
                if (!zones.TryGetValue(side, out DockTabStrip zone)) continue;
                zone.BringToFront();
                zone.Splitter.BringToFront();
            }
            mainDocumentContainer?.BringToFront();
            ResumeLayout(true);
        }
    }
}
