/*
 * Sets up the application by showing a new Page as the root visual on startup. When no debugger is
 * attached, it marks unhandled exceptions as handled and reports them to the host page as a
 * browser-side error.
 */
namespace PPTViewer
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;

    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Page();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception is left unhandled so the debugger can break
            // on it.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                try
                {
                    string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                    // Quotes become apostrophes and CRLF becomes a literal \n, so the message fits
                    // inside the double-quoted script string passed to Eval.
                    errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");
                    HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
                }
                catch (Exception)
                { }
            }
        }
    }
}
