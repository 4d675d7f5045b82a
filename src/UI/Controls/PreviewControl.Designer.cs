namespace Renlaza.AVS.Console.UI.Controls
{
    partial class PreviewControl
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadLabel lblWelcome;
        private Telerik.WinControls.UI.RadLabel lblSessionId;
        private Telerik.WinControls.UI.RadTextBox txtSessionId;
        private System.Windows.Forms.LinkLabel lblSendSessionId;
        private System.Windows.Forms.GroupBox grpInstaller;
        private Telerik.WinControls.UI.RadLabel lblInstaller;
        private Telerik.WinControls.UI.RadComboBox cbxAgentInstaller;
        private Telerik.WinControls.UI.RadLabel lblAgentUrl;
        private Telerik.WinControls.UI.RadTextBox txtAgentUrl;
        private System.Windows.Forms.LinkLabel lblFindAgent;
        private System.Windows.Forms.LinkLabel lblFindSpecialist;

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
            this.lblWelcome = new Telerik.WinControls.UI.RadLabel();
            this.lblSessionId = new Telerik.WinControls.UI.RadLabel();
            this.txtSessionId = new Telerik.WinControls.UI.RadTextBox();
            this.lblSendSessionId = new System.Windows.Forms.LinkLabel();
            this.grpInstaller = new System.Windows.Forms.GroupBox();
            this.lblInstaller = new Telerik.WinControls.UI.RadLabel();
            this.cbxAgentInstaller = new Telerik.WinControls.UI.RadComboBox();
            this.lblAgentUrl = new Telerik.WinControls.UI.RadLabel();
            this.txtAgentUrl = new Telerik.WinControls.UI.RadTextBox();
            this.lblFindAgent = new System.Windows.Forms.LinkLabel();
            this.lblFindSpecialist = new System.Windows.Forms.LinkLabel();
            this.grpInstaller.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblWelcome.Location = new System.Drawing.Point(20, 20);
            this.lblWelcome.Name = "lblWelcome";
            // 
            // lblSessionId
            // 
            this.lblSessionId.BackColor = System.Drawing.Color.Transparent;
            this.lblSessionId.Location = new System.Drawing.Point(20, 70);
            this.lblSessionId.Name = "lblSessionId";
            // 
            // txtSessionId
            // 
            this.txtSessionId.Location = new System.Drawing.Point(160, 67);
            this.txtSessionId.Name = "txtSessionId";
            this.txtSessionId.ReadOnly = true;
            this.txtSessionId.Size = new System.Drawing.Size(200, 20);
            this.txtSessionId.TabIndex = 0;
            // 
            // lblSendSessionId
            // 
            this.lblSendSessionId.AutoSize = true;
            this.lblSendSessionId.BackColor = System.Drawing.Color.Transparent;
            this.lblSendSessionId.Location = new System.Drawing.Point(370, 70);
            this.lblSendSessionId.Name = "lblSendSessionId";
            this.lblSendSessionId.TabIndex = 1;
            this.lblSendSessionId.TabStop = true;
            // 
            // lblInstaller
            // 
            this.lblInstaller.BackColor = System.Drawing.Color.Transparent;
            this.lblInstaller.Location = new System.Drawing.Point(12, 28);
            this.lblInstaller.Name = "lblInstaller";
            // 
            // cbxAgentInstaller
            // 
            this.cbxAgentInstaller.Location = new System.Drawing.Point(140, 25);
            this.cbxAgentInstaller.Name = "cbxAgentInstaller";
            this.cbxAgentInstaller.Size = new System.Drawing.Size(200, 21);
            this.cbxAgentInstaller.TabIndex = 2;
            this.cbxAgentInstaller.SelectedIndexChanged += new System.EventHandler(this.cbxAgentInstaller_SelectedIndexChanged);
            // 
            // lblAgentUrl
            // 
            this.lblAgentUrl.BackColor = System.Drawing.Color.Transparent;
            this.lblAgentUrl.Location = new System.Drawing.Point(12, 60);
            this.lblAgentUrl.Name = "lblAgentUrl";
            // 
            // txtAgentUrl
            // 
            this.txtAgentUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAgentUrl.Location = new System.Drawing.Point(140, 57);
            this.txtAgentUrl.Name = "txtAgentUrl";
            this.txtAgentUrl.ReadOnly = true;
            this.txtAgentUrl.Size = new System.Drawing.Size(400, 20);
            this.txtAgentUrl.TabIndex = 3;
            // 
            // grpInstaller
            // 
            this.grpInstaller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInstaller.Controls.Add(this.lblInstaller);
            this.grpInstaller.Controls.Add(this.cbxAgentInstaller);
            this.grpInstaller.Controls.Add(this.lblAgentUrl);
            this.grpInstaller.Controls.Add(this.txtAgentUrl);
            this.grpInstaller.Location = new System.Drawing.Point(20, 110);
            this.grpInstaller.Name = "grpInstaller";
            this.grpInstaller.Size = new System.Drawing.Size(560, 95);
            // 
            // lblFindAgent
            // 
            this.lblFindAgent.AutoSize = true;
            this.lblFindAgent.BackColor = System.Drawing.Color.Transparent;
            this.lblFindAgent.Location = new System.Drawing.Point(20, 225);
            this.lblFindAgent.Name = "lblFindAgent";
            this.lblFindAgent.TabIndex = 4;
            this.lblFindAgent.TabStop = true;
            // 
            // lblFindSpecialist
            // 
            this.lblFindSpecialist.AutoSize = true;
            this.lblFindSpecialist.BackColor = System.Drawing.Color.Transparent;
            this.lblFindSpecialist.Location = new System.Drawing.Point(20, 250);
            this.lblFindSpecialist.Name = "lblFindSpecialist";
            this.lblFindSpecialist.TabIndex = 5;
            this.lblFindSpecialist.TabStop = true;
            // 
            // PreviewControl
            // 
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblSessionId);
            this.Controls.Add(this.txtSessionId);
            this.Controls.Add(this.lblSendSessionId);
            this.Controls.Add(this.grpInstaller);
            this.Controls.Add(this.lblFindAgent);
            this.Controls.Add(this.lblFindSpecialist);
            this.Name = "PreviewControl";
            this.Size = new System.Drawing.Size(600, 300);
            this.grpInstaller.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
