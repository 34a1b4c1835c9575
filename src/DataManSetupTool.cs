using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Utils;
using Microsoft.Win32;


namespace Cognex.GalnoRia.DataMan.UI
{
  /// <summary>
  /// The main class of the DataMan Setup Tool.
  /// </summary>
  public class DataManSetupTool
  {
    // Needed to prevent auto-collection of this form
    private static Form mainForm;

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    static void Main(string[] Argv)
    {
      // Force the loader to get instantiated as early as possible
      Internal.loader.init();
      MainWrapper(Argv);
    }

    static void MainWrapper(string[] Argv)
    {
      try
      {
        // Any exception escaping SubMain goes to the handler, including ones thrown before its
        // event handlers are registered.
        SubMain(Argv);
      }

      catch (Exception e)
      {
        UnhandledExceptionHandler.HandleUnhandledException(e);
      }
    }

    /// <summary>
    /// This is the actual entry point into the application
    /// </summary>
    /// <param name="Argv">The arguments from the command line.<para>
    /// no-shutdown:true - This sets unhandled exceptions to stay active as long as the user can still
    /// save configurations.</para></param>
    public static void SubMain(string[] Argv)
    {
      SystemEvents.SessionEnded += new SessionEndedEventHandler(SystemEvents_SessionEnded);

      System.AppDomain.CurrentDomain.UnhandledException +=
          new UnhandledExceptionEventHandler(UnhandledExceptionHandler.OnUnhandledException);
      Application.ThreadException +=
        new System.Threading.ThreadExceptionEventHandler(UnhandledExceptionHandler.OnGuiUnhandedException);

      // Ensure safe-scribble works.
      // This can happen for some reason after logging in
      // to XP after the app has been running for a while
      // under NT.
      try
      {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
          // The minor version must be above zero, so 5.1 and 6.1 call DoEvents while 5.0, 6.0 and
          // 10.0 skip it.
          if ((Environment.OSVersion.Version.Major >= 5)
              && (Environment.OSVersion.Version.Minor > 0))
          {
            // I think this won't cause unnecessary overhead
            // in NT/2K cases because those versions don't have
            // this problem.
            Application.DoEvents();
          }
        }

        Arguments ProgramArgs = new Arguments(Argv);

        // Only the exact lowercase value "true" turns an option on, and "True" or "1" leave it
        // off. The same holds for all-panes and show-connect.
        if (ProgramArgs["no-shutdown"] != null &&
            ProgramArgs["no-shutdown"].Equals("true"))
        {
          UnhandledExceptionHandler.DoNotExit=true;        
        }

        // The key is upper-cased before use, so "g" and "G" act the same.
        string DevModeKey = "g";
        if(ProgramArgs["dev-mode-key"] != null)
        {
          DevModeKey = ProgramArgs["dev-mode-key"];
        }

        bool bAllPanes = false;
        if(ProgramArgs["all-panes"] != null && ProgramArgs["all-panes"].Equals("true"))
        {
            bAllPanes = true;
        }

        bool bAlwaysShowConnect = false;
        if (ProgramArgs["show-connect"] != null && ProgramArgs["show-connect"].Equals("true"))
        {
            bAlwaysShowConnect = true;
        }

        PermissionSet permissionSet = new PermissionSet(PermissionState.Unrestricted);
        // This throws SecurityException when the process lacks full trust. The catch below reports
        // it, and no form is created.
        permissionSet.Demand();

        Genghis.Windows.Forms.SplashScreen splash = new Genghis.Windows.Forms.SplashScreen(typeof (FormSplash));

        Cognex.GalnoRia.DataMan.UIBase.DynamicGuiManager manager = new Cognex.GalnoRia.DataMan.UIBase.DynamicGuiManager();
        mainForm = new FormMain(manager, DevModeKey.ToUpper(), bAllPanes, bAlwaysShowConnect);
        try
        {
            // An InvalidOperationException from this timed close is ignored so startup continues.
            splash.Close(mainForm, 3000);
        }
        catch (System.InvalidOperationException)
        {
            
        }

        mainForm.Size = new System.Drawing.Size(1024, 738);

        try
        {
            Application.Run(mainForm);
        }
        finally
        {
            // This runs even when Run throws, so the splash is closed on every exit path.
            splash.Close(mainForm);
        }
      }
      catch (SecurityException)
      {
        MessageBox.Show(
            "This application requires full-trust security permissions to execute.",
            "Code Security Error",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
      }
    }

    private static void SystemEvents_SessionEnded(object sender, SessionEndedEventArgs e)
    {
      // This is set before Close so it is already in effect while the main form shuts down.
      UnhandledExceptionHandler.IgnoreExceptions = true;
      mainForm.Close();
      Application.Exit();
    }
  }
}
