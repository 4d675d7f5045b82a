namespace Renlaza.AVS.Console.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using Renlaza.AVS.Common.Interfaces.Business.Console;
    using Renlaza.AVS.Common.Interfaces.UI.Console;
    using Renlaza.AVS.Console.UI.Util;
    using Telerik.WinControls.UI;
    using Unity;
    using Xunit;

    /// <summary>
    /// The program starts to its sign-in window from its own configuration.
    /// </summary>
    public class StartTests : IDisposable
    {
        [Fact]
        public void LoginWindowIsBuiltFromProgramContainer()
        {
            using (var gateway = new Gateway())
            {
                var container = Ui.LoadContainer();
                Ui.Start(() => Application.Run(new FrmLogin(container)));
                var login = Ui.Window<FrmLogin>();

                Assert.Same(container.Resolve<IConfiguration>("Configuration"), login.Configuration);
                Assert.True(Ui.WaitFor(() => login.SenderBusinessController != null));
                Assert.Same(container.Resolve<ISenderBusinessController>("SenderBusinessController"), login.SenderBusinessController);
                var user = login.Field<RadTextBox>("txtUsername");
                Assert.True(Ui.WaitFor(() => login.Call(() => user.Enabled)), "the inputs were not enabled once connected");
                Assert.Contains("Connected", login.Call(() => login.Field<RadTextBox>("txtStatus").Text));
            }
        }

        [Fact]
        public void CultureWithoutLanguageSettingStaysTheSystemOne()
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, text = File.ReadAllText(file);
            try
            {
                File.WriteAllText(file, Regex.Replace(text, "<add key=\"Language\"[^>]*>", string.Empty));
                ConfigurationManager.RefreshSection("appSettings");
                Assert.Null(ConfigurationManager.AppSettings["Language"]);
                var culture = Thread.CurrentThread.CurrentCulture;
                var program = typeof(FrmLogin).Assembly.GetType("Renlaza.AVS.Console.Program");
                program.GetMethod("LoadCulture", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.Same(culture, Thread.CurrentThread.CurrentCulture);
            }
            finally
            {
                File.WriteAllText(file, text);
            }
        }

        [Fact]
        public void MessageLoaderGivesTextOfKnownCodeAndEmptyForUnknown()
        {
            Assert.Equal("Remote control", MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, "RemoteControl"));
            Assert.Equal(string.Empty, MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, "NoSuchCode"));
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }
    }
}
