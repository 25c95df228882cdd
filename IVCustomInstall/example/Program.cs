// Example host: does what InstallUtil does for IVInstaller, which Mono's installutil can't.
//   mono IVInstallHost.exe /DP_TargetDir=DIR/        Install, then Commit (Rollback if Install throws)
//   mono IVInstallHost.exe /u /DP_TargetDir=DIR/     Uninstall
using System;
using System.Collections;
using System.Configuration.Install;
using IVCustomInstall;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        bool uninstall = Array.IndexOf(args, "/u") >= 0;

        // Mono's InstallContext doesn't parse /NAME=value, so the parameters are set here.
        IVInstaller installer = new IVInstaller();
        installer.Context = new InstallContext();
        foreach (string arg in args)
        {
            int eq = arg.IndexOf('=');
            if (arg.StartsWith("/") && eq > 0)
                installer.Context.Parameters[arg.Substring(1, eq - 1)] = arg.Substring(eq + 1);
        }

        if (uninstall)
        {
            installer.Uninstall(null);
            return 0;
        }

        Hashtable state = new Hashtable();
        try
        {
            installer.Install(state);
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.ToString());
            installer.Rollback(state);
            return 1;
        }
        installer.Commit(state);
        return 0;
    }
}
