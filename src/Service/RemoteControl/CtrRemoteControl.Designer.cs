namespace Renlaza.AVS.Service.RemoteControl
{
    partial class CtrRemoteControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiTransfer;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label lblSession;
        private System.Windows.Forms.TextBox txtDesktop;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsmiTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.lblAgent = new System.Windows.Forms.Label();
            this.lblSession = new System.Windows.Forms.Label();
            this.txtDesktop = new System.Windows.Forms.TextBox();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip
            //
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTransfer});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(640, 25);
            this.toolStrip.TabIndex = 0;
            //
            // tsmiTransfer
            //
            this.tsmiTransfer.Enabled = false;
            this.tsmiTransfer.Name = "tsmiTransfer";
            this.tsmiTransfer.Size = new System.Drawing.Size(80, 22);
            this.tsmiTransfer.Text = "Transfer to";
            //
            // lblAgent
            //
            this.lblAgent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblAgent.Location = new System.Drawing.Point(0, 25);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblAgent.Size = new System.Drawing.Size(640, 24);
            this.lblAgent.TabIndex = 1;
            this.lblAgent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblSession
            //
            this.lblSession.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSession.Location = new System.Drawing.Point(0, 49);
            this.lblSession.Name = "lblSession";
            this.lblSession.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblSession.Size = new System.Drawing.Size(640, 22);
            this.lblSession.TabIndex = 2;
            this.lblSession.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtDesktop
            //
            this.txtDesktop.BackColor = System.Drawing.Color.Black;
            this.txtDesktop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDesktop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.txtDesktop.ForeColor = System.Drawing.Color.White;
            this.txtDesktop.Location = new System.Drawing.Point(0, 71);
            this.txtDesktop.Multiline = true;
            this.txtDesktop.Name = "txtDesktop";
            this.txtDesktop.ReadOnly = true;
            this.txtDesktop.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDesktop.Size = new System.Drawing.Size(640, 409);
            this.txtDesktop.TabIndex = 3;
            //
            // CtrRemoteControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDesktop);
            this.Controls.Add(this.lblSession);
            this.Controls.Add(this.lblAgent);
            this.Controls.Add(this.toolStrip);
            this.Name = "CtrRemoteControl";
            this.Size = new System.Drawing.Size(640, 480);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
