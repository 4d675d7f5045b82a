namespace Renlaza.AVS.Console.UI.Controls
{
    partial class CtrInventory
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadDropDownButton btnAction;
        private Telerik.WinControls.UI.RadMenuItem rmiFindAgent;
        private Telerik.WinControls.UI.RadMenuItem rmiChat;
        private Telerik.WinControls.UI.RadMenuSeparatorItem rmsActions;
        private Telerik.WinControls.UI.RadMenuItem rmiRemoteControl;
        private Telerik.WinControls.UI.RadMenuItem rmiFileTransfer;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Panel pnlState;
        private System.Windows.Forms.PictureBox picState;
        private Telerik.WinControls.UI.RadLabel lblSessionCode;
        private Telerik.WinControls.UI.RadTextBox txtSessionCode;
        private Telerik.WinControls.UI.RadLabel lblUserName;
        private Telerik.WinControls.UI.RadTextBox txtUserName;
        private Telerik.WinControls.UI.RadLabel lblState;
        private Telerik.WinControls.UI.RadTextBox txtState;
        private Telerik.WinControls.UI.RadLabel lblGuid;
        private Telerik.WinControls.UI.RadTextBox txtGuid;
        private Telerik.WinControls.UI.RadLabel lblPcName;
        private Telerik.WinControls.UI.RadTextBox txtPcName;
        private Telerik.WinControls.UI.RadLabel lblDomain;
        private Telerik.WinControls.UI.RadTextBox txtDomain;
        private Telerik.WinControls.UI.RadLabel lblMemory;
        private Telerik.WinControls.UI.RadTextBox txtMemory;
        private Telerik.WinControls.UI.RadLabel lblProcessor;
        private Telerik.WinControls.UI.RadTextBox txtProcessor;
        private Telerik.WinControls.UI.RadLabel lblFrequency;
        private Telerik.WinControls.UI.RadTextBox txtFrequency;
        private Telerik.WinControls.UI.RadLabel lblOs;
        private Telerik.WinControls.UI.RadTextBox txtOs;
        private Telerik.WinControls.UI.RadLabel lblOsType;
        private Telerik.WinControls.UI.RadTextBox txtOsType;
        private Telerik.WinControls.UI.RadLabel lblOsVersion;
        private Telerik.WinControls.UI.RadTextBox txtOsVersion;
        private Telerik.WinControls.UI.RadLabel lblPath;
        private Telerik.WinControls.UI.RadTextBox txtPath;
        private Telerik.WinControls.UI.RadLabel lblLanguage;
        private Telerik.WinControls.UI.RadTextBox txtLanguage;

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

        private void InitializeComponent()
        {
            this.btnAction = new Telerik.WinControls.UI.RadDropDownButton();
            this.rmiFindAgent = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiChat = new Telerik.WinControls.UI.RadMenuItem();
            this.rmsActions = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmiRemoteControl = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFileTransfer = new Telerik.WinControls.UI.RadMenuItem();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.pnlState = new System.Windows.Forms.Panel();
            this.picState = new System.Windows.Forms.PictureBox();
            this.lblSessionCode = new Telerik.WinControls.UI.RadLabel();
            this.txtSessionCode = new Telerik.WinControls.UI.RadTextBox();
            this.lblUserName = new Telerik.WinControls.UI.RadLabel();
            this.txtUserName = new Telerik.WinControls.UI.RadTextBox();
            this.lblState = new Telerik.WinControls.UI.RadLabel();
            this.txtState = new Telerik.WinControls.UI.RadTextBox();
            this.lblGuid = new Telerik.WinControls.UI.RadLabel();
            this.txtGuid = new Telerik.WinControls.UI.RadTextBox();
            this.lblPcName = new Telerik.WinControls.UI.RadLabel();
            this.txtPcName = new Telerik.WinControls.UI.RadTextBox();
            this.lblDomain = new Telerik.WinControls.UI.RadLabel();
            this.txtDomain = new Telerik.WinControls.UI.RadTextBox();
            this.lblMemory = new Telerik.WinControls.UI.RadLabel();
            this.txtMemory = new Telerik.WinControls.UI.RadTextBox();
            this.lblProcessor = new Telerik.WinControls.UI.RadLabel();
            this.txtProcessor = new Telerik.WinControls.UI.RadTextBox();
            this.lblFrequency = new Telerik.WinControls.UI.RadLabel();
            this.txtFrequency = new Telerik.WinControls.UI.RadTextBox();
            this.lblOs = new Telerik.WinControls.UI.RadLabel();
            this.txtOs = new Telerik.WinControls.UI.RadTextBox();
            this.lblOsType = new Telerik.WinControls.UI.RadLabel();
            this.txtOsType = new Telerik.WinControls.UI.RadTextBox();
            this.lblOsVersion = new Telerik.WinControls.UI.RadLabel();
            this.txtOsVersion = new Telerik.WinControls.UI.RadTextBox();
            this.lblPath = new Telerik.WinControls.UI.RadLabel();
            this.txtPath = new Telerik.WinControls.UI.RadTextBox();
            this.lblLanguage = new Telerik.WinControls.UI.RadLabel();
            this.txtLanguage = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.tlpFields.SuspendLayout();
            this.pnlState.SuspendLayout();
            this.SuspendLayout();
            // 
            // rmiFindAgent, rmiChat, rmsActions, rmiRemoteControl, rmiFileTransfer
            // 
            this.rmiFindAgent.Name = "rmiFindAgent";
            this.rmiChat.Name = "rmiChat";
            this.rmsActions.Name = "rmsActions";
            this.rmiRemoteControl.Name = "rmiRemoteControl";
            this.rmiFileTransfer.Name = "rmiFileTransfer";
            // 
            // btnAction
            // 
            this.btnAction.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiFindAgent,
            this.rmiChat,
            this.rmsActions,
            this.rmiRemoteControl,
            this.rmiFileTransfer});
            this.btnAction.Location = new System.Drawing.Point(6, 6);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(120, 24);
            this.btnAction.TabIndex = 0;
            this.btnAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAction.ThemeName = "Office2007Silver";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAction);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(250, 36);
            // 
            // lblSessionCode
            // 
            this.lblSessionCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSessionCode.BackColor = System.Drawing.Color.Transparent;
            this.lblSessionCode.Name = "lblSessionCode";
            // 
            // txtSessionCode
            // 
            this.txtSessionCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSessionCode.Name = "txtSessionCode";
            this.txtSessionCode.ReadOnly = true;
            this.txtSessionCode.TabStop = false;
            // 
            // lblUserName
            // 
            this.lblUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Name = "lblUserName";
            // 
            // txtUserName
            // 
            this.txtUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.TabStop = false;
            // 
            // lblState
            // 
            this.lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.Name = "lblState";
            // 
            // txtState
            // 
            this.txtState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtState.Name = "txtState";
            this.txtState.ReadOnly = true;
            this.txtState.TabStop = false;
            // 
            // lblGuid
            // 
            this.lblGuid.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGuid.BackColor = System.Drawing.Color.Transparent;
            this.lblGuid.Name = "lblGuid";
            // 
            // txtGuid
            // 
            this.txtGuid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGuid.Name = "txtGuid";
            this.txtGuid.ReadOnly = true;
            this.txtGuid.TabStop = false;
            // 
            // lblPcName
            // 
            this.lblPcName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPcName.BackColor = System.Drawing.Color.Transparent;
            this.lblPcName.Name = "lblPcName";
            // 
            // txtPcName
            // 
            this.txtPcName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPcName.Name = "txtPcName";
            this.txtPcName.ReadOnly = true;
            this.txtPcName.TabStop = false;
            // 
            // lblDomain
            // 
            this.lblDomain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDomain.BackColor = System.Drawing.Color.Transparent;
            this.lblDomain.Name = "lblDomain";
            // 
            // txtDomain
            // 
            this.txtDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.ReadOnly = true;
            this.txtDomain.TabStop = false;
            // 
            // lblMemory
            // 
            this.lblMemory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMemory.BackColor = System.Drawing.Color.Transparent;
            this.lblMemory.Name = "lblMemory";
            // 
            // txtMemory
            // 
            this.txtMemory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMemory.Name = "txtMemory";
            this.txtMemory.ReadOnly = true;
            this.txtMemory.TabStop = false;
            // 
            // lblProcessor
            // 
            this.lblProcessor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProcessor.BackColor = System.Drawing.Color.Transparent;
            this.lblProcessor.Name = "lblProcessor";
            // 
            // txtProcessor
            // 
            this.txtProcessor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProcessor.Name = "txtProcessor";
            this.txtProcessor.ReadOnly = true;
            this.txtProcessor.TabStop = false;
            // 
            // lblFrequency
            // 
            this.lblFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFrequency.BackColor = System.Drawing.Color.Transparent;
            this.lblFrequency.Name = "lblFrequency";
            // 
            // txtFrequency
            // 
            this.txtFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.ReadOnly = true;
            this.txtFrequency.TabStop = false;
            // 
            // lblOs
            // 
            this.lblOs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOs.BackColor = System.Drawing.Color.Transparent;
            this.lblOs.Name = "lblOs";
            // 
            // txtOs
            // 
            this.txtOs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOs.Name = "txtOs";
            this.txtOs.ReadOnly = true;
            this.txtOs.TabStop = false;
            // 
            // lblOsType
            // 
            this.lblOsType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOsType.BackColor = System.Drawing.Color.Transparent;
            this.lblOsType.Name = "lblOsType";
            // 
            // txtOsType
            // 
            this.txtOsType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOsType.Name = "txtOsType";
            this.txtOsType.ReadOnly = true;
            this.txtOsType.TabStop = false;
            // 
            // lblOsVersion
            // 
            this.lblOsVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOsVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblOsVersion.Name = "lblOsVersion";
            // 
            // txtOsVersion
            // 
            this.txtOsVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOsVersion.Name = "txtOsVersion";
            this.txtOsVersion.ReadOnly = true;
            this.txtOsVersion.TabStop = false;
            // 
            // lblPath
            // 
            this.lblPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPath.Name = "lblPath";
            // 
            // txtPath
            // 
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.TabStop = false;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // txtLanguage
            // 
            this.txtLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLanguage.Name = "txtLanguage";
            this.txtLanguage.ReadOnly = true;
            this.txtLanguage.TabStop = false;
            // 
            // picState
            // 
            this.picState.Dock = System.Windows.Forms.DockStyle.Left;
            this.picState.Name = "picState";
            this.picState.Size = new System.Drawing.Size(20, 22);
            this.picState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // pnlState
            // 
            this.pnlState.Controls.Add(this.txtState);
            this.pnlState.Controls.Add(this.picState);
            this.pnlState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlState.Margin = new System.Windows.Forms.Padding(0);
            this.pnlState.Name = "pnlState";
            // 
            // tlpFields
            // 
            this.tlpFields.AutoScroll = true;
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFields.Controls.Add(this.lblSessionCode, 0, 0);
            this.tlpFields.Controls.Add(this.txtSessionCode, 1, 0);
            this.tlpFields.Controls.Add(this.lblUserName, 0, 1);
            this.tlpFields.Controls.Add(this.txtUserName, 1, 1);
            this.tlpFields.Controls.Add(this.lblState, 0, 2);
            this.tlpFields.Controls.Add(this.pnlState, 1, 2);
            this.tlpFields.Controls.Add(this.lblGuid, 0, 3);
            this.tlpFields.Controls.Add(this.txtGuid, 1, 3);
            this.tlpFields.Controls.Add(this.lblPcName, 0, 4);
            this.tlpFields.Controls.Add(this.txtPcName, 1, 4);
            this.tlpFields.Controls.Add(this.lblDomain, 0, 5);
            this.tlpFields.Controls.Add(this.txtDomain, 1, 5);
            this.tlpFields.Controls.Add(this.lblMemory, 0, 6);
            this.tlpFields.Controls.Add(this.txtMemory, 1, 6);
            this.tlpFields.Controls.Add(this.lblProcessor, 0, 7);
            this.tlpFields.Controls.Add(this.txtProcessor, 1, 7);
            this.tlpFields.Controls.Add(this.lblFrequency, 0, 8);
            this.tlpFields.Controls.Add(this.txtFrequency, 1, 8);
            this.tlpFields.Controls.Add(this.lblOs, 0, 9);
            this.tlpFields.Controls.Add(this.txtOs, 1, 9);
            this.tlpFields.Controls.Add(this.lblOsType, 0, 10);
            this.tlpFields.Controls.Add(this.txtOsType, 1, 10);
            this.tlpFields.Controls.Add(this.lblOsVersion, 0, 11);
            this.tlpFields.Controls.Add(this.txtOsVersion, 1, 11);
            this.tlpFields.Controls.Add(this.lblPath, 0, 12);
            this.tlpFields.Controls.Add(this.txtPath, 1, 12);
            this.tlpFields.Controls.Add(this.lblLanguage, 0, 13);
            this.tlpFields.Controls.Add(this.txtLanguage, 1, 13);
            this.tlpFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpFields.RowCount = 15;
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // The last row takes the free space below the fields.
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // CtrInventory
            // 
            this.Controls.Add(this.tlpFields);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtrInventory";
            this.Size = new System.Drawing.Size(250, 410);
            ((System.ComponentModel.ISupportInitialize)(this.btnAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.tlpFields.ResumeLayout(false);
            this.tlpFields.PerformLayout();
            this.pnlState.ResumeLayout(false);
            this.pnlState.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
