using System.Drawing;
using System.Windows.Forms;
using Renlaza.AVS.Common.Entities;
using Renlaza.AVS.Common.Util;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI.Controls
{
    /// <summary>
    /// Inventory panel: the inventory fields of one agent and a drop-down of actions on it.
    /// </summary>
    public partial class CtrInventory : UserControl
    {
        /// <summary>
        /// Builds the panel with empty fields.
        /// </summary>
        public CtrInventory()
        {
            InitializeComponent();
            this.BackColor = StyleTemplate.BackColor;

            this.btnAction.Text = GetMessage("InventoryActions");
            this.rmiFindAgent.Text = GetMessage("rmiFindAgent");
            this.rmiChat.Text = GetMessage("rmiChat");
            this.rmiRemoteControl.Text = GetMessage("rmiRemoteControl");
            this.rmiFileTransfer.Text = GetMessage("rmiFileTransfer");
            this.lblSessionCode.Text = GetMessage("InventorySessionCode");
            this.lblUserName.Text = GetMessage("InventoryUserName");
            this.lblState.Text = GetMessage("InventoryState");
            this.lblGuid.Text = GetMessage("InventoryGuid");
            this.lblPcName.Text = GetMessage("InventoryPcName");
            this.lblDomain.Text = GetMessage("InventoryDomain");
            this.lblMemory.Text = GetMessage("InventoryMemory");
            this.lblProcessor.Text = GetMessage("InventoryProcessor");
            this.lblFrequency.Text = GetMessage("InventoryFrequency");
            this.lblOs.Text = GetMessage("InventoryOs");
            this.lblOsType.Text = GetMessage("InventoryOsType");
            this.lblOsVersion.Text = GetMessage("InventoryOsVersion");
            this.lblPath.Text = GetMessage("InventoryPath");
            this.lblLanguage.Text = GetMessage("InventoryLanguage");
        }

        /// <summary>
        /// Gets the actions button. Its Items are, in order: 0 find agent, 1 chat, 2 separator,
        /// 3 remote control, 4 file transfer.
        /// </summary>
        public RadDropDownButton BtnAction
        {
            get { return this.btnAction; }
        }

        /// <summary>
        /// Shows the inventory of an agent.
        /// </summary>
        /// <param name="agent">The agent with its inventory.</param>
        /// <param name="status">Image of the agent's state.</param>
        public void LoadInventory(AgentSession agent, Bitmap status)
        {
            this.txtSessionCode.Text = agent.SessionCode;
            this.txtUserName.Text = agent.UserName;
            this.txtGuid.Text = agent.Guid;
            this.txtPcName.Text = agent.PCName;
            this.txtDomain.Text = agent.Domain;
            this.txtMemory.Text = agent.Memory;
            this.txtProcessor.Text = agent.Processor;
            this.txtFrequency.Text = agent.Frequency;
            this.txtOs.Text = agent.Os;
            this.txtOsType.Text = agent.OsType;
            this.txtOsVersion.Text = agent.OsVersion;
            this.txtPath.Text = agent.Path;
            this.txtLanguage.Text = agent.Language;
            this.UpdateState(agent.State, status);
        }

        /// <summary>
        /// Shows a new state of the agent.
        /// </summary>
        /// <param name="state">The agent's state.</param>
        /// <param name="status">Image of the state.</param>
        public void UpdateState(ServiceState state, Bitmap status)
        {
            this.txtState.Text = state.ToString();
            this.picState.Image = status;
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(CtrInventory).Assembly, msgCode);
        }
    }
}
