using System.Configuration;
using System.Globalization;
using Comet3.Properties;

namespace Comet3
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A new version starts with default settings; the previous version's are carried over
            // once.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                // Mono saves a setting that still holds its default as an empty value, which reads
                // back as no colour and no language, so each is assigned its own value first.
                foreach (SettingsProperty property in Settings.Default.Properties)
                {
                    Settings.Default[property.Name] = Settings.Default[property.Name];
                }
                Settings.Default.Save();
            }

            // The saved language is applied before any form or resource is created.
            try
            {
                var culture = CultureInfo.GetCultureInfo(Settings.Default.Language);
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
            }
            catch (CultureNotFoundException)
            {
            }

            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (_, e) => ShowUnexpectedError(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (_, e) => ShowUnexpectedError(e.ExceptionObject as Exception);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void ShowUnexpectedError(Exception ex)
        {
            MessageBox.Show(string.Format(Resources.Error_Unexpected_Message, ex?.Message),
                Resources.Error_Unexpected_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
