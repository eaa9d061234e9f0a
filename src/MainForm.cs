/*
 * Shows a launcher window configured from launcher.json beside the program, or from a default
 * LauncherConfig when that file is absent. The play button calls Update, which downloads the
 * manifest, fetches each listed file that Check finds missing or modified, checks again, and only
 * then starts the game and closes the form. AddButton catches any exception from a button's action
 * and shows its message in the status label.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace DorbeVex;

internal sealed class MainForm : Form
{
    readonly string gameDir = AppContext.BaseDirectory;
    readonly LauncherConfig config = new();
    readonly FlowLayoutPanel buttons = new() { Dock = DockStyle.Bottom, AutoSize = true };
    readonly Label status = new() { Dock = DockStyle.Bottom, Height = 40 };

    public MainForm()
    {
        var path = Path.Combine(gameDir, "launcher.json");
        if (File.Exists(path))
            config = JsonConvert.DeserializeObject<LauncherConfig>(File.ReadAllText(path));
        Text = "DorbeVex";
        AddButton("JOGAR", () => { Start(Update(config, gameDir), config.GameArguments); Close(); });
        AddButton("CONFIGURAR", () => Start(config.SetupExecutable, ""));
        AddButton("SITE", () => Process.Start(config.WebsiteUrl));
        AddButton("DISCORD", () => Process.Start(config.DiscordUrl));
        // Added before the docked controls so that it fills only the space they leave.
        Controls.Add(new Label { Text = config.NewsText, Dock = DockStyle.Fill });
        Controls.Add(new Label { Text = config.NewsTitle, Dock = DockStyle.Top, Font = new Font(Font, FontStyle.Bold) });
        Controls.Add(buttons);
        Controls.Add(status);
    }

    void AddButton(string text, Action action)
    {
        var button = new Button { Text = text, AutoSize = true };
        button.Click += (_, _) =>
        {
            try { action(); }
            catch (Exception e) { status.Text = e.Message; }
        };
        buttons.Controls.Add(button);
    }

    /// <summary>
    /// Paths resolve against the game directory, which is also the working directory.
    /// </summary>
    void Start(string file, string arguments) =>
        Process.Start(new ProcessStartInfo(Path.Combine(gameDir, file), arguments) { UseShellExecute = false, WorkingDirectory = gameDir });

    internal static string Update(LauncherConfig config, string gameDir)
    {
        // An empty manifest URL skips verification and launches the configured executable.
        if (config.ManifestUrl == "")
            return config.GameExecutable;
        using var web = new WebClient();
        var manifest = JsonConvert.DeserializeObject<IntegrityManifest>(web.DownloadString(config.ManifestUrl));
        var result = Check(manifest, gameDir);
        foreach (var file in result.Missing.Concat(result.Modified))
        {
            var path = Path.Combine(gameDir, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Joined by plain concatenation, so the base URL needs a trailing separator: base
            // "patch/" and file "data/mapa.dat" give "patch/data/mapa.dat".
            web.DownloadFile(config.PatchBaseUrl + file, path);
        }
        // Rechecking catches downloads that still fail to match, refusing the launch.
        if (!Check(manifest, gameDir).Success)
            throw new InvalidOperationException("Arquivos do jogo inválidos.");
        return manifest.GameExecutable;
    }

    internal static IntegrityResult Check(IntegrityManifest manifest, string gameDir)
    {
        var result = new IntegrityResult { Checked = manifest.Files.Count };
        foreach (var file in manifest.Files)
        {
            var path = Path.Combine(gameDir, file.Path);
            if (!File.Exists(path))
                result.Missing.Add(file.Path);
            else if (new FileInfo(path).Length != file.Size
                     || Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path))) != file.Sha256.ToUpperInvariant())
                result.Modified.Add(file.Path);
        }
        return result;
    }
}
