/*
 * Launches Microsoft Edge in app mode on a fixed URL with a persistent profile folder, or shows a
 * warning when Edge cannot be found. Main asks GetEdgePath for the browser executable, checks that
 * it exists, builds the command-line arguments and starts the process without waiting for it.
 * GetEdgePath tries two fixed install paths, then the App Paths registry entry, and returns an
 * empty string if none of them resolves.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace MelreLin
{
    static class Program
    {
        // Uygulama başlatıldığında çalışacak ana metot
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string url = "https://assistant.example";
            string edgePath = GetEdgePath();

            // GetEdgePath returns "" when nothing is found, so the empty check sends that case to
            // the warning dialog.
            if (!string.IsNullOrEmpty(edgePath) && File.Exists(edgePath))
            {
                // Uygulama verilerini kaydetmek için yerel AppData klasörünü kullanıyoruz
                string cacheDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WelbeTo_AppCache");
                
                // Edge'in çerezlerini ve oturum bilgilerini kalıcı olarak saklaması için --user-data-dir kullanıyoruz
                string args = $"--app=\"{url}\" --user-data-dir=\"{cacheDir}\" --window-size=1200,850";

                // With UseShellExecute false, msedge.exe is started directly with these arguments;
                // Main then returns and the launcher exits, leaving Edge running on its own.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = edgePath,
                    Arguments = args,
                    UseShellExecute = false
                };

                Process.Start(psi);
            }
            else
            {
                MessageBox.Show("WelbeTo uygulamasının çalışabilmesi için Microsoft Edge gereklidir.\nLütfen Microsoft Edge yükleyin veya internet bağlantınızı kontrol edin.", 
                    "WelbeTo Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Bilgisayara yüklü olan Microsoft Edge tarayıcısının tam dosya yolunu bulan fonksiyon
        private static string GetEdgePath()
        {
            string path32 = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
            // The x86 location is checked first, so it wins when both paths exist.
            if (File.Exists(path32)) return path32;

            string path64 = @"C:\Program Files\Microsoft\Edge\Application\msedge.exe";
            if (File.Exists(path64)) return path64;

            try
            {
                // Windows Kayıt Defteri üzerinden Edge kurulum yolunu tarar
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\msedge.exe"))
                {
                    // OpenSubKey returns null when the key is missing; the empty name reads the
                    // key's default value.
                    if (key != null)
                    {
                        object val = key.GetValue("");
                        if (val != null && File.Exists(val.ToString()))
                            return val.ToString();
                    }
                }
            }
            catch { }

            // Registry exceptions are swallowed by the catch above, so they also end up with this
            // empty result.
            return "";
        }
    }
}
