/*
 * Starts the site for the tests and exposes its root folder and address. Building the fixture runs
 * the start script through Run, which executes a script from the root under bash and returns its
 * output. SiteCollection makes every class in the "site" collection share one fixture, so the site
 * starts once.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>Starts the site once for all tests with the README's start command.</summary>
public class SiteFixture : IDisposable
{
    public static readonly string Root = FindRoot();
    public const string BaseUrl = "http://127.0.0.1:8080/";

    public SiteFixture()
    {
        Run("start");
    }

    public void Dispose()
    {
    }

    public static string Run(string script)
    {
        var info = new ProcessStartInfo("/bin/bash", Path.Combine(Root, script))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            WorkingDirectory = Root
        };
        using (var process = Process.Start(info))
        {
            // Output is read to the end before waiting, so a script that fills the pipe cannot
            // block while this waits.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new InvalidOperationException(script + " failed: " + output);
            return output;
        }
    }

    static string FindRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Site.csproj")))
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        return dir;
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
}
