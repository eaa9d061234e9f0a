/*
 * Enables visual styles for the Windows Forms application at startup.
 */
using System.Windows.Forms;
namespace DorbeVex;

internal static class ApplicationConfiguration
{
    public static void Initialize() => Application.EnableVisualStyles();
}
