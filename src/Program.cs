namespace Renlaza.AVS.Console
{
    using System;
    using System.Windows.Forms;
    using Unity;
    using System.Diagnostics;
    using System.Configuration;
    using Microsoft.Practices.Unity.Configuration;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// Clase inicio de aplicación.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Punto de entrada de la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Culture is set before any form is created so resources load in the chosen language.
            LoadCulture();
            DoStartup();
        }

        /// <summary>
        /// Método para cargar las configuraciones de cultura.
        /// </summary>
        private static void LoadCulture()
        {
            var culture = ConfigurationManager.AppSettings["Language"] ?? string.Empty;

            // A missing or blank value or "auto" keeps the system culture.
            if (culture.Trim() != string.Empty && !culture.Equals("auto"))
            {
                var cultureInfo = new CultureInfo(culture);
                Application.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                Thread.CurrentThread.CurrentCulture = cultureInfo;
            }

            // Visual styles must be enabled before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        /// <summary>
        /// Muestra el formulario de acceso y luego el formulario principal.
        /// </summary>
        private static void DoStartup()
        {
            try
            {
                // One container is shared by the sign-in and main windows.
                var container = LoadContainer();
                var systemConnect = new FrmLogin(container);

                Application.Run(systemConnect);

                // Abort restarts the whole process, which shows the sign-in window again.
                if (systemConnect.DialogResult == DialogResult.Abort)
                {
                    Application.Restart();
                }
                else if (systemConnect.DialogResult == DialogResult.OK)
                {
                    // The main window runs only after a successful sign-in and receives the
                    // entered credentials.
                    Application.Run(new FrmMain(container, systemConnect.UserName, systemConnect.UserPassword));
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // Any startup failure is only traced, and the application then ends.
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Gets the container.
        /// </summary>
        /// <returns>UnityContainer</returns>
        private static UnityContainer LoadContainer()
        {
            var container = new UnityContainer();

            var unitySection = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
            // The configuration must define a unity section with a container named "containerOne".
            unitySection.Containers["containerOne"].Configure(container);

            return container;
        }
    }
}
