/*
 * Starts the Windows Forms launcher, allowing one instance per install folder through a
 * session-local mutex named from a hash of that folder; a repeat launch shows a notice and exits.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace DorbeVex;

internal static class Program
{
    [STAThread]
    static void Main()
    {
        // Isola um launcher por pasta; duas pastas diferentes podem coexistir.
        var baseDir = Path.GetFullPath(AppContext.BaseDirectory)
                      .TrimEnd(Path.DirectorySeparatorChar)
                      .ToUpperInvariant();
        var suffix = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(baseDir)))[..16];
        // The using keeps the mutex held until Run returns, covering the form's whole lifetime.
        using var mutex = new Mutex(true, "Local\\DorbeVex_Launcher_" + suffix, out var createdNew);
        if (!createdNew)
        {
            MessageBox.Show("O launcher do DorbeVex já está aberto.", "DorbeVex", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        ApplicationConfiguration.Initialize();
        Application.Run(new MainForm());
    }
}
