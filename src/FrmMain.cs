using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Renlaza.AVS.Common.Entities;
using Renlaza.AVS.Common.Interfaces.Business.Console;
using Renlaza.AVS.Common.Interfaces.UI.Console;
using Renlaza.AVS.Common.Util;
using Renlaza.AVS.Console.Controls;
using Renlaza.AVS.Console.UI;
using Renlaza.AVS.Console.UI.Controls;
using Renlaza.AVS.Console.UI.Util;
using Renlaza.AVS.Console.Util;
using Renlaza.AVS.Service.FileTransfer;
using Renlaza.AVS.Service.RemoteControl;
using Renlaza.AVS.UI.Controls;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Unity;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace Renlaza.AVS.Console
{
    /// <summary>
    /// Descripción breve de FrmMain.
    /// </summary>
    public partial class FrmMain : RadForm, IMain, IControlContainer
    {
        private IUnityContainer container;
        private IConfiguration configuration;
        private ISenderBusinessController senderBusinessController;
        /// <summary>
        /// The agent targeted by inventory, chat, remote-control and file-transfer actions. It also
        /// forms part of the service document captions.
        /// </summary>
        private string agentSessionId;

        private ToolWindow dockAgentList;
        private ToolWindow dockConsoleList;
        private ToolWindow dockInventory;
        private DocumentWindow dockPrincipal;
        private ToolWindow dockOutput;

        private PreviewControl preview;
        private CtrInventory ctrInventory;
        private CtrAgentList ctrAgentList;
        private CtrConsoleList ctrConsoleList;

        private TextBox logTextBox;

        private FrmNotify frmNotify;
        private FrmWho frmWho;
        private FrmAbout frmAbout;

        /// <summary>
        /// One chat window per sender id, created on first use.
        /// </summary>
        private SortedList<string, Object> chatsForms;
        /// <summary>
        /// True once the form is closing or a gateway error was shown. CloseConnection then leaves
        /// the form open.
        /// </summary>
        private Boolean userClose;
        /// <summary>
        /// Documents queued to be closed on the next timerDocuments tick.
        /// </summary>
        private List<DocumentWindow> dockWindows;
        /// <summary>
        /// The last non-minimized window state, which RestoreWindow returns to.
        /// </summary>
        private FormWindowState actualState = FormWindowState.Maximized;
        private int searchId;
        /// <summary>
        /// Non-null from ShowReconnecting until HideReconnecting runs.
        /// </summary>
        private Form frmReconnecting;

        private SortedList<string, AgentSession> agentListFiltered;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public FrmMain()
        {
            // Builds only the designer layout. No configuration, controllers or panels are set up.
            InitializeComponent();
        }

        /// <summary>
        /// Interfaz de principal encargada de la gestion de la consola.
        /// </summary>
        /// <param name="myContainer">Interfaz de Unity.</param>
        /// <param name="userName">Nombre de la cuenta especialista.</param>
        /// <param name="userPassword">Contraseña de la cuenta especialista.</param>
        public FrmMain(IUnityContainer myContainer, string userName, string userPassword)
        {
            try
            {
                InitializeComponent();
                // Stays disabled until Configuration.AgentList holds at least one agent.
                this.rmiViewInventories.Enabled = false;
                this.UserName = userName;
                this.UserPassword = userPassword;
                this.container = myContainer;
                // This is a named registration. Resolve throws if it is missing, and the catch
                // below handles that.
                this.Configuration = myContainer.Resolve<IConfiguration>("Configuration");

                if (String.IsNullOrEmpty(this.Configuration.SessionConfig.SessionId))
                {
                    this.Close();
                    return;
                }

                this.SenderBusinessController = myContainer.Resolve<ISenderBusinessController>("SenderBusinessController");
                // Registers this form as the receiver's target. Its public methods are then called
                // back, possibly from other threads, which is why each of them marshals through
                // Invoke first.
                myContainer.Resolve<Common.Interfaces.Business.Console.IReceiverBusinessController>("ReceiverBusinessController").CtrMain = this;

                // BuildLayout must run before LoadRadMenu, which sets texts on ctrInventory's
                // buttons.
                BuildLayout();

                LoadRadMenu();

                LoadSessionInfo();

                ThemeResolutionService.ApplicationThemeName = "Office2007Silver";

                BackColor = StyleTemplate.BackColor;
                this.notifyIcon.ContextMenuStrip.BackColor = this.BackColor;

                // The keep-alive period is in milliseconds, as Timer.Interval uses. A value below
                // 1 throws ArgumentOutOfRangeException.
                timer.Interval = Configuration.SessionConfig.KeekAlive;
                timer.Enabled = true;
            }
            catch (Exception ex)
            {
                // HandleException returns true when the policy recommends rethrowing. Throughout
                // this form, that result only decides whether the user sees the message and the
                // log line.
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la interfaz que contiene el controlador de negocio para el envio de mensajes al servidor.
        /// </summary>
        public ISenderBusinessController SenderBusinessController
        {
            get { return this.senderBusinessController; }
            set { this.senderBusinessController = value; }
        }

        /// <summary>
        /// Obtiene el identificador de la busqueda actual de agentes.
        /// </summary>
        public int SearchId()
        {
            // The latest id sent with RequestSearchAgent, or 0 before any search.
            return this.searchId;
        }

        /// <summary>
        /// Indica si el usuario cierra los formularios hijos.
        /// </summary>
        public Boolean UserClose
        {
            get { return this.userClose; }
            set { this.userClose = value; }
        }

        /// <summary>
        /// Gets or sets Configuration.
        /// </summary>
        public IConfiguration Configuration
        {
            get { return this.configuration; }
            set { this.configuration = value; }
        }

        /// <summary>
        /// Propiedad que representa el formulario de notificaciones.
        /// </summary>
        public FrmNotify FormNotify
        {
            get
            {
                // Each read builds a new FrmNotify, so a value set through the setter is replaced
                // on the next read.
                this.frmNotify = new FrmNotify(Configuration);
                this.frmNotify.Owner = this;
                this.frmNotify.ShowInTaskbar = false;

                return this.frmNotify;
            }

            set
            {
                this.frmNotify = value;
            }
        }

        /// <summary>
        /// Propiedad que representa el formulario de acerca de.
        /// </summary>
        public FrmAbout FormAbout
        {
            get
            {
                // Each read builds a new FrmAbout, so a value assigned earlier is replaced.
                this.frmAbout = new FrmAbout();
                this.frmAbout.Owner = this;

                return this.frmAbout;
            }

            set
            {
                this.frmAbout = value;
            }
        }

        /// <summary>
        /// Gets or sets AgentSessionId.
        /// </summary>
        public string AgentSessionId
        {
            get { return this.agentSessionId; }
            set { this.agentSessionId = value; }
        }

        /// <summary>
        /// Gets documentWindows.
        /// </summary>
        public List<DocumentWindow> DocumentWindows
        {
            get
            {
                if (this.dockWindows == null)
                {
                    this.dockWindows = new List<DocumentWindow>();
                }

                return this.dockWindows;
            }
        }

        /// <summary>
        /// Gets or sets Nombre del especialista (login).
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets Contraseña del especialista (login).
        /// </summary>
        public string UserPassword { get; set; }

        /// <summary>
        /// Maneja el clic del boton de notificaciones.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiNotifications_Click(object sender, EventArgs e)
        {
            FormNotify.Show(this);
        }

        /// <summary>
        /// Maneja el clic del boton exit.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Maneja el clic del boton de ayuda desde el chm.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiHelper_Click(object sender, EventArgs e)
        {
            try
            {
                // Application.StartupPath has no trailing separator, so LocalPath must begin with
                // one.
                Process.Start(Application.StartupPath + this.Configuration.HelpConfig.LocalPath);
            }
            catch (Win32Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el clic del boton de ayuda desde la pag de soporte.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiOnlineHelper_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(this.Configuration.HelpConfig.Url);
            }
            catch (Win32Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el clic del boton para enviar mensaje al administrador.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiFeedback_Click(object sender, EventArgs e)
        {
            try
            {
                using (Process process = new Process())
                {
                    // The configured Mail value is started through the shell, so it must be
                    // something the shell can open.
                    process.StartInfo.FileName = this.Configuration.HelpConfig.Mail;
                    process.Start();
                }
            }
            catch (Win32Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el clic del boton de enviar identificador de sesion del especialista.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiSendSessionId_Click(object sender, EventArgs e)
        {
            SendSessionId();
        }

        /// <summary>
        /// Maneja el clic del boton de archivos log.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiLogFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // LogsPath is appended to StartupPath as is, so it must begin with a separator.
                Process.Start(Application.StartupPath + this.Configuration.HelpConfig.LogsPath);
            }
            catch (Win32Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el clic del boton de acerca de..
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiAbout_Click(object sender, EventArgs e)
        {
            this.FormAbout.Show(this);
        }

        /// <summary>
        /// Maneja el clic del boton de status bar.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiStatusBar_Click(object sender, EventArgs e)
        {
            // The check mark follows the strip's actual visibility.
            radStatusStrip.Visible = !radStatusStrip.Visible;
            rmiStatusBar.IsChecked = radStatusStrip.Visible;
        }

        /// <summary>
        /// Maneja el clic del boton mostrar del boton de salida.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiOutput_Click(object sender, EventArgs e)
        {
            // This still works after the user closed the panel, because CreatePanel makes tool
            // windows hide rather than close.
            this.dockOutput.Show();
            radDock.ActivateWindow(this.dockOutput);
        }

        /// <summary>
        /// Maneja el clic del boton mostrar el boton de inventario
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiInventory_Click(object sender, EventArgs e)
        {
            this.dockInventory.Show();
            radDock.ActivateWindow(this.dockInventory);
        }

        /// <summary>
        /// Maneja el clic del boton mostrar el boton de agentes en linea
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiOnlineAgents_Click(object sender, EventArgs e)
        {
            this.dockAgentList.Show();
            radDock.ActivateWindow(this.dockAgentList);
        }

        /// <summary>
        /// Maneja el clic del boton mostrar el boton de especialistas en linea
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiOnlineSpecialist_Click(object sender, EventArgs e)
        {
            this.dockConsoleList.Show();
            radDock.ActivateWindow(this.dockConsoleList);
        }

        /// <summary>
        /// Maneja el clic el boton para buscar agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiFindAgent_Click(object sender, EventArgs e)
        {
            this.FindAgent();
        }

        /// <summary>
        /// Maneja el clic el boton para buscar especialistas.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiFindSpecialist_Click(object sender, EventArgs e)
        {
            this.FindSpecialist();
        }

        /// <summary>
        /// Maneja el clic el boton para visualizar el inventario de los agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void rmiViewInventories_Click(object sender, EventArgs e)
        {
            // Shows the inventories in Configuration.AgentList. The menu item is enabled only
            // while that list is non-empty.
            FrmInventory inventory = new FrmInventory(this.Configuration.AgentList);
            inventory.Show(this);
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta del inventario de los agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void BtnAction_Click(object sender, EventArgs e)
        {
            try
            {
                var item = (RadItem)sender;
                var itemIndex = this.ctrInventory.BtnAction.Items.IndexOf(item);

                // The index in BtnAction.Items picks the action: 0 finds an agent, 1 opens chat, 3
                // starts remote control and 4 starts file transfer. Other indices do nothing.
                // Chat, remote control and file transfer act on the current AgentSessionId.
                switch (itemIndex)
                {
                    case 0:
                        this.FindAgent();
                        break;
                    case 1:
                        this.LoadChat(WhoDataType.Agent, this.AgentSessionId, null);
                        break;
                    case 3:
                        this.LoadRemoteControl();
                        break;
                    case 4:
                        this.LoadFileTransfer();
                        break;
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el clic del boton de buscar especialista. 
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void LblFindSpecialist_Click(object sender, EventArgs e)
        {
            this.FindSpecialist();
        }

        /// <summary>
        /// Maneja el clic del boton de buscar agente. 
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void LblFindAgent_Click(object sender, EventArgs e)
        {
            this.FindAgent();
        }

        /// <summary>
        /// Maneja el clic del boton de buscar enviar ID sesión especialista. 
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void LblSendSessionId_Click(object sender, EventArgs e)
        {
            this.SendSessionId();
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de la lista de agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListInventory_Click(object sender, EventArgs e)
        {
            // A list selection is required. The selected agent becomes current before the
            // inventory request.
            if (ctrAgentList.AgentSessionId == null)
            {
                this.NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            this.AgentSessionId = ctrAgentList.AgentSessionId;
            this.SenderBusinessController.RequestAgentInventory(this.AgentSessionId);
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta del chat de agente.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListChat_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                this.NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            // The selected agent becomes current, so later inventory-panel actions target it.
            this.AgentSessionId = ctrAgentList.AgentSessionId;
            this.LoadChat(WhoDataType.Agent, this.AgentSessionId, null);
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta del control remoto.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListRemoteControl_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                this.NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            this.AgentSessionId = ctrAgentList.AgentSessionId;
            this.LoadRemoteControl();
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de transferencia de archivos.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListFileTransfer_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                this.NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            this.AgentSessionId = ctrAgentList.AgentSessionId;
            this.LoadFileTransfer();
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de busqueda al buscar agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListFindAgent_Click(object sender, EventArgs e)
        {
            this.FindAgent();
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de actualizar lista de agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListRefresh_Click(object sender, EventArgs e)
        {
            // Clears the list and any search, then asks for the full online list, which refills
            // through LoadAgentList.
            this.ctrAgentList.AgentListBox.Items.Clear();
            this.ctrAgentList.SearchTextBox.Text = string.Empty;
            this.ctrAgentList.IsSearching = false;
            this.SenderBusinessController.RequestOnlineAgentsList();
            this.tsslLastAgentUpdate.Text = string.Format(GetMessage("LastAgentListUpdate"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
        }

        /// <summary>
        /// Maneja el dobleclic en la lista de agentes.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentListBox_DoubleClick(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                this.NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            this.AgentSessionId = ctrAgentList.AgentSessionId;
            this.SenderBusinessController.RequestAgentInventory(this.AgentSessionId);
        }

        /// <summary>
        /// Maneja el clic del boton de + para hacer una nueva busqueda.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrAgentList_SearchButton_Click(object sender, EventArgs e)
        {
            // A non-empty text starts a server search with a new searchId. An empty text ends
            // searching and reloads the full Configuration.AgentList locally.
            if (!string.IsNullOrEmpty(this.ctrAgentList.SearchTextBox.Text))
            {
                this.ctrAgentList.AgentListBox.Items.Clear();
                // Incremented before each search. SearchId() returns this latest value.
                this.searchId++;
                this.senderBusinessController.RequestSearchAgent(this.ctrAgentList.SearchTextBox.Text, this.searchId.ToString());
                this.ctrAgentList.IsSearching = true;
            }
            else
            {
                this.ctrAgentList.IsSearching = false;
                this.ctrAgentList.AgentListBox.Items.Clear();
                this.ctrAgentList.LoadList(this.Configuration.AgentList);
            }
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de chat a especialista.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrConsoleListChat_Click(object sender, EventArgs e)
        {
            if (ctrConsoleList.SpecialistSessionId == null)
            {
                this.NotificationMessage("YouMustSelectSpecialist", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            this.LoadChat(WhoDataType.Specialist, this.ctrConsoleList.SpecialistSessionId, null);
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de busqueda en la lista de especialistas.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrConsoleListFind_Click(object sender, EventArgs e)
        {
            this.FindSpecialist();
        }

        /// <summary>
        /// Maneja el clic de las acciones de la herramienta de actualizar la lista de agentes
        /// conectados con la consola.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrConsoleListRefresh_Click(object sender, EventArgs e)
        {
            this.SenderBusinessController.RequestOnlineSpecialistList();
        }

        /// <summary>
        /// Maneja el doble clic en la lista de especialistas que estan conectados con la consola.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrConsoleListBox_DoubleClick(object sender, EventArgs e)
        {
            if (ctrConsoleList.SpecialistSessionId == null)
            {
                this.NotificationMessage("YouMustSelectSpecialist", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }
            this.LoadChat(WhoDataType.Specialist, this.ctrConsoleList.SpecialistSessionId, null);
        }

        /// <summary>
        /// Request agents and specialist list.
        /// </summary>
        private void RequestGetLists()
        {
            this.SenderBusinessController.RequestOnlineAgentsList();
            this.SenderBusinessController.RequestOnlineSpecialistList();
        }

        /// <summary>
        /// Add agent id to service name.
        /// </summary>
        /// <param name="serviceName">Nombre del servicio.</param>
        /// <returns>serviceName + AgentSessionId.</returns>
        private string GetServiceName(string serviceName)
        {
            // Builds the caption and search key for service documents, for example "Remote control
            // - 4711" for agent 4711. FindServiceDoc, the retry button and timerDocuments all
            // depend on this "<name> - <id>" shape.
            return GetMessage(serviceName) + " - " + agentSessionId;
        }

        /// <summary>
        /// Busca una ventana activa de control remoto o transferencia de archivos.
        /// </summary>
        /// <param name="serviceName">Nombre del servicio.</param>
        /// <returns>Document window.</returns>
        private DocumentWindow FindServiceDoc(string serviceName)
        {
            try
            {
                serviceName = this.GetServiceName(serviceName);

                foreach (DockWindow window in radDock.DockWindows)
                {
                    // The match is on the full caption, so at most one remote-control and one
                    // file-transfer document per agent can be found. Returns null when nothing
                    // matches or the search fails.
                    if (window.Text.Equals(serviceName))
                    {
                        return (DocumentWindow)window;
                    }
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }

            return null;
        }

        /// <summary>
        /// Actualiza la lista de consolas en el control remoto.
        /// </summary>
        private void UpdateConsoleList()
        {
            try
            {
                foreach (DockWindow window in radDock.DockWindows)
                {
                    // Windows are picked by the localized caption prefix and must hold a control
                    // named "ctrRemoteControl". Each one gets its transfer menu rebuilt from
                    // Configuration.ConsoleList.
                    if (window.Text.StartsWith(GetMessage("RemoteControl")))
                    {
                        CtrRemoteControl ctrRemoteControl =
                                                   (CtrRemoteControl)window.Controls["ctrRemoteControl"];
                        this.LoadTransferList(ctrRemoteControl);
                    }
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Obtine la informacion de la conexion y la carga en la barra de estado.
        /// </summary>
        private void LoadSessionInfo()
        {
            try
            {
                if (Configuration.NotifyConfig.EnableSound)
                {
                    SoundAlarm.Play();
                }

                // The user name prefixes the title, and the tray tooltip copies it.
                // NotifyIcon.Text throws ArgumentException above 63 characters.
                this.Text = this.Configuration.SessionConfig.UserName + " - " + this.Text;
                this.notifyIcon.Text = this.Text;
                tsslGateway.Text = string.Format(GetMessage("Gateway"), this.Configuration.GatewayConfig.Host +
                    ":" + this.Configuration.GatewayConfig.Port);
                this.tsslSessionId.Text = string.Format(GetMessage("SessionId"), this.Configuration.SessionConfig.SessionId);
                this.tsslStartAt.Text = string.Format(GetMessage("StartAt"), this.Configuration.SessionConfig.StartAt.ToString("dd/MM/yyyy HH:mm:ss"));
                this.tsslUsername.Text = string.Format(GetMessage("Username"), this.Configuration.SessionConfig.UserName);
                this.tsslSessionState.Text = string.Format(GetMessage("SessionState"), this.Configuration.SessionConfig.SessionState);
                this.tsslLastAgentUpdate.Text = string.Format(GetMessage("LastAgentListUpdate"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                // Any state other than Disable shows the active icon.
                if (this.Configuration.SessionConfig.SessionState == ServiceState.Disable)
                {
                    this.tsslSessionState.Image = Properties.Resources.estado_inactivo;
                }
                else
                {
                    this.tsslSessionState.Image = Properties.Resources.estado_activo;
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Busca un agente para cargar sus controles.
        /// </summary>
        private void FindAgent()
        {
            try
            {
                this.frmWho = new FrmWho(WhoDataType.Agent, this.Configuration);
                this.frmWho.ShowInTaskbar = false;
                DialogResult result = this.frmWho.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // FrmWho returns the chosen id in CommonData under the key "Agent", the enum
                    // name. It is removed after reading so that a later dialog does not pick up a
                    // stale value.
                    this.AgentSessionId = this.Configuration.CommonData[WhoDataType.Agent + string.Empty];
                    this.Configuration.CommonData.Remove(WhoDataType.Agent + string.Empty);
                    this.SenderBusinessController.RequestAgentInventory(this.AgentSessionId);
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Busca un especialista con el que se podria realizar una transferencia.
        /// </summary>
        private void FindSpecialist()
        {
            try
            {
                FrmChat chat = new FrmChat(container);
                chat.Show(this);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Carga el chat de usuario en la consola.
        /// </summary>
        /// <param name="userType">Tipo de usuario.</param>
        /// <param name="userSender">Usuario emisor.</param>
        /// <param name="message">Mensaje a cargar.</param>
        private void LoadChat(WhoDataType userType, string userSender, string message)
        {
            try
            {
                FrmChat chat;

                // There is one chat window per sender, kept in ChatsForms. A disposed window is
                // replaced by a new one. message is null when the window is opened from a menu or
                // a list.
                if (this.ChatsForms.ContainsKey(userSender) && !((FrmChat)this.ChatsForms[userSender]).IsDisposed)
                {
                    chat = (FrmChat)this.ChatsForms[userSender];
                    chat.LoadReply(userType, userSender, message);
                    chat.BringToFront();
                }
                else
                {
                    chat = new FrmChat(container);
                    this.ChatsForms[userSender] = chat;
                    chat.LoadReply(userType, userSender, message);
                    chat.Show(this);
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Inicializa el servico de control remoto.
        /// </summary>
        private void LoadRemoteControl()
        {
            try
            {
                DocumentWindow window = this.FindServiceDoc("RemoteControl");
                if (window == null)
                {
                    // GetSessionPassword may add the agent to AgentList and ask for a password.
                    // The request then goes out with whatever is stored, which is empty if the
                    // dialog was cancelled.
                    this.GetSessionPassword();
                    SenderBusinessController.RequestStartService(agentSessionId,
                                            this.Configuration.ServiceConfig.RemoteControlCode,
                                            this.Configuration.AgentList[this.agentSessionId].SessionPassword);
                }
                else
                {
                    // A document already open for this agent is only activated, so an agent has at
                    // most one remote-control document here.
                    radDock.ActivateWindow(window);
                }
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, the message is always shown, and a rethrow
                // recommendation closes the gateway connection.
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Inicializa el servico de transferencia de archivos.
        /// </summary>
        private void LoadFileTransfer()
        {
            try
            {
                // Same as remote control: an open file-transfer document for this agent is reused;
                // otherwise a password is ensured and a start request is sent.
                DocumentWindow window = this.FindServiceDoc("FileTransfer");
                if (window == null)
                {
                    this.GetSessionPassword();
                    SenderBusinessController.RequestStartService(agentSessionId,
                                            this.Configuration.ServiceConfig.FileTransferCode,
                                            this.Configuration.AgentList[this.agentSessionId].SessionPassword);
                }
                else
                {
                    radDock.ActivateWindow(window);
                }
            }
            catch (Exception ex)
            {
                // Same handling as LoadRemoteControl: the message is always shown, and a rethrow
                // recommendation closes the connection.
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                                   MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Solicité una contraseña de autenticación del agente.
        /// </summary>
        private void GetSessionPassword()
        {
            try
            {
                // An agent not yet in AgentList, for example one reached through a request event,
                // gets an entry with an empty password, and its inventory is requested.
                if (!this.Configuration.AgentList.ContainsKey(this.AgentSessionId))
                {
                    AgentSession agentSession = new AgentSession();

                    agentSession.SessionCode = this.AgentSessionId;
                    agentSession.SessionPassword = string.Empty;

                    this.Configuration.AgentList.Add(this.AgentSessionId, agentSession);

                    this.GetInventory();
                }

                if (string.IsNullOrEmpty(this.Configuration.AgentList[this.agentSessionId].SessionPassword))
                {
                    FrmWho sessionPass = new FrmWho(WhoDataType.Pass, this.Configuration);
                    sessionPass.ShowInTaskbar = false;
                    DialogResult result = sessionPass.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        // FrmWho leaves its result in CommonData under the enum name as key,
                        // "Pass" here. The key is removed right after reading.
                        string password = this.Configuration.CommonData[WhoDataType.Pass + string.Empty];
                        this.Configuration.CommonData.Remove(WhoDataType.Pass + string.Empty);
                        // Only the encrypted password is kept in AgentList.
                        this.Configuration.AgentList[this.agentSessionId].SessionPassword = AVSPassword.EncryptedPassword(password);
                    }
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Compartir identificador de sesion por correo.
        /// </summary>
        private void SendSessionId()
        {
            try
            {
                using (Process process = new Process())
                {
                    // SessionIdMail is a format string. Its placeholder receives the localized
                    // text that carries this session id. The result is started through the shell,
                    // so it must be something the shell can open.
                    process.StartInfo.FileName = string.Format(this.Configuration.HelpConfig.SessionIdMail,
                        string.Format(GetMessage("SendSessionId"), this.Configuration.SessionConfig.SessionId));
                    process.Start();
                }
            }
            catch (Win32Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(String.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Inicializa los componentes de la aplicación.
        /// </summary>
        private void BuildLayout()
        {
            // InitializeOutput creates logTextBox, which AddLog writes to, so the error paths of
            // the later initializers depend on it.
            try
            {
                this.InitializePreviewControl();
                this.InitializeOutput();
                this.InitializeAgentList();
                this.InitializeConsoleList();
                this.InitializeInventoryControl();

                radDock.ActivateWindow(dockAgentList);

                radDock.DockWindowClosing += new DockWindowCancelEventHandler(radDock_DockWindowClosing);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Se valida que el control remoto y la transferencia de archivos liberen sus recursos antes de cerrar la ventana.
        /// </summary>
        /// <param name="sender">Objeto que elmite el evento.</param>
        /// <param name="e">Parametro del evento.</param>
        private void radDock_DockWindowClosing(object sender, DockWindowCancelEventArgs e)
        {
            try
            {
                // The localized caption prefix and the child control name decide which control is
                // closed. Other windows close without extra work. This runs before the window goes
                // away, so the session's control is closed first.
                if (e.DockWindow.Text.StartsWith(GetMessage("FileTransfer")) &&
                e.DockWindow.Controls.ContainsKey("ctrFileTransfer"))
                {
                    CtrFileTransfer ctrFileTransfer = (CtrFileTransfer)e.DockWindow.Controls["ctrFileTransfer"];
                    ctrFileTransfer.CloseControl();
                }
                else if (e.DockWindow.Text.StartsWith(GetMessage("RemoteControl")) &&
                    e.DockWindow.Controls.ContainsKey("ctrRemoteControl"))
                {
                    CtrRemoteControl ctrRemoteControl =
                                (CtrRemoteControl)e.DockWindow.Controls["ctrRemoteControl"];
                    ctrRemoteControl.CloseControl();
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Crea un panel acoplable en la interfaz (inventario, chat, chat de especialista, control remoto, etc).
        /// </summary>
        /// <param name="caption">Titulo de la ventana.</param>
        /// <param name="dockPosition">Posision en la interfaz.</param>
        /// <param name="size">Dimensión.</param>
        /// <returns>Panel de visualización.</returns>
        private ToolWindow CreatePanel(string caption, DockPosition dockPosition, System.Drawing.Size size)
        {
            // Creates a ToolWindow instance
            ToolWindow newControl = new ToolWindow();
            // Hiding instead of closing keeps the ToolWindow and its control alive, so the View
            // menu handlers can show the same instance again.
            newControl.CloseAction = DockWindowCloseAction.Hide;
            newControl.Text = caption;

            // Docks the ToolWindow
            this.radDock.DockWindow(newControl, dockPosition);

            return newControl;
        }

        /// <summary>
        /// Crea un documento que contendra el control remoto o la transferencia de archivos.
        /// </summary>
        /// <param name="caption">Titulo del formulario.</param>
        /// <param name="size">Tamaño.</param>
        /// <returns>Documento que contiene el control remoto o la transferencia de archivos.</returns>
        private DocumentWindow CreateDocument(string caption, System.Drawing.Size size)
        {
            // Only for a remote-control caption is the open remote-control document of the current
            // agent looked up. If one is found, its controls are cleared and it is re-docked
            // instead of a new document being made. Any other caption gets a new document.
            DocumentWindow existDocument = caption == this.GetServiceName("RemoteControl") ? this.FindServiceDoc("RemoteControl") : null;
            DocumentWindow newDocument = null;

            if (existDocument == null)
            {
                newDocument = new DocumentWindow();
            }
            else
            {
                existDocument.Controls.Clear();
                newDocument = existDocument;
            }

            newDocument.Text = caption;
            radDock.DockWindow(newDocument, DockPosition.Fill);
            return newDocument;
        }

        /// <summary>
        /// Obtiene el identificador de sesión del control activo cuando ocurre un evento de cambio.
        /// </summary>
        /// <param name="sender">Objeto que emite el evento.</param>
        /// <param name="e">Evento arg.</param>
        private void radDock_DockStateChanged(object sender, DockWindowEventArgs e)
        {
            try
            {
                // Agent Session Id.
                if (e.DockWindow.Tag != null)
                {
                    // Service documents carry their agent id in Tag. A state change on one makes
                    // that agent the target of later inventory-panel actions. A Tag that is not a
                    // string is ignored through the swallowed InvalidCastException.
                    this.AgentSessionId = (string)e.DockWindow.Tag;
                }
            }
            catch (InvalidCastException)
            {
            }
        }

        /// <summary>
        /// Initializes Preview control.
        /// </summary>
        private void InitializePreviewControl()
        {
            try
            {
                this.preview = new PreviewControl();
                this.preview.Dock = DockStyle.Fill;
                this.preview.TxtSessionId.Text = this.Configuration.SessionConfig.SessionId;

                // Each installer entry keeps its download URL in Tag, built by formatting
                // UrlAgentInstaller with the argument shown. The combo box must have at least
                // three items.
                this.preview.TxtAgentUrl.Text = string.Format(this.Configuration.GatewayConfig.UrlAgentInstaller, 0);
                this.preview.CbxAgentInstaller.Items[0].Tag = string.Format(this.Configuration.GatewayConfig.UrlAgentInstaller, 0);
                this.preview.CbxAgentInstaller.Items[1].Tag = string.Format(this.Configuration.GatewayConfig.UrlAgentInstaller, 2);
                this.preview.CbxAgentInstaller.Items[2].Tag = string.Format(this.Configuration.GatewayConfig.UrlAgentInstaller, 3);
                this.preview.CbxAgentInstaller.SelectedIndex = 0;

                this.preview.LblFindAgent.Click += LblFindAgent_Click;
                this.preview.LblFindSpecialist.Click += LblFindSpecialist_Click;
                this.preview.LblSendSessionId.Click += LblSendSessionId_Click;

                // The start page is a document of its own. No agent is selected yet, so
                // CreateDocument makes a new one.
                this.dockPrincipal = this.CreateDocument(GetMessage("Principal"), this.preview.Size);
                this.dockPrincipal.Image = Properties.Resources.inicio;
                this.dockPrincipal.Controls.Add(this.preview);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Initializes AgentList.
        /// </summary>
        private void InitializeAgentList()
        {
            try
            {
                this.ctrAgentList = new CtrAgentList();
                this.ctrAgentList.Dock = DockStyle.Fill;
                // These indices follow the order of CtrAgentList's menu. Items 2, 5 and 7 get no
                // handler. Reordering that menu requires changing these indices.
                this.ctrAgentList.Menu.Items[0].Click += ctrAgentListInventory_Click;
                this.ctrAgentList.Menu.Items[1].Click += ctrAgentListChat_Click;
                this.ctrAgentList.Menu.Items[3].Click += ctrAgentListRemoteControl_Click;
                this.ctrAgentList.Menu.Items[4].Click += ctrAgentListFileTransfer_Click;
                this.ctrAgentList.Menu.Items[6].Click += ctrAgentListFindAgent_Click;
                this.ctrAgentList.Menu.Items[8].Click += ctrAgentListRefresh_Click;
                this.ctrAgentList.AgentListBox.DoubleClick += ctrAgentListBox_DoubleClick;

                this.ctrAgentList.SearchButton.Click += this.ctrAgentList_SearchButton_Click;
                this.ctrAgentList.UpdateAgentsButton.Click += this.CtrAgentList_UpdateAgentsButton_Click;

                // dockAgentList must exist before InitializeConsoleList, which docks the
                // specialist list onto it.
                this.dockAgentList = this.CreatePanel(GetMessage("AgentList"), DockPosition.Left, this.ctrAgentList.Size);
                this.dockAgentList.Controls.Add(this.ctrAgentList);
                this.dockAgentList.Image = Properties.Resources.agente_on;
                this.dockAgentList.AutoSize = true;
                this.dockAgentList.Width = 250;
                this.dockAgentList.AutoHide();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Performs the same reset and full reload as the Refresh menu item.
        /// </summary>
        private void CtrAgentList_UpdateAgentsButton_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            this.ctrAgentList.AgentListBox.Items.Clear();
            this.ctrAgentList.SearchTextBox.Text = string.Empty;
            this.ctrAgentList.IsSearching = false;
            this.SenderBusinessController.RequestOnlineAgentsList();
            this.tsslLastAgentUpdate.Text = string.Format(GetMessage("LastAgentListUpdate"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Initializes ConsoleList.
        /// </summary>
        private void InitializeConsoleList()
        {
            try
            {
                this.ctrConsoleList = new CtrConsoleList();
                this.ctrConsoleList.Dock = DockStyle.Fill;
                // Indices follow CtrConsoleList's menu order. Items 1 and 3 get no handler.
                this.ctrConsoleList.Menu.Items[0].Click += ctrConsoleListChat_Click;
                this.ctrConsoleList.Menu.Items[2].Click += ctrConsoleListFind_Click;
                this.ctrConsoleList.Menu.Items[4].Click += ctrConsoleListRefresh_Click;
                this.ctrConsoleList.ConsoleListBox.DoubleClick += ctrConsoleListBox_DoubleClick;

                this.dockConsoleList = this.CreatePanel(GetMessage("SpecialistList"), DockPosition.Left, this.ctrConsoleList.Size);
                this.dockConsoleList.Controls.Add(this.ctrConsoleList);
                this.dockConsoleList.Image = Properties.Resources.especialista_on;
                this.dockConsoleList.AutoSize = true;
                this.dockConsoleList.Width = 250;
                // Docking with Fill onto dockAgentList places the two lists as tabs of one group.
                this.radDock.DockWindow(this.dockAgentList, this.dockConsoleList, DockPosition.Fill);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Initializes inventary control.
        /// </summary>
        private void InitializeInventoryControl()
        {
            try
            {
                this.ctrInventory = new CtrInventory();
                this.ctrInventory.Dock = DockStyle.Fill;
                // Every BtnAction item gets the same handler. BtnAction_Click tells them apart by
                // their index.
                foreach (RadItem item in this.ctrInventory.BtnAction.Items)
                {
                    item.Click += BtnAction_Click;
                }

                this.dockInventory = this.CreatePanel(GetMessage("Inventory"), DockPosition.Right, this.ctrInventory.Size);
                this.dockInventory.Controls.Add(this.ctrInventory);
                this.dockInventory.Image = Properties.Resources.inventario_agente;
                this.dockInventory.AutoSize = true;
                this.dockInventory.Width = 250;
                this.dockInventory.AutoHide();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Initializes output.
        /// </summary>
        private void InitializeOutput()
        {
            try
            {
                this.logTextBox = new System.Windows.Forms.TextBox();
                this.logTextBox.Multiline = true;
                this.logTextBox.ScrollBars = ScrollBars.Vertical;
                this.logTextBox.ReadOnly = true;
                this.logTextBox.BackColor = SystemColors.Window;
                this.logTextBox.Dock = DockStyle.Fill;

                this.dockOutput = this.CreatePanel(GetMessage("Output"), DockPosition.Bottom, this.logTextBox.Size);
                this.dockOutput.Controls.Add(this.logTextBox);
                this.dockOutput.Image = Properties.Resources.information;
                this.dockOutput.AutoHide();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Gets ChatsForms.
        /// </summary>
        public SortedList<string, object> ChatsForms
        {
            get
            {
                if (this.chatsForms == null)
                {
                    this.chatsForms = new SortedList<string, object>();
                }

                return this.chatsForms;
            }
        }

        #region controller service thread

        // ####################### Controller events #######################

        private delegate void LoadInventoryDelegate(AgentSession agentSession);

        /// <summary>
        /// Load inventory agent.
        /// </summary>
        /// <param name="agentSession">The agent inventory.</param>
        public void LoadInventory(AgentSession agentSession)
        {
            // Invoke blocks the caller until the UI thread has loaded the inventory.
            if (this.InvokeRequired)
            {
                LoadInventoryDelegate del = new LoadInventoryDelegate(LoadInventory);
                this.Invoke(del, agentSession);
                return;
            }

            try
            {
                Bitmap status = agentSession.State == ServiceState.Enable ?
                                Properties.Resources.estado_activo : Properties.Resources.estado_inactivo;

                // The status icon follows the agent state: Enable shows the active icon, and
                // anything else shows the inactive one.
                this.ctrInventory.LoadInventory(agentSession, status);
                this.ctrAgentList.UpdateUser(agentSession);
                radDock.ActivateWindow(this.dockInventory);
                this.AddLog(string.Format(GetMessage("Notification") + GetMessage("LoadInventory"),
                                        agentSession.SessionCode), true);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Obtiene el inventario del agente.
        /// </summary>
        public void GetInventory()
        {
            // Requests the inventory of the current AgentSessionId. GetSessionPassword calls this
            // for agents that are not yet known.
            try
            {
                this.SenderBusinessController.RequestAgentInventory(this.AgentSessionId);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void LoadAgentListDelegate(int totalpackages, int numpackages,
            SortedList<string, AgentSession> agentsList);

        /// <summary>
        /// Gets a AgentList from Gateway.
        /// </summary>
        /// <param name="totalpackages">Número de total de paquetes.</param>
        /// <param name="numpackages">Número de paquete.</param>
        /// <param name="agentsList">Lista de agentes.</param>
        public void LoadAgentList(int totalpackages, int numpackages, SortedList<string, AgentSession> agentsList)
        {
            // ctrAgentList lives on the form's thread, so its InvokeRequired matches the form's.
            if (this.ctrAgentList.InvokeRequired)
            {
                LoadAgentListDelegate del = new LoadAgentListDelegate(LoadAgentList);
                this.Invoke(del, totalpackages, numpackages, agentsList);
                return;
            }

            try
            {
                // Each package is loaded as it arrives. The log shows its count and its position,
                // for example package 3 of 5.
                this.ctrAgentList.LoadList(agentsList);
                // Enabled from the whole Configuration.AgentList, not from this package alone.
                rmiViewInventories.Enabled = this.Configuration.AgentList.Count > 0;
                this.AddLog(GetMessage("Notification") + string.Format(GetMessage("LoadAgentList"), agentsList.Count, numpackages, totalpackages), true);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void ShowErrorDelegate(ErrorsCode errorCode);

        /// <summary>
        /// Show Messages error sended by Gateway.
        /// </summary>
        /// <param name="errorCode">Error Codes.</param>
        public void ShowError(ErrorsCode errorCode)
        {
            if (this.InvokeRequired)
            {
                ShowErrorDelegate del = new ShowErrorDelegate(ShowError);
                this.Invoke(del, errorCode);
                return;
            }

            // The enum name is the message key, so ErrorsCode.Client0 looks up "Client0". When the
            // lookup returns an empty string, "UnknownError" is used instead.
            string message = GetMessage("" + errorCode) != String.Empty ? GetMessage(string.Empty + errorCode) : GetMessage("UnknownError");
            this.AddLog(string.Format(GetMessage("ShowError"), ((int)errorCode) + ": " + message), true);
            this.ShowNotification(message);
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(((int)errorCode) + ": " + message, "Warnings", 4, 101, TraceEventType.Information, "ShowError");
            // Setting userClose stops a later CloseConnection callback from closing the form.
            this.userClose = true;
        }

        private delegate void ShowUserErrorDelegate(ErrorsCode errorCode, string sessionId);

        /// <summary>
        /// Show Messages error sended by Gateway.
        /// </summary>
        /// <param name="errorCode">Error Codes.</param>
        /// <param name="sessionId">Session Id</param>
        public void ShowUserError(ErrorsCode errorCode, string sessionId)
        {
            if (this.InvokeRequired)
            {
                ShowUserErrorDelegate del = new ShowUserErrorDelegate(ShowUserError);
                this.Invoke(del, errorCode, sessionId);
                return;
            }

            string message = GetMessage("" + errorCode) != String.Empty ? GetMessage(string.Empty + errorCode) : GetMessage("UnknownError");
            // sessionId is passed as an extra format argument. It appears only if the "ShowError"
            // text has a {1} placeholder.
            this.AddLog(string.Format(GetMessage("ShowError"), ((int)errorCode) + ": " + message, sessionId), true);
            this.ShowNotification(message);
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(((int)errorCode) + ": " + message, "Warnings", 4, 101, TraceEventType.Information, "ShowUserError");
            // Same as ShowError: a later CloseConnection callback will not close the form.
            this.userClose = true;
        }

        /// <summary>
        /// Show the response when ask to start a service.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        /// <param name="serviceCode">The service code.</param>
        /// <param name="errorCode">The error code.</param>
        private delegate void ShowStartServiceErrorDelegate(string sessionId, string serviceCode,
            ErrorsCode errorCode);

        /// <summary>
        /// Show the response when ask to start a service.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        /// <param name="serviceCode">The service code.</param>
        /// <param name="errorCode">The error code.</param>
        public void ShowResponseStartService(string sessionId, string serviceCode, ErrorsCode errorCode)
        {
            if (this.InvokeRequired)
            {
                ShowStartServiceErrorDelegate del = new ShowStartServiceErrorDelegate(ShowResponseStartService);
                this.Invoke(del, sessionId, serviceCode, errorCode);
                return;
            }

            // Client0 is treated as success, and nothing is shown for it.
            if (errorCode != ErrorsCode.Client0)
            {
                string message = GetMessage("" + errorCode) != String.Empty ? GetMessage(string.Empty + errorCode) : GetMessage("UnknownError");
                // Any code other than the remote-control code is named as file transfer in the log
                // line.
                this.AddLog(string.Format(GetMessage("ShowResponseStartService"),
                    serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ?
                    GetMessage("RemoteControl") : GetMessage("FileTransfer"),
                    sessionId, ((int)errorCode) + ": " + message), true);
                this.ShowNotification(message);
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(((int)errorCode) + ": " + message, "Warnings", 4, 101, TraceEventType.Information, "ShowResponseStartService");
            }
        }

        #endregion

        #region Agent service thread

        // ####################### Agent events #######################

        private delegate void ShowAgentStateDelegate(Common.Util.ServiceState serviceState,
            string agentSessionId, string userName, AgentSession.OsCodes oscode);

        /// <summary>
        /// Show agent state (Activo, Inactivo).
        /// </summary>
        /// <param name="serviceState">Agent State.</param>
        /// <param name="agentSessionId">Agent session Id.</param>
        /// <param name="userName">User Name.</param>
        /// <param name="oscode">Operating system code.</param>
        public void ShowAgentState(Common.Util.ServiceState serviceState, string agentSessionId, string userName,
            AgentSession.OsCodes oscode)
        {
            if (this.InvokeRequired)
            {
                ShowAgentStateDelegate del = new ShowAgentStateDelegate(ShowAgentState);
                this.Invoke(del, serviceState, agentSessionId, userName, oscode);
                return;
            }

            try
            {
                // The inventory panel only changes when the event concerns the agent currently
                // shown.
                if (this.AgentSessionId == agentSessionId)
                {
                    Bitmap status = serviceState == ServiceState.Enable ?
                                Properties.Resources.estado_activo : Properties.Resources.estado_inactivo;

                    this.ctrInventory.UpdateState(serviceState, status);
                }

                // A disabled agent is removed from the list. Any other state adds or updates it as
                // enabled, with the given name and OS code.
                if (serviceState == ServiceState.Disable)
                {
                    this.ctrAgentList.RemoveUser(agentSessionId);
                }
                else
                {
                    AgentSession agentSession = new AgentSession();
                    agentSession.SessionCode = agentSessionId;
                    agentSession.UserName = userName;
                    agentSession.State = ServiceState.Enable;
                    agentSession.OSCode = oscode;

                    this.ctrAgentList.UpdateUser(agentSession);
                }

                // Enabled from the whole Configuration.AgentList, not from this event.
                rmiViewInventories.Enabled = this.Configuration.AgentList.Count > 0;
                this.AddLog(string.Format(GetMessage("Notification") + GetMessage("ShowAgentState"), agentSessionId, serviceState), true);
                if (this.Configuration.NotifyConfig.NewAgent)
                {
                    this.ShowNotification(string.Format(GetMessage("ShowAgentState"), agentSessionId, serviceState));
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        #endregion

        #region Console service thread

        // ####################### Console events #######################

        private delegate void ShowSpecialistStateDelegate(Common.Util.ServiceState serviceState,
            string specialistUserName, string sessionId);

        /// <summary>
        /// Show specialist state (Activo, Inactivo).
        /// </summary>
        /// <param name="serviceState">Agent State.</param>
        /// <param name="specialistUserName">Agent session Id.</param>
        /// <param name="sessionId">User Name.</param>
        public void ShowSpecialistState(Common.Util.ServiceState serviceState,
            string specialistUserName, string sessionId)
        {
            if (this.InvokeRequired)
            {
                ShowSpecialistStateDelegate del = new ShowSpecialistStateDelegate(ShowSpecialistState);
                this.Invoke(del, serviceState, specialistUserName, sessionId);
                return;
            }

            try
            {
                // Specialists are removed by user name, but added with both their session code and
                // user name.
                if (serviceState == ServiceState.Disable)
                {
                    this.ctrConsoleList.RemoveUser(specialistUserName);
                }
                else
                {
                    ConsoleSession consoleSession = new ConsoleSession();
                    consoleSession.SessionCode = sessionId;
                    consoleSession.UserName = specialistUserName;

                    this.ctrConsoleList.UpdateUser(consoleSession);
                }

                // Remote-control windows rebuild their transfer menus from
                // Configuration.ConsoleList after each change.
                this.UpdateConsoleList();
                this.AddLog(string.Format(GetMessage("Notification") +
                         GetMessage("ShowSpecialistState"), specialistUserName, sessionId, serviceState), true);
                if (this.Configuration.NotifyConfig.NewSpecialist)
                {
                    this.ShowNotification(string.Format(GetMessage("ShowSpecialistState"), specialistUserName, sessionId, serviceState));
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void ShowDoubleSpecialistSessionDelegate();

        /// <summary>
        /// Show message double session specialist.
        /// </summary>
        public void ShowDoubleSpecialistSession()
        {
            if (this.InvokeRequired)
            {
                ShowDoubleSpecialistSessionDelegate del = new ShowDoubleSpecialistSessionDelegate(ShowDoubleSpecialistSession);
                this.Invoke(del);
                return;
            }

            this.AddLog(GetMessage("Notification") + GetMessage("ShowDoubleSpecialistSession"), true);
            this.ShowNotification(GetMessage("ShowDoubleSpecialistSession"));
        }

        private delegate bool RetryConnectionDelegate(string agentSessionId);

        /// <summary>
        /// Retry to connect the agent.
        /// </summary>
        /// <param name="agentSessionCode">Identifier of agent session.</param>
        public bool RetryConnection(string agentSessionCode)
        {
            // Invoke blocks the calling thread until the UI thread has run the retry.
            if (this.InvokeRequired)
            {
                RetryConnectionDelegate del = new RetryConnectionDelegate(RetryConnection);
                this.Invoke(del, agentSessionCode);
            }
            else
            {
                // The retried agent becomes current, so its document is found and the session that
                // starts goes into it. A new start request is sent only if that document is open,
                // and it reuses the password stored for agentSessionCode. agentSessionCode must
                // still be in AgentList.
                this.AgentSessionId = agentSessionCode;
                DocumentWindow window = this.FindServiceDoc("RemoteControl");
                if (window != null)
                {
                    this.senderBusinessController.RequestStartService(agentSessionCode,
                                            this.Configuration.ServiceConfig.RemoteControlCode,
                                            this.Configuration.AgentList[agentSessionCode].SessionPassword);
                }
            }

            // Always returns true.
            return true;
        }

        private delegate void ShowAgentRequestToStartServiceDelegate(string agentSessionCode, string serviceCode);

        /// <summary>
        /// Show notification when any agent ask to share specific serivce.
        /// </summary>
        /// <param name="agentSessionCode"> Session code of agent</param>
        /// <param name="serviceCode"> Code of specifc service</param>
        public void ShowAgentRequestToStartService(string agentSessionCode, string serviceCode)
        {
            if (this.InvokeRequired)
            {
                ShowAgentRequestToStartServiceDelegate del = new ShowAgentRequestToStartServiceDelegate(ShowAgentRequestToStartService);
                this.Invoke(del, agentSessionCode, serviceCode);
                return;
            }

            try
            {
                // Only the remote-control and file-transfer codes are handled. Any other service
                // code is ignored.
                if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ||
                    serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                {
                    string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ?
                            GetMessage("RemoteControl") : GetMessage("FileTransfer");
                    string message = string.Format(GetMessage("ShowAgentRequestToStartService"),
                                agentSessionCode, serviceName);

                    this.AddLog(GetMessage("Notification") + message, true);
                    if (this.Configuration.NotifyConfig.RequestService)
                    {
                        this.ShowNotification(message);
                    }

                    // This is a modal question on the UI thread. Because callers arrive through
                    // Invoke, their thread waits until the specialist answers. On OK the agent
                    // becomes current and the usual start path runs, including the password
                    // prompt. Otherwise NotifyAgentRequestToStartService is sent for the same
                    // agent and service.
                    DialogResult result = this.Notification(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        this.AgentSessionId = agentSessionCode;

                        if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode))
                        {
                            this.LoadRemoteControl();
                        }
                        else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                        {
                            this.LoadFileTransfer();
                        }
                    }
                    else
                    {
                        this.SenderBusinessController.NotifyAgentRequestToStartService(agentSessionCode, serviceCode);
                    }
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void ShowProblemStartServiceDelegate(string agentSessionCode, string serviceSessionCode,
            string serviceCode, ErrorsCode errorCode);

        /// <summary>
        /// Shows the status of a service request.
        /// </summary>
        /// <param name="agentSessionCode">Code of agent session.</param>
        /// <param name="serviceSessionCode">Code of specific session </param>
        /// <param name="serviceCode">Code of service</param>
        /// <param name="errorCode">Posible error message</param>
        public void ShowProblemStartService(string agentSessionCode, string serviceSessionCode, string serviceCode, ErrorsCode errorCode)
        {
            if (this.InvokeRequired)
            {
                ShowProblemStartServiceDelegate del = new ShowProblemStartServiceDelegate(ShowProblemStartService);
                this.Invoke(del, agentSessionCode, serviceSessionCode, serviceCode, errorCode);
                return;
            }

            try
            {
                // Client0 is treated as acceptance. serviceSessionCode is the session the new
                // control joins.
                if (errorCode == ErrorsCode.Client0)
                {
                    if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode))
                    {
                        this.StartRemoteControl(serviceSessionCode);
                    }
                    else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                    {
                        this.StartFileTransfer(serviceSessionCode);
                    }
                }
                else
                {
                    // Clearing the stored password makes the next attempt prompt for it again.
                    // agentSessionCode must be in AgentList, or this throws KeyNotFoundException.
                    this.Configuration.AgentList[agentSessionCode].SessionPassword = string.Empty;

                    // The specific message is displayed
                    string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ?
                            GetMessage("RemoteControl") : GetMessage("FileTransfer");
                    string message = GetMessage("" + errorCode) != String.Empty ? GetMessage(string.Empty + errorCode) : GetMessage("UnknownError");
                    string error = string.Format(GetMessage("ShowProblemStartService"),
                                serviceName, agentSessionCode, ((int)errorCode) + ": " + message);

                    this.AddLog(GetMessage("Notification") + error, true);
                    if (this.Configuration.NotifyConfig.RequestService)
                    {
                        this.ShowNotification(error);
                    }

                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(((int)errorCode) + ": " + message, "Warnings", 4, 101, TraceEventType.Information, "ShowProblemStartService");
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void ShowSendStartServiceDelegate(string specialistSessionCode, string agentSessionCode,
            string serviceCode);

        /// <summary>
        /// Shows the agent started by specialist.
        /// </summary>
        /// <param name="specialistSessionCode">Code of specific session</param>
        /// <param name="agentSessionCode">Code of agent Session</param>
        /// <param name="serviceCode">Code of service</param>
        public void ShowSendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode)
        {
            if (this.InvokeRequired)
            {
                ShowSendStartServiceDelegate del = new ShowSendStartServiceDelegate(ShowSendStartService);
                this.Invoke(del, specialistSessionCode, agentSessionCode, serviceCode);
                return;
            }

            try
            {
                // Any code other than the remote-control code is named as file transfer.
                string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ?
                            GetMessage("RemoteControl") : GetMessage("FileTransfer");

                string message = string.Format(GetMessage("ShowSendStartService"),
                  specialistSessionCode, serviceName, agentSessionCode);

                this.AddLog(GetMessage("Notification") + message, true);
                if (this.Configuration.NotifyConfig.RequestService)
                {
                    this.ShowNotification(message);
                }

                // Follows the same accept or decline flow as an agent request. Accepting makes
                // agentSessionCode current before the start path runs.
                DialogResult result = this.Notification(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    this.AgentSessionId = agentSessionCode;
                    if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode))
                    {
                        this.LoadRemoteControl();
                    }
                    else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                    {
                        this.LoadFileTransfer();
                    }
                }
                else
                {
                    this.SenderBusinessController.NotifySendStartService(specialistSessionCode, agentSessionCode, serviceCode);
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void ShowNotStartServiceDelegate(string specialistSessionCode, string agentSessionCode,
            string serviceCode, ErrorsCode errorCode);

        /// <summary>
        /// Show messages when the service could not start.
        /// </summary>
        /// <param name="specialistSessionCode">Code of specific session</param>
        /// <param name="agentSessionCode">Code of agent session</param>
        /// <param name="serviceCode">Code of service</param>
        /// <param name="errorCode">Posibles error messages</param>
        public void ShowNotStartService(string specialistSessionCode, string agentSessionCode, string serviceCode,
            ErrorsCode errorCode)
        {
            if (this.InvokeRequired)
            {
                ShowNotStartServiceDelegate del = new ShowNotStartServiceDelegate(ShowNotStartService);
                this.Invoke(del, specialistSessionCode, agentSessionCode, serviceCode, errorCode);
                return;
            }

            try
            {
                if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ||
                    serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                {
                    // The specific message is displayed
                    string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ?
                            GetMessage("RemoteControl") : GetMessage("FileTransfer");
                    string message = GetMessage("" + errorCode) != String.Empty ? GetMessage(string.Empty + errorCode) : GetMessage("UnknownError");
                    string error = string.Format(GetMessage("ShowNotStartService"),
                                specialistSessionCode, serviceName, agentSessionCode, ((int)errorCode) + ": " + message);

                    this.AddLog(GetMessage("Notification") + error, true);
                    if (this.Configuration.NotifyConfig.RequestService)
                    {
                        this.ShowNotification(error);
                    }

                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(((int)errorCode) + ": " + message, "Warnings", 4, 101, TraceEventType.Information, "ShowNotStartService");
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Show Messages error sended by Gateway.
        /// </summary>
        /// <param name="sessionId">Session Id</param>
        /// <param name="serviceCode">Service Code</param>
        /// <param name="errorCode">Error Codes.</param>
        private delegate void ShowResponseSpecialistServiceSignInDelegate(string sessionId,
            string serviceCode, string serviceSessionId, ErrorsCode errorCode);

        /// <summary>
        /// Show Messages error sended by Gateway.
        /// </summary>
        /// <param name="errorCode">Error Codes.</param>
        /// <param name="sessionId">Session Id</param>
        public void ShowResponseSpecialistServiceSignIn(string sessionId, string serviceCode, string serviceSessionId,
            ErrorsCode errorCode)
        {
            if (this.InvokeRequired)
            {
                ShowResponseSpecialistServiceSignInDelegate del = new ShowResponseSpecialistServiceSignInDelegate(ShowResponseSpecialistServiceSignIn);
                this.Invoke(del, sessionId, serviceCode, serviceSessionId, errorCode);
                return;
            }

            try
            {
                // Client0 is treated as success and shows nothing. Errors are logged under the
                // same "ShowResponseStartService" keys as a start response.
                if (errorCode != ErrorsCode.Client0)
                {
                    string message = GetMessage("" + errorCode) != String.Empty ? GetMessage(string.Empty + errorCode) : GetMessage("UnknownError");
                    this.AddLog(string.Format(GetMessage("ShowResponseStartService"),
                        serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ?
                        GetMessage("RemoteControl") : GetMessage("FileTransfer"),
                        sessionId, ((int)errorCode) + ": " + message), true);
                    this.ShowNotification(message);
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(((int)errorCode) + ": " + message, "Warnings", 4, 101, TraceEventType.Information, "ShowResponseStartService");
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void LoadConsoleListDelegate(int totalpackages, int numpackages, int consoleCount);

        /// <summary>
        /// Gets a specialist list.
        /// </summary>
        /// <param name="totalpackages">Número de total de paquetes.</param>
        /// <param name="numpackages">Número de paquete.</param>
        /// <param name="consoleCount">Total of specialist in list.</param>
        public void LoadConsoleList(int totalpackages, int numpackages, int consoleCount)
        {
            if (this.InvokeRequired)
            {
                LoadConsoleListDelegate del = new LoadConsoleListDelegate(LoadConsoleList);
                this.Invoke(del, totalpackages, numpackages, consoleCount);
                return;
            }

            try
            {
                // The list is reloaded from Configuration.ConsoleList, not from the arguments.
                // consoleCount and the package numbers only feed the log line.
                this.ctrConsoleList.LoadList(this.Configuration.ConsoleList);
                this.UpdateConsoleList();

                string message = string.Format(GetMessage("LoadConsoleList"), consoleCount, numpackages, totalpackages);
                this.AddLog(GetMessage("Notification") + message, true);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void LoadSpecialistReplyDelegate(string specialistSender, string message);

        /// <summary>
        /// Chat reply specialist.
        /// </summary>
        /// <param name="specialistSender">Nombre del especialista.</param>
        /// <param name="message">Mensaje.</param>
        public void LoadSpecialistReply(string specialistSender, string message)
        {
            if (this.InvokeRequired)
            {
                LoadSpecialistReplyDelegate del = new LoadSpecialistReplyDelegate(LoadSpecialistReply);
                this.Invoke(del, specialistSender, message);
                return;
            }

            try
            {
                // The localized name of the sender type fills the chat log text.
                string logMessage = string.Format(GetMessage("LoadChat"), GetMessage(WhoDataType.Specialist.ToString()),
                           specialistSender);
                this.AddLog(GetMessage("Notification") + logMessage, true);
                if (this.Configuration.NotifyConfig.ChatSpecialist)
                {
                    this.ShowNotification(logMessage);
                }

                // Replies go to the chat window keyed by the sender's name.
                this.LoadChat(WhoDataType.Specialist, specialistSender, message);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void LoadAgentReplyDelegate(string agentSender, string message);

        /// <summary>
        /// Chat reply agent.
        /// </summary>
        /// <param name="agentSender">Nombre del agente</param>
        /// <param name="message">Mensaje.</param>
        public void LoadAgentReply(string agentSender, string message)
        {
            if (this.InvokeRequired)
            {
                LoadAgentReplyDelegate del = new LoadAgentReplyDelegate(LoadAgentReply);
                this.Invoke(del, agentSender, message);
                return;
            }

            try
            {
                string logMessage = string.Format(GetMessage("LoadChat"), GetMessage(WhoDataType.Agent.ToString()),
                           agentSender);
                this.AddLog(GetMessage("Notification") + logMessage, true);
                if (this.Configuration.NotifyConfig.ChatAgent)
                {
                    this.ShowNotification(logMessage);
                }

                // Replies go to the chat window keyed by the agent's id.
                this.LoadChat(WhoDataType.Agent, agentSender, message);
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void CloseConnectionDelegate();

        /// <summary>
        /// Notify to main frame that the connection has been lost.
        /// </summary>
        public void CloseConnection()
        {
            if (this.InvokeRequired)
            {
                CloseConnectionDelegate del = new CloseConnectionDelegate(CloseConnection);
                this.Invoke(del);
                return;
            }

            try
            {
                // userClose is set when the form itself is closing or after a gateway error was
                // shown. In those cases a lost connection does not close the form.
                if (!this.userClose)
                {
                    this.AddLog(GetMessage("Notification") + GetMessage("CloseConnection"), true);
                    this.Close();
                }
            }
            catch (ObjectDisposedException ex)
            {
                ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
            }
        }

        /// <summary>
        /// Starts the remote control between agent and specialist.
        /// </summary>
        /// <param name="sessionId">Identifier of session.</param>
        private void StartRemoteControl(string sessionId)
        {
            try
            {
                CtrRemoteControl ctrRemoteControl = new CtrRemoteControl(this.Configuration,
                sessionId, this as IControlContainer);

                ctrRemoteControl.assignController(ref container);

                ctrRemoteControl.AgentSessionId = this.AgentSessionId;

                // The caption must keep the "<name> - <agent id>" shape, because FindServiceDoc,
                // the retry button and timerDocuments parse it.
                DocumentWindow doc = this.CreateDocument(GetServiceName("RemoteControl"), ctrRemoteControl.Size);
                // Tag carries the agent id for radDock_DockStateChanged and timerDocuments.
                doc.Tag = this.AgentSessionId;
                // The current agent must be in Configuration.AgentList. GetSessionPassword adds it
                // before the start request is sent.
                doc.TabStripItem.ToolTipText = this.Configuration.AgentList[this.AgentSessionId].UserName;
                ctrRemoteControl.Dock = DockStyle.Fill;
                doc.Controls.Add(ctrRemoteControl);
                ctrRemoteControl.BaseForm = doc;
                ctrRemoteControl.StartSession();

                // The transfer menu is filled here and filled again whenever the specialist list
                // changes.
                this.LoadTransferList(ctrRemoteControl);
            }
            catch (Exception ex)
            {
                // The message is always shown, and a rethrow recommendation closes the gateway
                // connection.
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Carga la lista de transferencias disponibles.
        /// </summary>
        /// <param name="ctrRemoteControl">Control de remoto.</param>
        private void LoadTransferList(CtrRemoteControl ctrRemoteControl)
        {
            try
            {
                // The menu is rebuilt from scratch, so repeated calls do not duplicate entries. It
                // is disabled while ConsoleList is empty.
                ctrRemoteControl.MenuTransfer.DropDownItems.Clear();
                ctrRemoteControl.MenuTransfer.Enabled = this.Configuration.ConsoleList.Count > 0;
                foreach (ConsoleSession consoleSession in this.Configuration.ConsoleList.Values)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(consoleSession.SessionCode + " - " + consoleSession.UserName);
                    // The item Name holds the specialist session code, which
                    // ctrRemoteControl_Click sends as the target.
                    menuItem.Name = consoleSession.SessionCode;
                    ctrRemoteControl.MenuTransfer.DropDownItems.Add(menuItem);
                    ctrRemoteControl.MenuTransfer.DropDownItems[consoleSession.SessionCode].Click +=
                        new EventHandler(this.ctrRemoteControl_Click);
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Maneja el evento clic sobre uno de los menus de transferencias disponibles del control remoto.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ctrRemoteControl_Click(object sender, EventArgs e)
        {
            // Sends the current agent's remote-control service to the specialist whose session
            // code is the clicked item's Name.
            this.SenderBusinessController.RequestSendStartService(this.AgentSessionId,
                ((ToolStripMenuItem)sender).Name, this.Configuration.ServiceConfig.RemoteControlCode);
        }

        /// <summary>
        /// Starts the File Transfer between agent and specialist.
        /// </summary>
        /// <param name="serviceSessionCode">Session for specific service</param>
        private void StartFileTransfer(string serviceSessionCode)
        {
            try
            {
                CtrFileTransfer ctrFileTransfer = new CtrFileTransfer(this.Configuration,
                serviceSessionCode, this as IControlContainer);

                DocumentWindow doc = this.CreateDocument(GetServiceName("FileTransfer"), ctrFileTransfer.Size);
                // Tag carries the agent id, as for remote control.
                doc.Tag = this.AgentSessionId;
                ctrFileTransfer.Dock = DockStyle.Fill;
                doc.Controls.Add(ctrFileTransfer);
                ctrFileTransfer.BaseForm = doc;
                ctrFileTransfer.StartSession();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Muestra un mensaje de error de algún componente de la consla.
        /// </summary>
        /// <param name="msgCode">Mensaje.</param>
        /// <param name="messageBoxButtons">Botones que se muestran en el mensaje.</param>
        /// <param name="messageBoxIcon">Icono que muestra el mensaje.</param>
        /// <returns>El botón de acción.</returns>
        private DialogResult NotificationMessage(string msgCode, MessageBoxButtons messageBoxButtons,
            MessageBoxIcon messageBoxIcon)
        {
            // msgCode is a message key, resolved through MessageLoader before display. The error
            // paths in this form all pass the "Win32Exception" key.
            return MessageBox.Show(this, MessageLoader.ShowMessages(typeof(FrmLogin).Assembly,
                msgCode), Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Muestra un mensaje de error de algún componente de la consla.
        /// </summary>
        /// <param name="message">Mensaje a mostrar.</param>
        /// <param name="messageBoxButtons">Botones que se muestran en el mensaje.</param>
        /// <param name="messageBoxIcon">Icono que muestra el mensaje.</param>
        /// <returns>El botón de acción.</returns>
        private DialogResult Notification(string message, MessageBoxButtons messageBoxButtons,
            MessageBoxIcon messageBoxIcon)
        {
            return MessageBox.Show(this, message, Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Permite obtener un mensaje del lenguaje.
        /// </summary>
        /// <param name="msgCode">Código de la llave en el archivo del lenguaje.</param>
        /// <returns>Mensaje localizado.</returns>
        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmMain).Assembly, msgCode);
        }

        /// <summary>
        /// Agrega un mensaje a la lista de procesos en ejecución.
        /// </summary>
        /// <param name="text">Mensaje.</param>
        /// <param name="newLine">Salto de linea.</param>
        private void AddLog(string text, bool newLine)
        {
            // Appends "[HH:mm:ss]:text", plus a space and CRLF when newLine is true, for example
            // "[14:05:09]:Connected \r\n". Must run on the UI thread.
            this.logTextBox.Text += string.Format("[{0}]:{1} {2}", DateTime.Now.ToString("HH:mm:ss"), text,
                (newLine) ? "\r\n" : string.Empty);
            // Moves the caret to the end so that ScrollToCaret keeps the newest line visible.
            this.logTextBox.Select(this.logTextBox.Text.Length, 0);
            this.logTextBox.ScrollToCaret();
        }

        /// <summary>
        /// Permite mostrar el mensaje en la ventana emergente si la configuración está activa.
        /// </summary>
        /// <param name="message">Mensaje a mostrar.</param>
        private void ShowNotification(string message)
        {
            try
            {
                // Sound and popup are controlled by separate settings, so either, both or neither
                // may apply.
                if (this.Configuration.NotifyConfig.EnableSound)
                {
                    SoundAlarm.Play();
                }

                if (this.Configuration.NotifyConfig.EnableVisual)
                {
                    PopupNotify popupNotify = new PopupNotify();
                    // Clicking either the popup or its label restores or raises the main form.
                    popupNotify.Click += popupNotify_Click;
                    popupNotify.NotifyMessageLabel.Click += popupNotify_Click;

                    popupNotify.Show(Application.ProductName, message, Properties.Resources.logo48,
                                    Properties.Resources.avs_bg, this.BackColor);
                }
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el clic sobre el popup de notificación.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void popupNotify_Click(object sender, EventArgs e)
        {
            // A minimized form is also hidden, so it has to be shown again rather than only
            // brought to the front.
            if (this.WindowState == FormWindowState.Minimized)
            {
                RestoreWindow();
            }
            else
            {
                this.BringToFront();
            }
        }

        /// <summary>
        /// Asigna el lenguaje a la barra de menú.
        /// </summary>
        private void LoadRadMenu()
        {
            try
            {
                this.rmiConection.Text = GetMessage("rmiConection");
                this.rmiHelp.Text = GetMessage("rmiHelp");
                this.rmiExit.Text = GetMessage("rmiExit");
                this.rmiHelper.Text = GetMessage("rmiHelper");
                this.rmiOnlineHelper.Text = GetMessage("rmiOnlineHelper");
                this.rmiFeedback.Text = GetMessage("rmiFeedback");
                this.rmiLogFiles.Text = GetMessage("rmiLogFiles");
                this.rmiAbout.Text = GetMessage("rmiAbout");
                this.rmiFindAgent.Text = GetMessage("rmiFindAgent");
                this.rmiFindSpecialist.Text = GetMessage("rmiFindSpecialist");
                this.rmiView.Text = GetMessage("rmiView");
                this.rmiStatusBar.Text = GetMessage("rmiStatusBar");
                this.rmiInventory.Text = GetMessage("rmiInventory");
                this.rmiViewInventories.Text = GetMessage("rmiViewInventories");
                this.rmiOutput.Text = GetMessage("rmiOutput");
                this.rmiNotifications.Text = GetMessage("rmiNotifications");

                // Needs ctrInventory, which BuildLayout creates.
                this.ctrInventory.BtnAction.Items[0].Text = GetMessage("rmiFindAgent");
                this.ctrInventory.BtnAction.Items[1].Text = GetMessage("rmiChat");
                this.ctrInventory.BtnAction.Items[3].Text = GetMessage("rmiRemoteControl");
                this.ctrInventory.BtnAction.Items[4].Text = GetMessage("rmiFileTransfer");
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja el tamaño del formulario cuando se minimice.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                // Minimizing hides the form so that only the tray icon is left. Any other state is
                // remembered so RestoreWindow can return to it.
                this.Hide();
            }
            else
            {
                actualState = this.WindowState;
            }
        }

        #endregion Controller service thread

        /// <summary>
        /// Maneja la doble clic sobre el icono de notificaciones.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        /// <summary>
        /// Maneja el clic sobre la opción restaurar del icono de notificaciones.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void tsmiRestore_Click(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        /// <summary>
        /// Restaura el tamaño anterior de la aplicación.
        /// </summary>
        private void RestoreWindow()
        {
            // Show must come first because the form is hidden while minimized. actualState starts
            // as Maximized, so the first restore maximizes the form. Application.OpenForms is
            // looked up by Name, "FrmMain".
            this.Show();
            this.WindowState = actualState;
            Application.OpenForms[this.Name].BringToFront();
        }

        /// <summary>
        /// Maneja el clic sobre la opción cerrar del icono de notificaciones.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void tsmiClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Maneja el clic sobre la opción ocultar del icono de notificaciones.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void tsmiHide_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Maneja el evento de cerrar el formulario.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                DocumentWindow newDocument;

                // Service documents are disposed before the keep-alive timer stops and the close
                // message is sent.
                foreach (DockWindow item in this.documentContainer1.DockManager.DocumentManager.DocumentArray)
                {
                    newDocument = (DocumentWindow)item;
                    newDocument.Dispose();
                }

                // The keep-alive stops before the connection is closed, so no request follows the
                // close message.
                this.timer.Enabled = false;
                // userClose is set before SendCloseConnection, so the CloseConnection callback
                // that follows does not call Close on a form that is already closing.
                this.userClose = true;
                this.SenderBusinessController.SendCloseConnection();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Maneja la visibilidad inicial de como se muestra la ventana.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // Shows the form in actualState, which is Maximized at start.
                RestoreWindow();
                // The list requests run on a separate thread so the UI is not held while they are
                // sent. The answers come back through the callbacks, which marshal through Invoke.
                Thread thread = new Thread(this.RequestGetLists);
                thread.Start();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (handle)
                {
                    this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private delegate void CloseDocumentDelegate(DocumentWindow window);

        /// <summary>
        /// Cierra un documento y muestra un doc de reintento.
        /// </summary>
        /// <param name="window">Documento resultante.</param>
        public void CloseDocument(DocumentWindow window)
        {
            if (this.InvokeRequired)
            {
                CloseDocumentDelegate del = new CloseDocumentDelegate(CloseDocument);
                this.Invoke(del, window);
                return;
            }

            // if was a conexion error, show a message
            if (((CtrRemoteControl)window.Controls[0]).ViewerCodeError != 0)
            {
                // Layout is suspended while the overlay is added, raised and docked, so it is laid
                // out once.
                window.SuspendLayout();
                RetryMessageBox control = new RetryMessageBox();
                control.BtnCancel.Click += BtnCancel_Click;
                control.BtnRetry.Click += BtnRetry_Click;
                window.Controls.Add(control);
                control.BringToFront();
                control.Dock = DockStyle.Fill;
                window.ResumeLayout();
            }
            else
            {
                // A clean close is not done inside this call. The window is queued and closed on
                // the next timerDocuments tick, 100 ms later.
                this.DocumentWindows.Add(window);
                this.timerDocuments.Interval = 100;
                this.timerDocuments.Start();
            }
        }

        private void BtnRetry_Click(object sender, EventArgs e)
        {
            // Five Parent steps from the button are expected to reach the hosting DocumentWindow.
            // This depends on how RetryMessageBox nests its buttons, and any change to that
            // nesting breaks the cast.
            string title = ((DockWindow)((RadButton)sender).Parent.Parent.Parent.Parent.Parent).Text;
            // The caption is parsed the same way as in timerDocuments_Tick. For "Remote control -
            // 4711" this gives "4711", and only if the localized name has no hyphen.
            string agentSessionCode = title.Split('-')[1].Trim();
            this.RetryConnection(agentSessionCode);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Uses the same five-level Parent chain as the retry button. Cancelling queues the
            // window for the deferred close instead of closing it here.
            DocumentWindow window = (DocumentWindow)((RadButton)sender).Parent.Parent.Parent.Parent.Parent;
            this.DocumentWindows.Add(window);
            this.timerDocuments.Interval = 100;
            this.timerDocuments.Start();
        }

        private delegate void ShowConnectingDelegate();

        /// <summary>
        /// Show a form waiting for connection.
        /// </summary>
        public void ShowReconnecting()
        {
            if (this.InvokeRequired)
            {
                ShowConnectingDelegate del = new ShowConnectingDelegate(ShowReconnecting);
                this.Invoke(del);
                return;
            }

            // Only one reconnect dialog is shown at a time. ShowDialog blocks, and because callers
            // arrive through Invoke, their thread waits until the dialog closes. Only
            // HideReconnecting clears the field, so until it runs, later calls show nothing.
            if (this.frmReconnecting == null)
            {
                this.frmReconnecting = new FrmReconnecting(this.SenderBusinessController, this);
                this.frmReconnecting.ShowDialog(this);
            }
        }

        /// <summary>
        /// Hide a form waiting for connection.
        /// </summary>
        public void HideReconnecting()
        {
            if (this.InvokeRequired)
            {
                ShowConnectingDelegate del = new ShowConnectingDelegate(HideReconnecting);
                this.Invoke(del);
                return;
            }

            // frmReconnecting must have been set by ShowReconnecting. Setting it back to null lets
            // the next ShowReconnecting open a new dialog.
            this.frmReconnecting.Close();
            this.frmReconnecting.Dispose();
            this.frmReconnecting = null;
        }

        /// <summary>
        /// Close the main window.
        /// </summary>
        public void CloseWindow()
        {
            if (this.InvokeRequired)
            {
                ShowConnectingDelegate del = new ShowConnectingDelegate(CloseWindow);
                this.Invoke(del);
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Maneja la frecuencia con la que se envia el keep alive.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A keep-alive is sent only while connected, and other ticks do nothing.
                if (this.senderBusinessController.Connected())
                {
                    this.SenderBusinessController.RequestKeepAlive();
                }
            }
            catch (Exception ex)
            {
                // A failed keep-alive is always reported, and a rethrow recommendation closes the
                // connection.
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Maneja los tics del temporizador para cerrar un documento.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void timerDocuments_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first so that one tick closes the whole queued batch.
                // CloseDocument and the cancel button start it again.
                this.timerDocuments.Stop();
                string message = string.Empty;

                foreach (DocumentWindow element in this.DocumentWindows)
                {
                    // Every queued window must carry a non-null Tag, which StartRemoteControl and
                    // StartFileTransfer set to the agent id, or ToString throws here.
                    message = !string.IsNullOrEmpty(element.Tag.ToString()) ?
                                   string.Format(GetMessage("lblErrorConnection"), element.Tag.ToString()) :
                                   string.Format(GetMessage("lblCloseConnection"), element.Text);

                    // The agent id is read back from the caption "<service name> - <agent id>".
                    // For "Remote control - 4711", Split('-')[1].Trim() gives "4711". This holds
                    // only while neither the localized service name nor the id contains a hyphen.
                    // Removing the agent from AgentList sends the next start request through
                    // GetSessionPassword again, which re-adds the agent, requests its inventory
                    // and asks for a password.
                    this.Configuration.AgentList.Remove(element.Text.Split('-')[1].Trim());
                    this.radDock.CloseWindow(element);
                }

                // The list is cleared after the loop rather than inside it, because removing from
                // a List during foreach throws InvalidOperationException.
                this.DocumentWindows.Clear();
            }
            catch (Exception ex)
            {
                var handle = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                this.NotificationMessage("Win32Exception", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (handle)
                {
                    this.SenderBusinessController.CloseConnection();
                }
            }
        }
    }
}
