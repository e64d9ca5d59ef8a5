using System;
using System.Windows.Forms;

namespace K700PCGateway
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form does its lookup on load and closes itself once the guide opens.
            Application.Run(new MessageForm());
        }
    }
}
