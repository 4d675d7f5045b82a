namespace Renlaza.AVS.Console.UI
{
    partial class FrmChat
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlPick;
        private Telerik.WinControls.UI.RadLabel lblSpecialist;
        private Telerik.WinControls.UI.RadComboBox cbxSpecialist;
        private System.Windows.Forms.TextBox txtConversation;
        private System.Windows.Forms.Panel pnlSend;
        private Telerik.WinControls.UI.RadTextBox txtMessage;
        private Telerik.WinControls.UI.RadButton btnSend;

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
            this.pnlPick = new System.Windows.Forms.Panel();
            this.lblSpecialist = new Telerik.WinControls.UI.RadLabel();
            this.cbxSpecialist = new Telerik.WinControls.UI.RadComboBox();
            this.txtConversation = new System.Windows.Forms.TextBox();
            this.pnlSend = new System.Windows.Forms.Panel();
            this.txtMessage = new Telerik.WinControls.UI.RadTextBox();
            this.btnSend = new Telerik.WinControls.UI.RadButton();
            this.pnlPick.SuspendLayout();
            this.pnlSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpecialist
            // 
            this.lblSpecialist.BackColor = System.Drawing.Color.Transparent;
            this.lblSpecialist.Location = new System.Drawing.Point(8, 11);
            this.lblSpecialist.Name = "lblSpecialist";
            // 
            // cbxSpecialist
            // 
            this.cbxSpecialist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSpecialist.Location = new System.Drawing.Point(90, 8);
            this.cbxSpecialist.Name = "cbxSpecialist";
            this.cbxSpecialist.Size = new System.Drawing.Size(286, 21);
            this.cbxSpecialist.TabIndex = 0;
            // 
            // pnlPick
            // 
            this.pnlPick.Controls.Add(this.lblSpecialist);
            this.pnlPick.Controls.Add(this.cbxSpecialist);
            this.pnlPick.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPick.Name = "pnlPick";
            this.pnlPick.Size = new System.Drawing.Size(384, 36);
            // 
            // txtConversation
            // 
            this.txtConversation.BackColor = System.Drawing.SystemColors.Window;
            this.txtConversation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConversation.Multiline = true;
            this.txtConversation.Name = "txtConversation";
            this.txtConversation.ReadOnly = true;
            this.txtConversation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConversation.TabStop = false;
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(8, 9);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(287, 20);
            this.txtMessage.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(301, 7);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 24);
            this.btnSend.TabIndex = 2;
            this.btnSend.ThemeName = "Office2007Silver";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // pnlSend
            // 
            this.pnlSend.Controls.Add(this.txtMessage);
            this.pnlSend.Controls.Add(this.btnSend);
            this.pnlSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSend.Name = "pnlSend";
            this.pnlSend.Size = new System.Drawing.Size(384, 38);
            // 
            // FrmChat
            // 
            this.AcceptButton = this.btnSend;
            this.ClientSize = new System.Drawing.Size(384, 320);
            this.Controls.Add(this.txtConversation);
            this.Controls.Add(this.pnlPick);
            this.Controls.Add(this.pnlSend);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "FrmChat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlPick.ResumeLayout(false);
            this.pnlPick.PerformLayout();
            this.pnlSend.ResumeLayout(false);
            this.pnlSend.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
