namespace Renlaza.AVS.Console.Controls
{
    partial class CtrAgentList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrAgentList));
            this.radListBox = new Telerik.WinControls.UI.RadListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiGetInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChat = new System.Windows.Forms.ToolStripMenuItem();
            this.tssControl = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRemoteControl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tssServices = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFindAgent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSessionId = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPcName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAsc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefreshList = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCount = new Telerik.WinControls.UI.RadLabel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.rlbiTemp = new Telerik.WinControls.UI.RadListBoxItem();
            this.panelFooder = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnUpdateAgents = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radListBox)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCount)).BeginInit();
            this.groupBox.SuspendLayout();
            this.panelFooder.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdateAgents)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // radListBox
            // 
            this.radListBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.radListBox.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.radListBox, "radListBox");
            this.radListBox.Name = "radListBox";
            this.radListBox.RootElement.ToolTipText = null;
            this.radListBox.ThemeName = "Office2007Silver";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGetInventory,
            this.tsmiChat,
            this.tssControl,
            this.tsmiRemoteControl,
            this.tsmiFileTransfer,
            this.tssServices,
            this.tsmiFindAgent,
            this.tsmSort,
            this.tsmiRefreshList});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // tsmiGetInventory
            // 
            this.tsmiGetInventory.Name = "tsmiGetInventory";
            resources.ApplyResources(this.tsmiGetInventory, "tsmiGetInventory");
            // 
            // tsmiChat
            // 
            this.tsmiChat.Name = "tsmiChat";
            resources.ApplyResources(this.tsmiChat, "tsmiChat");
            // 
            // tssControl
            // 
            this.tssControl.Name = "tssControl";
            resources.ApplyResources(this.tssControl, "tssControl");
            // 
            // tsmiRemoteControl
            // 
            this.tsmiRemoteControl.Name = "tsmiRemoteControl";
            resources.ApplyResources(this.tsmiRemoteControl, "tsmiRemoteControl");
            // 
            // tsmiFileTransfer
            // 
            this.tsmiFileTransfer.Name = "tsmiFileTransfer";
            resources.ApplyResources(this.tsmiFileTransfer, "tsmiFileTransfer");
            // 
            // tssServices
            // 
            this.tssServices.Name = "tssServices";
            resources.ApplyResources(this.tssServices, "tssServices");
            // 
            // tsmiFindAgent
            // 
            this.tsmiFindAgent.Image = global::Renlaza.AVS.Console.Properties.Resources.agente_buscar;
            this.tsmiFindAgent.Name = "tsmiFindAgent";
            resources.ApplyResources(this.tsmiFindAgent, "tsmiFindAgent");
            // 
            // tsmSort
            // 
            this.tsmSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSessionId,
            this.tsmiPcName,
            this.toolStripSeparator1,
            this.tsmiAsc,
            this.tsmiDesc});
            this.tsmSort.Name = "tsmSort";
            resources.ApplyResources(this.tsmSort, "tsmSort");
            // 
            // tsmiSessionId
            // 
            this.tsmiSessionId.Checked = true;
            this.tsmiSessionId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSessionId.Name = "tsmiSessionId";
            resources.ApplyResources(this.tsmiSessionId, "tsmiSessionId");
            this.tsmiSessionId.Click += new System.EventHandler(this.tsmiSessionId_Click);
            // 
            // tsmiPcName
            // 
            this.tsmiPcName.Name = "tsmiPcName";
            resources.ApplyResources(this.tsmiPcName, "tsmiPcName");
            this.tsmiPcName.Click += new System.EventHandler(this.tsmiPcName_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiAsc
            // 
            this.tsmiAsc.Checked = true;
            this.tsmiAsc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAsc.Name = "tsmiAsc";
            resources.ApplyResources(this.tsmiAsc, "tsmiAsc");
            this.tsmiAsc.Click += new System.EventHandler(this.tsmiAsc_Click);
            // 
            // tsmiDesc
            // 
            this.tsmiDesc.Name = "tsmiDesc";
            resources.ApplyResources(this.tsmiDesc, "tsmiDesc");
            this.tsmiDesc.Click += new System.EventHandler(this.tsmiDesc_Click);
            // 
            // tsmiRefreshList
            // 
            this.tsmiRefreshList.Image = global::Renlaza.AVS.Console.Properties.Resources.refrescar;
            this.tsmiRefreshList.Name = "tsmiRefreshList";
            resources.ApplyResources(this.tsmiRefreshList, "tsmiRefreshList");
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.ForeColor = System.Drawing.Color.Black;
            this.lblCount.Name = "lblCount";
            this.lblCount.RootElement.ForeColor = System.Drawing.Color.Black;
            this.lblCount.RootElement.ToolTipText = null;
            // 
            // groupBox
            // 
            this.groupBox.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.Controls.Add(this.radListBox);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // rlbiTemp
            // 
            this.rlbiTemp.DescriptionText = "AudioCD";
            this.rlbiTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rlbiTemp.Image = ((System.Drawing.Image)(resources.GetObject("rlbiTemp.Image")));
            this.rlbiTemp.Name = "rlbiTemp";
            resources.ApplyResources(this.rlbiTemp, "rlbiTemp");
            this.rlbiTemp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rlbiTemp.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            this.rlbiTemp.ToolTipText = null;
            // 
            // panelFooder
            // 
            this.panelFooder.BackColor = System.Drawing.Color.Transparent;
            this.panelFooder.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panelFooder, "panelFooder");
            this.panelFooder.Name = "panelFooder";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblCount, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnUpdateAgents, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel2_Paint);
            // 
            // btnUpdateAgents
            // 
            this.btnUpdateAgents.AllowShowFocusCues = true;
            resources.ApplyResources(this.btnUpdateAgents, "btnUpdateAgents");
            this.btnUpdateAgents.Name = "btnUpdateAgents";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.panelFooder, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.groupBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtSearch, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSearch, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.MaxLength = 100;
            this.txtSearch.MinimumSize = new System.Drawing.Size(75, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(75, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.AllowShowFocusCues = true;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            // 
            // CtrAgentList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtrAgentList";
            ((System.ComponentModel.ISupportInitialize)(this.radListBox)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblCount)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.panelFooder.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdateAgents)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadListBox radListBox;
        private System.Windows.Forms.GroupBox groupBox;
        private Telerik.WinControls.UI.RadListBoxItem rlbiTemp;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiGetInventory;
        private System.Windows.Forms.ToolStripMenuItem tsmiChat;
        private System.Windows.Forms.ToolStripSeparator tssControl;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoteControl;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileTransfer;
        private System.Windows.Forms.ToolStripSeparator tssServices;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindAgent;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefreshList;
        private Telerik.WinControls.UI.RadLabel lblCount;
        private System.Windows.Forms.Panel panelFooder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.ToolStripMenuItem tsmSort;
        private System.Windows.Forms.ToolStripMenuItem tsmiSessionId;
        private System.Windows.Forms.ToolStripMenuItem tsmiPcName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiDesc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.RadButton btnUpdateAgents;
    }
}
