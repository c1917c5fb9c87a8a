using System;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

// Starts the actual game from its bundled runtime folder, so players launch the game from the
// folder root instead of digging into runtime/.
static class Launcher
{
    private const string Missing =
        "ゲームのファイルが見つかりません。ZIPファイルをすべて展開してから「Hapisama Prelude.exe」を起動してください。";

    [STAThread]
    static int Main(string[] args)
    {
        string gameDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runtime");
        string gameExe = Path.Combine(gameDir, "Hapisama Prelude.exe");
        if (!File.Exists(gameExe))
        {
            MessageBox.Show(Missing, "Hapisama Prelude", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            // Nonzero exit code signals the missing game.
            return 1;
        }

        // Forward the arguments to the game, quoting them where needed.
        var joined = new System.Text.StringBuilder();
        foreach (var arg in args)
        {
            if (joined.Length > 0) joined.Append(' ');
            // Quoting follows the Windows argv rules: backslashes before a quote are doubled and
            // the quote escaped, and trailing backslashes doubled so the closing quote survives.
            // Example: a\"b becomes "a\\\"b". Empty arguments become "" so they are not dropped.
            joined.Append(arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0
                ? arg : "\"" + Regex.Replace(Regex.Replace(arg, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"");
        }

        var gameInfo = new ProcessStartInfo(gameExe, joined.ToString());
        // Set to runtime so the game resolves relative paths there rather than in the launcher's
        // folder.
        gameInfo.WorkingDirectory = gameDir;
        gameInfo.UseShellExecute = false;
        Process.Start(gameInfo);
        return 0;
    }
}
