using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renlaza.AVS.Common.Entities;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Renlaza.AVS.Console.Util;

namespace Renlaza.AVS.Console.Controls
{
    public partial class CtrConsoleList : UserControl
    {
        /// <summary>
        /// Obtiene el menu contextual.
        /// </summary>
        public ContextMenuStrip Menu
        {
            get
            {
                return contextMenuStrip;
            }
        }

        /// <summary>
        /// Obtiene el control donde se cargan las especialistas.
        /// </summary>
        public RadListBox ConsoleListBox
        {
            get { return radListBox; }
        }

        public string SpecialistSessionId
        {
            get
            {
                // Returns the session code of the selected item, or null when nothing is selected.
                if (radListBox.SelectedItem == null)
                    return null;
                else
                    return ((RadListBoxItem) radListBox.SelectedItem).Text;
            }
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="CtrConsoleList"/>.
        /// </summary>
        public CtrConsoleList()
        {
            InitializeComponent();

            // Aplica estilo
            BackColor = StyleTemplate.BackColor;
            // Set after InitializeComponent so these colors replace the designer's.
            contextMenuStrip.BackColor = StyleTemplate.BackColor;
        }

        /// <summary>
        /// Carga la lista de las especialistas conectadas.
        /// </summary>
        /// <param name="specialistList">Contiene la lista de la especialistas conectadas.</param>
        public void LoadList(SortedList<string, ConsoleSession> specialistList)
        {
            radListBox.Items.Clear();
            RadListBoxItem rlbiSpecialist;

            // Items come in SortedList key order; the sort chosen in the menu is not reapplied.
            foreach (ConsoleSession specialist in specialistList.Values)
            {
                rlbiSpecialist = ToItem(specialist.SessionCode, specialist.UserName);
                radListBox.Items.Add(rlbiSpecialist);
            }

            UpdateCountLabel();
        }

        /// <summary>
        /// Carga la una especialista.
        /// </summary>
        /// <param name="coSession">Contiene la especialista.</param>
        public void LoadUser(ConsoleSession coSession)
        {
            RadListBoxItem rlbiSpecialist = ToItem(coSession.SessionCode, coSession.UserName);
            // The new item is appended at the end without re-sorting.
            radListBox.Items.Add(rlbiSpecialist);

            UpdateCountLabel();
        }

        /// <summary>
        /// Elimina un especialista.
        /// </summary>
        /// <param name="userName">Nombre del usuario</param>
        public void RemoveUser(string userName)
        {
            RadListBoxItem rlbiSpecialist = null;
            // Matches on user name, not session code, with a case-sensitive Equals; if several
            // items share the name, only the last match is removed.
            foreach (RadListBoxItem specialist in radListBox.Items)
	        {
                if (specialist.DescriptionText.Equals(userName))
                {
                    rlbiSpecialist = specialist;
                }
	        }
           
            radListBox.Items.Remove(rlbiSpecialist);
            UpdateCountLabel();
        }

        /// <summary>
        /// Actualiza los datos de un especialista.
        /// </summary>
        public void UpdateUser(ConsoleSession coSession)
        {
            // The refreshed item is added at the end of the list, so it loses its place in the
            // current sort order.
            RemoveUser(coSession.UserName);
            LoadUser(coSession);
            UpdateCountLabel();
        }

        /// <summary>
        /// Convierte especialista a radlistitem.
        /// </summary>
        /// <param name="sessionId">Id de la sesión de la especialista.</param>
        /// <param name="pcName">Nombre del controlador.</param>
        /// <returns>Retorna RadListBoxItem .</returns>
        private RadListBoxItem ToItem(string sessionId, string pcName)
        {
            // Text carries the session code and DescriptionText the user name; sorting, RemoveUser
            // and SpecialistSessionId rely on this split.
            RadListBoxItem rlbiSpecialist = new RadListBoxItem(sessionId);
            rlbiSpecialist.DescriptionText = pcName;
            rlbiSpecialist.Image = Renlaza.AVS.Console.Properties.Resources.especialista;
            rlbiSpecialist.TextImageRelation = TextImageRelation.ImageBeforeText;
            rlbiSpecialist.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Bold);
            rlbiSpecialist.DescriptionFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Regular);

            return rlbiSpecialist;
        }

        /// <summary>
        /// Actualiza el contador de especialistas
        /// </summary>
        private void UpdateCountLabel()
        {
            // The SpecialistCount message is used as a format string, with the item count as {0}.
            lblCount.Text = string.Format(GetMessage("SpecialistCount"), radListBox.Items.Count);
            // The list is disabled while empty and enabled again once an item is added.
            ConsoleListBox.Enabled = radListBox.Items.Count != 0;
        }

        /// <summary>
        /// Carga un mensaje desde los recursos.
        /// </summary>
        /// <param name="msgCode">Codigo del mensaje.</param>
        /// <returns>Retorna el mensaje.</returns>
        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(CtrConsoleList).Assembly, msgCode);
        }

        /// <summary>
        /// Ordena la lista ascendentemente a partir de Session ID o Username
        /// </summary>
        private void tsmiAsc_Click(object sender, EventArgs e)
        {
            // The sort field follows the session/user check: Text holds the session code and
            // DescriptionText the user name, as set in ToItem.
            string text = tsmiSessionId.Checked ? "Text" : "DescriptionText";
            radListBox.Items.Sort(new GeneralComparer(text, "asc", null));
            // The sorted items are copied before Clear so the same items can be re-added in their
            // new order.
            RadItemCollection radItems = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(radItems);
            // Only one of ascending or descending stays checked, so the other handlers can read
            // the direction from tsmiAsc alone.
            tsmiAsc.Checked = true;
            tsmiDesc.Checked = false;
        }

        /// <summary>
        /// Ordena la lista descendentemente a partir de Session ID o Username
        /// </summary>
        private void tsmiDesc_Click(object sender, EventArgs e)
        {
            string text = tsmiSessionId.Checked ? "Text" : "DescriptionText";
            radListBox.Items.Sort(new GeneralComparer(text, "desc", null));
            RadItemCollection radItems = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(radItems);
            tsmiDesc.Checked = true;
            tsmiAsc.Checked = false;
        }

        /// <summary>
        /// Activa la opcion de organizar por numero de session y limpia la otra opción
        /// </summary>
        private void tsmiSessionId_Click(object sender, EventArgs e)
        {
            // Keeps the current direction and changes only the sort field.
            string order = tsmiAsc.Checked ? "asc" : "desc";
            radListBox.Items.Sort(new GeneralComparer("Text", order, null));
            RadItemCollection radItems = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(radItems);
            tsmiSessionId.Checked = true;
            tsmiUsername.Checked = false;
        }

        /// <summary>
        /// Activa la opcion de oranizar por username y limpia la otra opcion
        /// </summary>
        private void tsmiUsername_Click(object sender, EventArgs e)
        {
            string order = tsmiAsc.Checked ? "asc" : "desc";
            radListBox.Items.Sort(new GeneralComparer("DescriptionText", order, null));
            RadItemCollection radItems = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(radItems);
            tsmiUsername.Checked = true;
            tsmiSessionId.Checked = false;
        }
    }
}
