/*
 * Plain data holders for the launcher: settings, a manifest listing expected files with SHA-256
 * hashes and sizes, and the outcome of checking files against it. IntegrityResult gathers missing
 * and modified paths, and counts as success only when both lists are empty.
 */
using System;
using System.Collections.Generic;

namespace DorbeVex;

internal sealed class LauncherConfig
{
    /// <summary>
    /// Defaults apply when settings omit a value; IntegrityManifest uses the same default
    /// executable name.
    /// </summary>
    public string GameExecutable { get; set; } = "DorbeVex Client.exe";
    public string GameArguments { get; set; } = "";
    public string SetupExecutable { get; set; } = "opensetup.exe";
    public string ManifestUrl { get; set; } = "";
    public string ManifestSignatureUrl { get; set; } = "";
    public string PatchBaseUrl { get; set; } = "";
    public string WebsiteUrl { get; set; } = "";
    public string DiscordUrl { get; set; } = "";
    public string NewsTitle { get; set; } = "BEM-VINDO AO DORBEVEX";
    public string NewsText { get; set; } = "Uma nova jornada começa. Mantenha o launcher atualizado e jogue sempre pela entrada oficial.";
}

internal sealed class IntegrityManifest
{
    public int Version { get; set; }
    public DateTimeOffset CreatedAt { get; set; }
    public string GameExecutable { get; set; } = "DorbeVex Client.exe";
    public List<ManifestFile> Files { get; set; } = new();
}

internal sealed class ManifestFile
{
    public string Path { get; set; } = "";
    public string Sha256 { get; set; } = "";
    public long Size { get; set; }
}

internal sealed class IntegrityResult
{
    /// <summary>
    /// Checked plays no part here, so a run that checked zero files still reports success.
    /// </summary>
    public bool Success => Missing.Count == 0 && Modified.Count == 0;
    public int Checked { get; set; }
    public List<string> Missing { get; } = new();
    public List<string> Modified { get; } = new();
}
