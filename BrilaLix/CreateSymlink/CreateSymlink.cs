using System;
using BrilaLix.Common;
using System.Windows.Forms;


namespace BrilaLix.CreateSymlink
{
    public class CreateSymlink
    {
        private static System.Threading.ThreadExceptionEventHandler m_ThreadExceptionEventHandler;
        private static UnhandledExceptionEventHandler m_UnhandledExceptionEventHandler;

        public static void Main(string[] args)
        {
            InitExceptionHandlers();
            try
            {
                // Only exactly one argument equal to "-d" removes the links; any other argument
                // list, including none, creates them.
                if ((args.Length == 1) && (args[0] == "-d"))
                {
                    RegistrySymlinkUtils.RemoveRegistrySymlink();
                }
                else
                {
                    RegistrySymlinkUtils.CreateRegistrySymlink();
                }
            }
            catch
            {
                Environment.Exit(1);
            }
        }

        private static void InitExceptionHandlers()
        {
            m_ThreadExceptionEventHandler = new System.Threading.ThreadExceptionEventHandler((parent, evt) =>
                {
                    // Unhandled errors end the process with exit code 1 and no dialog.
                    Environment.Exit(1);
                });

            Application.ThreadException += m_ThreadExceptionEventHandler;
            // CatchException routes Windows Forms thread exceptions to the ThreadException handler
            // above; it must be set before any form or control is created, or the call throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            m_UnhandledExceptionEventHandler = new UnhandledExceptionEventHandler((parent, evt) =>
                {
                    Environment.Exit(1);
                });
            AppDomain.CurrentDomain.UnhandledException += m_UnhandledExceptionEventHandler;
        }
    }
}
