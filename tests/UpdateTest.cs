/*
 * Runs Update against the stub server on a fresh temporary directory. The test first writes
 * altered client content, so the executable must be detected as modified and replaced by the
 * server copy, while data/mapa.dat, never created, must be downloaded as missing.
 */
using System;
using System.IO;
using Xunit;
namespace DorbeVex;

public class UpdateTest
{
    [Fact]
    public void UpdateFetchesModifiedAndMissingFiles()
    {
        var server = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/server/");
        var game = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + "/";
        File.WriteAllText(game + "DorbeVex Client.exe", "modificado");
        Assert.Equal("DorbeVex Client.exe", MainForm.Update(new() { ManifestUrl = server + "manifest.json", PatchBaseUrl = server }, game));
        Assert.Equal(File.ReadAllText(server + "DorbeVex Client.exe"), File.ReadAllText(game + "DorbeVex Client.exe"));
        Assert.True(File.Exists(game + "data/mapa.dat"));
    }
}
