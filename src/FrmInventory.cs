/*
 * Shows the agent sessions it is given in a read-only grid and lets the user export that grid to
 * an Excel XML file or a PDF, then opens the exported file. The constructor builds the designer
 * controls and then calls LoadList, which copies the sessions, defines the columns with localized
 * headers and binds the data. Both export handlers share one save dialog, and each sets its own
 * filter before showing it. Any error in loading or exporting goes to the
 * "InterfaseExceptionPolicy" exception policy, and a true result leads to a generic warning
 * message built from a message code.
 */
using System;
using System.Collections.Generic;
using Renlaza.AVS.Common.Entities;
using Telerik.WinControls.UI;
using Renlaza.AVS.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Renlaza.AVS.Console.Util;
using Telerik.WinControls.UI.Export;
using System.Windows.Forms;
using Renlaza.AVS.Console.UI.Util;
using System.Reflection;
using System.Diagnostics;

namespace Renlaza.AVS.Console
{
    /// <summary>
    /// Define los elementos y comportamiento del formulario de visualización del inventario
    /// </summary>
    public partial class FrmInventory : RadForm
    {
        /// <summary>
        /// The grid is filled once, here, so the form shows the sessions as they were when it was
        /// opened and does not refresh later.
        /// </summary>
        public FrmInventory(SortedList<string, AgentSession> sessions)
        {
            InitializeComponent();
            this.BackColor = StyleTemplate.BackColor;
            // Runs after InitializeComponent because it adds columns to dgvInventory, which the
            // designer code creates.
            LoadList(sessions);
        }

        /// <summary>
        /// Carga la lista de inventario en el datagridview
        /// </summary>
        /// <param name="sessions">información a cargar en la lista</param>
        private void LoadList(SortedList<string, AgentSession> sessions)
        {
            try
            {
                // Copia la lista de sesiones
                List<AgentSession> items = new List<AgentSession>();
                // SortedList enumerates its values in key order, so rows first appear sorted by
                // session key. A null list throws here, and the catch below handles it. An empty
                // list gives a grid with headers and no rows.
                foreach (AgentSession session in sessions.Values)
                {
                    items.Add(session);
                }

                // AutoSizeColumnsMode.Fill shrinks or stretches all columns to the grid's width,
                // so no horizontal scroll bar appears for these 13 columns.
                dgvInventory.ReadOnly = true;
                dgvInventory.MasterGridViewTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
                // Each column is created with the same unique name and field name, so it binds to
                // the AgentSession property of that name. The unique name is then used to set the
                // localized header.
                dgvInventory.Columns.Add(new GridViewDataColumn("SessionCode", "SessionCode"));
                dgvInventory.Columns["SessionCode"].HeaderText = this.GetMessage("InventorySessionCode");
                dgvInventory.Columns.Add(new GridViewDataColumn("State", "State"));
                dgvInventory.Columns["State"].HeaderText = this.GetMessage("InventoryState");
                dgvInventory.Columns.Add(new GridViewDataColumn("Guid", "Guid"));
                dgvInventory.Columns["Guid"].HeaderText = this.GetMessage("InventoryGuid");                
                dgvInventory.Columns.Add(new GridViewDataColumn("PcName", "PcName"));
                dgvInventory.Columns["PcName"].HeaderText = this.GetMessage("InventoryPcName");
                dgvInventory.Columns.Add(new GridViewDataColumn("Domain", "Domain"));
                dgvInventory.Columns["Domain"].HeaderText = this.GetMessage("InventoryDomain");
                dgvInventory.Columns.Add(new GridViewDataColumn("Memory", "Memory"));
                dgvInventory.Columns["Memory"].HeaderText = this.GetMessage("InventoryMemory");
                dgvInventory.Columns.Add(new GridViewDataColumn("Processor", "Processor"));
                dgvInventory.Columns["Processor"].HeaderText = this.GetMessage("InventoryProcessor");
                dgvInventory.Columns.Add(new GridViewDataColumn("Frequency", "Frequency"));
                dgvInventory.Columns["Frequency"].HeaderText = this.GetMessage("InventoryFrequency");
                dgvInventory.Columns.Add(new GridViewDataColumn("Os", "Os"));
                dgvInventory.Columns["Os"].HeaderText = this.GetMessage("InventoryOs");
                dgvInventory.Columns.Add(new GridViewDataColumn("OsType", "OsType"));
                dgvInventory.Columns["OsType"].HeaderText = this.GetMessage("InventoryOsType");
                dgvInventory.Columns.Add(new GridViewDataColumn("OsVersion", "OsVersion"));
                dgvInventory.Columns["OsVersion"].HeaderText = this.GetMessage("InventoryOsVersion");
                dgvInventory.Columns.Add(new GridViewDataColumn("Path", "Path"));
                dgvInventory.Columns["Path"].HeaderText = this.GetMessage("InventoryPath");
                dgvInventory.Columns.Add(new GridViewDataColumn("Language", "Language"));
                dgvInventory.Columns["Language"].HeaderText = this.GetMessage("InventoryLanguage");
                // Binding happens only after all columns exist, so the grid fills the defined
                // columns instead of generating its own.
                dgvInventory.DataSource = items;
            }
            catch (Exception ex)
            {
                // HandleException applies the named policy, such as logging. When it returns true,
                // the user sees a warning message instead of the exception being thrown again.
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow) this.NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Exporta a un archivo excel
        /// </summary>
        /// <param name="sender"> dato del usuario abstracto </param>
        /// <param name="e"> argumentos de los datos abstractos </param>
        private void btnToExcel_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog.Filter = "xls files (*.xls)|*.xls";
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The check is case-sensitive. "report" becomes "report.xls", but "report.XLS"
                    // becomes "report.XLS.xls".
                    saveFileDialog.FileName = saveFileDialog.FileName.EndsWith(".xls") ? saveFileDialog.FileName : saveFileDialog.FileName + ".xls";
                    ExportToExcelML excelExport = new ExportToExcelML(this.dgvInventory);
                    excelExport.SummariesExportOption = SummariesOption.ExportAll;
                    // Limits each sheet to 65,536 rows, the .xls row limit. Larger exports
                    // continue on another sheet.
                    excelExport.SheetMaxRows = ExcelMaxRows._65536;
                    excelExport.ExportVisualSettings = true;
                    // Writes the grid with its visual settings and all summary rows to the chosen
                    // path.
                    excelExport.RunExport(saveFileDialog.FileName);
                    // Opens the saved file with the program the system links to its extension. If
                    // that fails, the catch shows the same warning.
                    Process.Start(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
				bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow) this.NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Exporta a un archivo PDF
        /// </summary>
        /// <param name="sender"> dato del usuario abstracto </param>
        /// <param name="e"> argumentos de los datos abstractos </param>
        private void btnToPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is shared with the Excel export, so the filter, index and directory
                // option are set again on every click.
                saveFileDialog.Filter = "pdf files (*.pdf)|*.pdf|All files (*.*)|*.*";
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    saveFileDialog.FileName = saveFileDialog.FileName.EndsWith(".pdf") ? saveFileDialog.FileName : saveFileDialog.FileName + ".pdf";
                    // The project's own Export helper writes the PDF. The file is then opened the
                    // same way as the Excel file.
                    Export.ToPdf(this.dgvInventory, saveFileDialog.FileName);
                    Process.Start(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow) this.NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Muestra el mensaje 
        /// </summary>
        /// <param name="msgCode">Numero de codigo de mensaje a mostrar </param>
        /// <param name="messageBoxButtons">Botones de mensaje a mostrar</param>
        /// <param name="messageBoxIcon">Indica el icono en el cuadro de mensaje.</param>
        /// <returns>Si logra mostrar el mensaje</returns>
        private DialogResult NotificationMessage(string msgCode, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // The text comes from the message code. The caption is the application's product name,
            // so every notice on this form looks the same.
            return MessageBox.Show(this,
                MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, msgCode),
                Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Obtiene el contenido de los mensajes
        /// </summary>
        /// <param name="msgCode"> código del mensaje </param>
        /// <returns> Si obtiene el mensaje</returns>
        private string GetMessage(string msgCode)
        {
            // Headers are found by code in this form's assembly, so each column key like
            // "InventoryPcName" needs a matching message there.
            return MessageLoader.ShowMessages(typeof(FrmInventory).Assembly, msgCode);
        }
    }
}
