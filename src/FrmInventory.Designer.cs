namespace Renlaza.AVS.Console
{
    partial class FrmInventory
    {
        /// <summary>
        /// Release the resources used by the form
        /// </summary>
        /// <param name="disposing">determine whatever the resource is managed or unmanaged to release</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Method for designer support (Do not modify).
        /// Required by Designer
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInventory));
            this.btnToPdf = new Telerik.WinControls.UI.RadButton();
            this.btnToExcel = new Telerik.WinControls.UI.RadButton();
            this.lblDescription = new Telerik.WinControls.UI.RadLabel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gbInventory = new System.Windows.Forms.GroupBox();
            this.dgvInventory = new Telerik.WinControls.UI.RadGridView();
            this.panelActions = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.btnToPdf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDescription)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.gbInventory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory.MasterGridViewTemplate)).BeginInit();
            this.panelActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnToPdf
            // 
            this.btnToPdf.AllowShowFocusCues = true;
            this.btnToPdf.BackColor = System.Drawing.Color.Transparent;
            this.btnToPdf.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnToPdf, "btnToPdf");
            this.btnToPdf.Name = "btnToPdf";
            this.btnToPdf.RootElement.ToolTipText = null;
            this.btnToPdf.ThemeName = "Office2007Silver";
            this.btnToPdf.Click += new System.EventHandler(this.btnToPdf_Click);
            // 
            // btnToExcel
            // 
            this.btnToExcel.AllowShowFocusCues = true;
            this.btnToExcel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnToExcel, "btnToExcel");
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.RootElement.ToolTipText = null;
            this.btnToExcel.ThemeName = "Office2007Silver";
            this.btnToExcel.Click += new System.EventHandler(this.btnToExcel_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.RootElement.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.RootElement.ToolTipText = null;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.gbInventory, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panelActions, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // gbInventory
            // 
            this.gbInventory.BackColor = System.Drawing.Color.Transparent;
            this.gbInventory.Controls.Add(this.dgvInventory);
            resources.ApplyResources(this.gbInventory, "gbInventory");
            this.gbInventory.Name = "gbInventory";
            this.gbInventory.TabStop = false;
            // 
            // dgvInventory
            // 
            resources.ApplyResources(this.dgvInventory, "dgvInventory");
            this.dgvInventory.EnableAlternatingRowColor = true;
            // 
            // dgvInventory
            // 
            this.dgvInventory.MasterGridViewTemplate.AllowAddNewRow = false;
            this.dgvInventory.Name = "dgvInventory";
            this.dgvInventory.ReadOnly = true;
            this.dgvInventory.ThemeName = "Office2007Silver";
            // 
            // panelActions
            // 
            this.panelActions.BackColor = System.Drawing.Color.Transparent;
            this.panelActions.Controls.Add(this.lblDescription);
            this.panelActions.Controls.Add(this.btnToPdf);
            this.panelActions.Controls.Add(this.btnToExcel);
            resources.ApplyResources(this.panelActions, "panelActions");
            this.panelActions.Name = "panelActions";
            // 
            // FrmInventory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FrmInventory";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MinSize = new System.Drawing.Size(800, 320);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(this.btnToPdf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDescription)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.gbInventory.ResumeLayout(false);
            this.gbInventory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory.MasterGridViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).EndInit();
            this.panelActions.ResumeLayout(false);
            this.panelActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.GroupBox gbInventory;
        private System.Windows.Forms.Panel panelActions;
        private Telerik.WinControls.UI.RadGridView dgvInventory;
        private Telerik.WinControls.UI.RadButton btnToPdf;
        private Telerik.WinControls.UI.RadButton btnToExcel;
        private Telerik.WinControls.UI.RadLabel lblDescription;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;


    }
}
