using System.Diagnostics;
using System.Text;

namespace ZensaVio.Tests;

/// <summary>Finds the programs the tests run: the API stand-in and the phone, built beside this project.</summary>
static class Programs
{
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "ZensaVio.sln")))
            dir = dir.Parent;
        return dir.FullName;
    }

    /// <summary>The built program of a stubs/ project, in the configuration these tests were built in.</summary>
    public static string Dll(string project)
    {
        var configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
        return Path.Combine(Root, "stubs", project, "bin", configuration, "net10.0", project + ".dll");
    }

    public static Process Start(string dll, string arguments, Action<ProcessStartInfo> setUp = null)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {arguments}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardInputEncoding = new UTF8Encoding(false),
            StandardOutputEncoding = Encoding.UTF8,
            UseShellExecute = false
        };
        setUp?.Invoke(info);
        return Process.Start(info);
    }
}

/// <summary>The insurer's API stand-in on a free port of this machine.</summary>
sealed class Api : IDisposable
{
    readonly Process process;

    public Api()
    {
        process = Programs.Start(Programs.Dll("Api"), "--port 0");
        string line;
        while (!(line = process.StandardOutput.ReadLine() ?? throw new InvalidOperationException(process.StandardError.ReadToEnd())).StartsWith("API listening"))
        {
        }
        Url = line.Substring(line.IndexOf("http", StringComparison.Ordinal)).Trim();
        process.ErrorDataReceived += (s, e) => { };
        process.BeginErrorReadLine();
        Task.Run(() =>
        {
            while (process.StandardOutput.ReadLine() is string more)
                lock (Output)
                    Output.AppendLine(more);
        });
    }

    /// <summary>The base address the app asks, ending in /api/.</summary>
    public string Url { get; }

    public StringBuilder Output { get; } = new StringBuilder();

    public HttpClient Http { get; } = new HttpClient();

    public void Dispose()
    {
        if (!process.HasExited)
            process.Kill(true);
        process.WaitForExit();
    }
}

/// <summary>The phone running the app: send a command, read the screen that follows.</summary>
sealed class Phone : IDisposable
{
    readonly Process process;

    /// <param name="api">The API's base address, or null for the address written in the app.</param>
    /// <param name="storage">The phone's storage folder; a new one when null. Kept across phones that share it.</param>
    public Phone(string api, string options = "", string storage = null)
    {
        Storage = storage ?? Directory.CreateTempSubdirectory("phone").FullName;
        process = Programs.Start(Programs.Dll("Phone"), options, info =>
        {
            info.Environment["XDG_DATA_HOME"] = Storage;
            if (api != null)
                info.Environment["ZENSAVIO_API"] = api;
            else
                info.Environment.Remove("ZENSAVIO_API");
        });
        process.ErrorDataReceived += (s, e) => { };
        process.BeginErrorReadLine();
        Screen = ReadScreen();
    }

    public string Storage { get; }

    /// <summary>The screen shown after the last command.</summary>
    public string Screen { get; private set; }

    public string Do(string command)
    {
        process.StandardInput.WriteLine(command);
        process.StandardInput.Flush();
        return Screen = ReadScreen();
    }

    string ReadScreen()
    {
        var screen = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != "----")
        {
            if (line == null)
                throw new InvalidOperationException("The phone stopped:\n" + screen);
            screen.AppendLine(line);
        }
        return screen.ToString();
    }

    public void Dispose()
    {
        try
        {
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Close();
            if (!process.WaitForExit(5000))
                process.Kill(true);
        }
        catch (Exception)
        {
        }
    }
}
