namespace Renlaza.AVS.Console.UI
{
    partial class FrmNotify
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpHow;
        private System.Windows.Forms.GroupBox grpWhen;
        private Telerik.WinControls.UI.RadCheckBox chkEnableSound;
        private Telerik.WinControls.UI.RadCheckBox chkEnableVisual;
        private Telerik.WinControls.UI.RadCheckBox chkNewAgent;
        private Telerik.WinControls.UI.RadCheckBox chkNewSpecialist;
        private Telerik.WinControls.UI.RadCheckBox chkRequestService;
        private Telerik.WinControls.UI.RadCheckBox chkChatAgent;
        private Telerik.WinControls.UI.RadCheckBox chkChatSpecialist;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;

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
            this.grpHow = new System.Windows.Forms.GroupBox();
            this.grpWhen = new System.Windows.Forms.GroupBox();
            this.chkEnableSound = new Telerik.WinControls.UI.RadCheckBox();
            this.chkEnableVisual = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNewAgent = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNewSpecialist = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRequestService = new Telerik.WinControls.UI.RadCheckBox();
            this.chkChatAgent = new Telerik.WinControls.UI.RadCheckBox();
            this.chkChatSpecialist = new Telerik.WinControls.UI.RadCheckBox();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.grpHow.SuspendLayout();
            this.grpWhen.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnableSound
            // 
            this.chkEnableSound.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableSound.Location = new System.Drawing.Point(12, 20);
            this.chkEnableSound.Name = "chkEnableSound";
            this.chkEnableSound.Size = new System.Drawing.Size(290, 20);
            this.chkEnableSound.TabIndex = 0;
            // 
            // chkEnableVisual
            // 
            this.chkEnableVisual.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableVisual.Location = new System.Drawing.Point(12, 44);
            this.chkEnableVisual.Name = "chkEnableVisual";
            this.chkEnableVisual.Size = new System.Drawing.Size(290, 20);
            this.chkEnableVisual.TabIndex = 1;
            // 
            // chkNewAgent
            // 
            this.chkNewAgent.BackColor = System.Drawing.Color.Transparent;
            this.chkNewAgent.Location = new System.Drawing.Point(12, 20);
            this.chkNewAgent.Name = "chkNewAgent";
            this.chkNewAgent.Size = new System.Drawing.Size(290, 20);
            this.chkNewAgent.TabIndex = 2;
            // 
            // chkNewSpecialist
            // 
            this.chkNewSpecialist.BackColor = System.Drawing.Color.Transparent;
            this.chkNewSpecialist.Location = new System.Drawing.Point(12, 44);
            this.chkNewSpecialist.Name = "chkNewSpecialist";
            this.chkNewSpecialist.Size = new System.Drawing.Size(290, 20);
            this.chkNewSpecialist.TabIndex = 3;
            // 
            // chkRequestService
            // 
            this.chkRequestService.BackColor = System.Drawing.Color.Transparent;
            this.chkRequestService.Location = new System.Drawing.Point(12, 68);
            this.chkRequestService.Name = "chkRequestService";
            this.chkRequestService.Size = new System.Drawing.Size(290, 20);
            this.chkRequestService.TabIndex = 4;
            // 
            // chkChatAgent
            // 
            this.chkChatAgent.BackColor = System.Drawing.Color.Transparent;
            this.chkChatAgent.Location = new System.Drawing.Point(12, 92);
            this.chkChatAgent.Name = "chkChatAgent";
            this.chkChatAgent.Size = new System.Drawing.Size(290, 20);
            this.chkChatAgent.TabIndex = 5;
            // 
            // chkChatSpecialist
            // 
            this.chkChatSpecialist.BackColor = System.Drawing.Color.Transparent;
            this.chkChatSpecialist.Location = new System.Drawing.Point(12, 116);
            this.chkChatSpecialist.Name = "chkChatSpecialist";
            this.chkChatSpecialist.Size = new System.Drawing.Size(290, 20);
            this.chkChatSpecialist.TabIndex = 6;
            // 
            // grpHow
            // 
            this.grpHow.Controls.Add(this.chkEnableSound);
            this.grpHow.Controls.Add(this.chkEnableVisual);
            this.grpHow.Location = new System.Drawing.Point(12, 12);
            this.grpHow.Name = "grpHow";
            this.grpHow.Size = new System.Drawing.Size(316, 72);
            // 
            // grpWhen
            // 
            this.grpWhen.Controls.Add(this.chkNewAgent);
            this.grpWhen.Controls.Add(this.chkNewSpecialist);
            this.grpWhen.Controls.Add(this.chkRequestService);
            this.grpWhen.Controls.Add(this.chkChatAgent);
            this.grpWhen.Controls.Add(this.chkChatSpecialist);
            this.grpWhen.Location = new System.Drawing.Point(12, 92);
            this.grpWhen.Name = "grpWhen";
            this.grpWhen.Size = new System.Drawing.Size(316, 144);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(172, 248);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 7;
            this.btnOk.ThemeName = "Office2007Silver";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(253, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.ThemeName = "Office2007Silver";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmNotify
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 284);
            this.Controls.Add(this.grpHow);
            this.Controls.Add(this.grpWhen);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNotify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpHow.ResumeLayout(false);
            this.grpWhen.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
