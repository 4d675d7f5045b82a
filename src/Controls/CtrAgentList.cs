using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Renlaza.AVS.Common;
using Renlaza.AVS.Common.Entities;
using Renlaza.AVS.Console.UI.Util;
using Renlaza.AVS.Console.Util;
using Unity;
using Telerik.WinControls.UI;
using System.Collections;

namespace Renlaza.AVS.Console.Controls
{
    /// <summary>
    /// User control to manage agents list
    /// </summary>
    public partial class CtrAgentList : UserControl
    {
        /// <summary>
        /// While true, LoadUser ignores incoming agents, so the list and count stay as the search
        /// left them.
        /// </summary>
        private bool isSearching = false;

        /// <summary>
        /// The fonts every item shares, so that no item adds font handles of its own.
        /// </summary>
        private static readonly Font ItemFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Bold);
        private static readonly Font ItemDescriptionFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Regular);

        public bool IsSearching
        {
            get { return isSearching;}
            set { isSearching = value; }
        }

        /// <summary>
        /// Gets the context menu.
        /// </summary>
        public ContextMenuStrip Menu
        {
            get { return contextMenuStrip; }
        }

        /// <summary>
        /// Gets the agent list box.
        /// </summary>
        public RadListBox AgentListBox
        {
            get { return radListBox; }
        }

        /// <summary>
        /// Get the Id of the selected agent
        /// </summary>
        public string AgentSessionId
        {
            get
            {
                if (radListBox.SelectedItem == null)
                    return null;
                return ((RadListBoxItem)radListBox.SelectedItem).Text;
            }
        }

        /// <summary>
        /// Get the search TextBox
        /// </summary>
        public RadTextBox SearchTextBox
        {
            get
            {
                return txtSearch;
            }
        }

        /// <summary>
        /// Get the search button
        /// </summary>
        public RadButton SearchButton
        {
            get {
                return btnSearch;
            }
        }

        /// <summary>
        /// Get the update agents button
        /// </summary>
        public RadButton UpdateAgentsButton
        {
            get {
                return this.btnUpdateAgents;
            }
        }

        /// <summary>
        /// Inicialize a new instance of a <see cref="CtrAgentList"/> class.
        /// </summary>
        public CtrAgentList()
        {
            // The style colours are set after InitializeComponent so that they replace the
            // designer's WhiteSmoke.
            InitializeComponent();
            BackColor = StyleTemplate.BackColor;
            contextMenuStrip.BackColor = StyleTemplate.BackColor;
        }

        /// <summary>
        /// Loads the users
        /// </summary>
        /// <param name="agentList">agentList.</param>
        public void LoadList(SortedList<string, AgentSession> agentList)
        {
            for (int i = 0; i < agentList.Values.Count; i++)
            {
                AddAgent(agentList.Values[i]);
            }
            this.radListBox.Items.Sort(new GeneralComparer("Text", "asc"));
            this.radListBox.Refresh();
            UpdateCountLabel();
        }

        /// <summary>
        /// Loads in a dynamically way new user.
        /// </summary>
        /// <param name="agSession">Agent Session.</param>
        public void LoadUser(AgentSession agSession)
        {
            if (!IsSearching)
            {
                this.AddAgent(agSession);
                this.radListBox.Items.Sort(new GeneralComparer("Text", "asc"));
                UpdateCountLabel();
            }
        }

        /// <summary>
        /// Add a new agent to the control
        /// </summary>
        /// <param name="agSession">agent data</param>
        private void AddAgent(AgentSession agSession)
        {
            // Falls back to the user name when the computer name is null or empty.
            var item = ToItem(agSession.SessionCode, string.IsNullOrEmpty(agSession.PCName)?agSession.UserName:agSession.PCName, agSession.OSCode);
            radListBox.Items.Add(item);
        }

        /// <summary>
        /// Remove from the agentlist control to an agent.
        /// </summary>
        /// <param name="sessionId">SessionID of the agent to be removed.</param>
        public void RemoveUser(string sessionId)
        {
            RadListBoxItem removeItem = null;
            foreach (RadListBoxItem item in this.radListBox.Items)
            {
                if (item.Text.Equals(sessionId))
                {
                    removeItem = item;
                }
            }
            this.radListBox.Items.Remove(removeItem);
            UpdateCountLabel();
        }

        /// <summary>
        /// update info for the agent
        /// </summary>
        /// <param name="agSession">Data of the agent</param>
        public void UpdateUser(AgentSession agSession)
        {
            int count = this.radListBox.Items.Count;
            this.RemoveUser(agSession.SessionCode);
            // While searching, an agent found by the search is put back; others stay out.
            if (IsSearching && this.radListBox.Items.Count < count)
            {
                this.AddAgent(agSession);
                this.radListBox.Items.Sort(new GeneralComparer("Text", "asc"));
            }
            this.LoadUser(agSession);
            UpdateCountLabel();
        }

        /// <summary>
        /// Creates a new RadListBoxItem to add into the listbox control
        /// </summary>
        /// <param name="sessionId">Agent session id</param>
        /// <param name="pcName">Agent computer name</param>
        /// <returns>RadListBoxItem</returns>
        private RadListBoxItem ToItem(string sessionId, string pcName, AgentSession.OsCodes oscode)
        {
            RadListBoxItem item = new RadListBoxItem(sessionId);
            item.DescriptionText = pcName;
            item.TextImageRelation = TextImageRelation.ImageBeforeText;
            item.Font = ItemFont;
            item.DescriptionFont = ItemDescriptionFont;
            // Any OS code other than Linux or Mac shows the Windows icon.
            switch (oscode)
            {
                case AgentSession.OsCodes.Windows:
                    item.Image = Properties.Resources.agenteavs_win;
                    break;
                case AgentSession.OsCodes.Linux:
                    item.Image = Properties.Resources.agenteavs_linux;
                    break;
                case AgentSession.OsCodes.Mac:
                    item.Image = Properties.Resources.agenteavs_mac;
                    break;
                default:
                    item.Image = Properties.Resources.agenteavs_win;
                    break;
            }

            return item;
        }

        private void UpdateCountLabel()
        {
            // The AgentCount message must hold a {0} placeholder, which receives the item count.
            lblCount.Text = string.Format(this.GetMessage("AgentCount"), this.radListBox.Items.Count);
            // The list box is disabled whenever it holds no agents.
            this.AgentListBox.Enabled = (this.radListBox.Items.Count == 0) ? false : true;
        }

        /// <summary>
        /// Return the message localized, using the messages resource file
        /// </summary>
        /// <param name="msgCode">code of the message</param>
        /// <returns></returns>
        private string GetMessage(string msgCode)
        {
            // Looks the code up in the resources of the assembly that holds this control.
            return MessageLoader.ShowMessages(typeof(CtrAgentList).Assembly, msgCode);
        }

        private void tsmiAsc_Click(object sender, EventArgs e)
        {
            string dataMember = this.tsmiSessionId.Checked ? "Text" : "DescriptionText";
            radListBox.Items.Sort(new GeneralComparer(dataMember, "asc"));
            this.radListBox.Refresh();
            this.tsmiAsc.Checked = true;
            this.tsmiDesc.Checked = false;
        }

        /// <summary>
        /// Sorts in reverse by the field whose menu item is checked, then rebuilds the list from a
        /// copy so it shows the new order.
        /// </summary>
        private void tsmiDesc_Click(object sender, EventArgs e)
        {
            string dataMember = this.tsmiSessionId.Checked ? "Text" : "DescriptionText";
            this.radListBox.Items.Sort(new GeneralComparer(dataMember, "desc"));
            RadItemCollection items = this.radListBox.Items;
            // The copy must be taken before Clear, or there would be nothing left to add back.
            RadItemCollection itemsToAdd = new RadItemCollection(items);
            this.radListBox.Items.Clear();
            this.radListBox.Items.AddRange(itemsToAdd);
            this.tsmiDesc.Checked = true;
            this.tsmiAsc.Checked = false;
        }

        /// <summary>
        /// The direction comes from the Asc item's check state, so re-sorting by code keeps the
        /// current direction.
        /// </summary>
        private void tsmiSessionId_Click(object sender, EventArgs e)
        {
            string order = this.tsmiAsc.Checked ? "asc" : "desc";
            radListBox.Items.Sort(new GeneralComparer("Text", order));
            RadItemCollection items = this.radListBox.Items;
            RadItemCollection itemsToAdd = new RadItemCollection(items);
            this.radListBox.Items.Clear();
            this.radListBox.Items.AddRange(itemsToAdd);
            this.tsmiSessionId.Checked = true;
            this.tsmiPcName.Checked = false;
        }

        private void tsmiPcName_Click(object sender, EventArgs e)
        {
            string order = this.tsmiAsc.Checked ? "asc" : "desc";
            radListBox.Items.Sort(new GeneralComparer("DescriptionText", order));
            RadItemCollection items = this.radListBox.Items;
            RadItemCollection itemsToAdd = new RadItemCollection(items);
            this.radListBox.Items.Clear();
            this.radListBox.Items.AddRange(itemsToAdd);
            this.tsmiPcName.Checked = true;
            this.tsmiSessionId.Checked = false;
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

    }
}
