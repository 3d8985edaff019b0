/*
 * Runs an elevated setup window that installs or updates a desktop application from a zip embedded
 * in the setup assembly. The constructor picks the language, checks for .NET Framework 4.8,
 * relaunches itself elevated if needed, and then either waits for the Install button or, when run
 * unattended, starts InstallierenAsync at once. InstallierenAsync runs a fixed sequence: OS check,
 * ending running instances, writing and unpacking the zip, removing leftovers and an older
 * per-user copy, creating shortcuts and writing an uninstall registry entry. All steps share the
 * static path fields, so a folder change must come before the install starts.
 */
using Ionic.Zip;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Task = System.Threading.Tasks.Task;
using File = System.IO.File;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Windows.Threading;

namespace TecTool_Setup
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set only after InitializeComponent succeeds, so it stays null if the process exits
        /// during the framework check.
        /// </summary>
        public static MainWindow Instance { get; private set; }
        /// <summary>
        /// Drives the one-second countdown in the finish panel during an unattended run. The field
        /// keeps the running timer so that a second start can stop it first.
        /// </summary>
        private DispatcherTimer _fertigCountdownTimer;
        /// <summary>
        /// Seconds left on the countdown. It is decremented on each timer tick and stops the timer
        /// at zero or below.
        /// </summary>
        private int _fertigCountdownSekunden;

        /// <summary>
        /// Two-letter language code passed to every Texte.GetText call. Only "de" and "en" are ever
        /// assigned.
        /// </summary>
        static string Sprache = "de";
        /// <summary>
        /// Target folder used by every install step: the zip path, extraction, shortcuts, the
        /// uninstall entry and the final launch. It is set in the constructor and may be changed by
        /// OrdnerAendern_Click.
        /// </summary>
        private static string _pathInstall = "";
        /// <summary>
        /// Where the embedded zip is written before unpacking. It must be rebuilt whenever
        /// _pathInstall changes, as both the constructor and OrdnerAendern_Click do.
        /// </summary>
        private static string _pathTecToolZip = "";
        /// <summary>
        /// True once an install has begun. Only the failure branches reset it, so after a
        /// successful run the close button still asks for confirmation.
        /// </summary>
        private static bool _installationLauft = false;
        /// <summary>
        /// Set by the unattended argument. It skips the manual Install click and later replaces the
        /// finish button with an automatic countdown and launch.
        /// </summary>
        private static bool _installationUnsichtbar = false;
        /// <summary>
        /// Becomes true when the install folder already existed before the zip was written.
        /// TecTool_starten uses it to choose the launch argument.
        /// </summary>
        private static bool _isUpdate = false;

        public MainWindow(string Args)
        {
            // Args is the whole command line as one string, so Contains is a substring test. For
            // example, "-unbeaufsichtigt -en" matches both this check and the unattended check
            // below.
            if (Args.Contains("-en")) Sprache = "en";
            else
            {
                // Without "-en", the UI culture decides. German stays German and any other
                // language, such as "fr", falls back to English.
                Sprache = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant();
                if (Sprache != "de") Sprache = "en";
            }

            if (Args.Contains("-unbeaufsichtigt")) _installationUnsichtbar = true;

            // This check runs before InitializeComponent, so when the runtime is missing no window
            // is ever built and only a message box is shown.
            if (!DotNetFrameworkChecker.IsNet48OrHigherInstalled())
            {
                if (System.Windows.MessageBox.Show(
    Sprache == "de"
        ? ".NET Framework 4.8 ist nicht installiert.\r\n\r\nOhne diese Laufzeit kann das TecTool nicht verwendet werden.\r\n\r\nJetzt den Microsoft-Download öffnen?"
        : ".NET Framework 4.8 is not installed.\r\n\r\nThe TecTool requires this runtime.\r\n\r\nOpen the Microsoft download page now?",
    "TecTool Professional Setup",
    System.Windows.MessageBoxButton.YesNo,
    System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
                {
                    // Process.Start with a URL opens the default browser through the shell. Any
                    // failure to open it is ignored because the process exits right after.
                    try
                    {
                        System.Diagnostics.Process.Start("https://go.microsoft.com/fwlink/?LinkId=2085155");
                    }
                    catch
                    {
                        // ignorieren
                    }
                }

                // Exit code 2 signals the missing runtime to whatever started the setup.
                // Environment.Exit does not return, so the following return only ends the method
                // for the compiler.
                System.Environment.Exit(2);
                return;
            }

            // The controls must exist before the localized captions below can be set on them.
            InitializeComponent();
            Instance = this;

            btn_Installieren.Content = Texte.GetText(Sprache, "Installieren");
            btn_OrdnerAendern.Content = Texte.GetText(Sprache, "Aendern");
            btn_fertig.Content = Texte.GetText(Sprache, "TecToolStarten");
            txt_Ort.Text = Texte.GetText(Sprache, "Installationsort");
            txt_fertig.Content = Texte.GetText(Sprache, "Fertig");
            chkbx_Neuigkeiten.Content = Texte.GetText(Sprache, "NeuigkeitenAnzeigen");

            // Without admin rights, the setup relaunches itself with the runas verb and the same
            // arguments, and kills this process. If UAC is declined, Process.Start throws and the
            // process is killed as well. Code below therefore only runs elevated.
            if (!IsAnAdministrator())
            {
                try
                {
                    // The runas verb makes the shell show the UAC prompt. Passing the same Args
                    // keeps the language and unattended flags for the elevated copy.
                    var startInfo = new ProcessStartInfo
                    {
                        Verb = "runas",
                        Arguments = Args,
                        FileName = Process.GetCurrentProcess().MainModule.FileName
                    };

                    Process.Start(startInfo);
                    Log.schreiben(Texte.GetText(Sprache, "SetupAdmin"), false);
                    Process.GetCurrentProcess().Kill();
                }
                catch (Exception Ex)
                {
                    Log.schreiben(string.Format(Texte.GetText(Sprache, "SetupAdminError"), Ex), false);
                    Process.GetCurrentProcess().Kill();
                }
            }

            // From here on the process holds an administrator token, which is needed for writing
            // to Program Files, the all-users desktop and start menu, and HKLM.
            Log.schreiben(Texte.GetText(Sprache, "SetupAdmin"), false);
            txt_Titel.Content = "TecTool Professional Setup - Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            Log.schreiben(Texte.GetText(Sprache, "TTWirdGestartet"), true);

            // The default target is a two-level subfolder under Program Files. It can be replaced
            // through OrdnerAendern_Click before the install starts.
            _pathInstall = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "BribeNex", "TecTool Professional");
            txtPfad.Text = _pathInstall;
            _pathTecToolZip = Path.Combine(_pathInstall, "TecTool.zip");

            TxtAusgabe.Text = Texte.GetText(Sprache, "SetupDesc1");

            // In interactive mode the extra hints are shown and the user starts the install with
            // the button.
            if (!_installationUnsichtbar)
            {
                TxtAusgabe.Text += "\r\n" + Texte.GetText(Sprache, "SetupDesc2");
                TxtAusgabe.Text += "\r\n" + Texte.GetText(Sprache, "SetupDesc3");
            }
            else
            {
                // The returned task is not awaited, so the constructor finishes and the window
                // appears while the install continues through its awaits on the UI thread.
                InstallierenAsync();
            }
        }

        /// <summary>
        /// Runs the whole install on the UI thread. Every await resumes on the dispatcher, so
        /// controls can be changed directly. The Task.Delay pauses only slow the sequence down so
        /// the log can be read. Each failure branch stops the progress bar and clears
        /// _installationLauft, but the Install and folder buttons stay collapsed, so the window
        /// offers no retry.
        /// </summary>
        private async Task InstallierenAsync()
        {
            _installationLauft = true;

            // The folder choice is hidden from here on because the path fields are about to be
            // used by every step.
            btn_Installieren.Visibility = Visibility.Collapsed;
            btn_OrdnerAendern.Visibility = Visibility.Collapsed;
            txt_Ort.Visibility = Visibility.Collapsed;
            txtPfad.Visibility = Visibility.Collapsed;

            TxtAusgabe.Height = 170;

            pb_fortschritt.Visibility = Visibility.Visible;
            pb_fortschritt.IsIndeterminate = true;

            TxtAusgabe.Text += "\r\n---------------------------------------------------------------------\r\n";
            await Task.Delay(1500);

            // If the OS check fails, nothing on disk is touched.
            if (OS_auswerten() == true)
            {
                // Instances are killed and checked again every two seconds until processRunning
                // finds none, because files in the install folder cannot be overwritten while the
                // executable is running.
                do
                {
                    Log.schreiben(Texte.GetText(Sprache, "TTMussGeschlossenSein"), true);

                    Process[] queryProcessTecTool = Process.GetProcessesByName("TecTool");
                    foreach (var process in queryProcessTecTool)
                    {
                        // A process that has already exited or cannot be killed is only logged.
                        // The surrounding loop then retries it.
                        try
                        {
                            process.Kill();
                            process.WaitForExit();
                        }
                        catch (Exception ex)
                        {
                            Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerBeendenTecTool"), ex.Message), false);
                        }
                    }

                    await Task.Delay(2000);
                } while (processRunning("TecTool"));

                Log.schreiben(Texte.GetText(Sprache, "IstBeendet"), false);
                Log.schreiben(Texte.GetText(Sprache, "UpdateLaden"), true);

                // Writes the embedded zip to _pathTecToolZip. This also sets _isUpdate, which must
                // be decided before the zip creates the folder contents.
                if (Dateien_extrahieren() == true)
                {
                    Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                    await Task.Delay(2000);

                    Log.schreiben(Texte.GetText(Sprache, "TempClean"), true);
                    // Stray .tmp files are removed before unpacking, so only files left over from
                    // earlier runs are affected.
                    TempDateienClean();
                    Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                    await Task.Delay(2000);

                    Log.schreiben(Texte.GetText(Sprache, "DatenExtrahieren"), true);
                    // Entpacken overwrites existing files, which is how an update replaces the
                    // older binaries in place.
                    if (Entpacken() == true)
                    {
                        Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                        await Task.Delay(2000);

                        Log.schreiben(Texte.GetText(Sprache, "Aufraumen"), true);
                        // Aufraumen runs after unpacking because it deletes the zip that Entpacken
                        // has just read.
                        Aufraumen();
                        Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                        await Task.Delay(2000);

                        Log.schreiben(Texte.GetText(Sprache, "VerknuepfungDesktop"), true);
                        // Both shortcuts point at the executable inside the current _pathInstall,
                        // so a changed folder is reflected here. Their bool results are not
                        // checked, so a failure only shows in the log.
                        string zielPfad = Path.Combine(_pathInstall, "TecTool.exe");
                        string desktopPfad = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                        ErstelleVerknuepfung(zielPfad, "TecTool Professional", desktopPfad);
                        Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                        await Task.Delay(2000);

                        Log.schreiben(Texte.GetText(Sprache, "VerknuepfungStartmenu"), true);
                        string startmenuPfad = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);
                        ErstelleVerknuepfung(zielPfad, "TecTool Professional", startmenuPfad);
                        Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                        await Task.Delay(2000);

                        Log.schreiben(Texte.GetText(Sprache, "Systemregistrierung"), true);
                        // The registry step's result is not checked either. A failed write is
                        // logged and the install still reports completion.
                        ErstelleUninstallEintrag();
                        Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                        await Task.Delay(2000);

                        Log.schreiben(Texte.GetText(Sprache, "fertig"), false);
                        Log.schreiben(Texte.GetText(Sprache, "UpdateAbgeschlossen"), true);
                        await Task.Delay(500);

                        Grid_Fertig.Visibility = Visibility.Visible;

                        // The unattended run waits six seconds, one second longer than the
                        // five-second countdown, so the label has switched to the starting text
                        // before the application is launched and the window closes.
                        if (_installationUnsichtbar)
                        {
                            btn_fertig.Visibility = Visibility.Collapsed;
                            StartFertigCountdown(5);
                            await Task.Delay(6000);

                            NewsAnzeigenWennAktiviert();
                            TecTool_starten();
                            Close();
                        }
                    }
                    else
                    {
                        Log.schreiben(Texte.GetText(Sprache, "FehlerEntpacken"), true);
                        pb_fortschritt.IsIndeterminate = false;
                        _installationLauft = false;
                    }
                }
                else
                {
                    Log.schreiben(Texte.GetText(Sprache, "FehlerDownload"), true);
                    pb_fortschritt.IsIndeterminate = false;
                    _installationLauft = false;
                }
            }
            else
            {
                Log.schreiben(Texte.GetText(Sprache, "HinweisWindowsAlt"), true);
                pb_fortschritt.IsIndeterminate = false;
                _installationLauft = false;
            }
        }

        /// <summary>
        /// Only the top level of the install folder is searched. Each file that cannot be deleted
        /// is logged and skipped, and if the folder cannot be listed at all, one outer error is
        /// logged.
        /// </summary>
        private static void TempDateienClean()
        {
            try
            {
                var tempFiles = Directory.GetFiles(_pathInstall, "*.tmp");
                foreach (var tempFile in tempFiles)
                {
                    try
                    {
                        File.Delete(tempFile);
                    }
                    catch (Exception ex)
                    {
                        Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerLoeschenTmp"), tempFile, ex.Message), false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerBereinigenTmp"), ex.Message), false);
            }
        }

        /// <summary>
        /// Removes the zip and two command files from the install folder. It then looks for an
        /// older copy of the application in the user's Documents folder. That copy is handled only
        /// if its executable exists there: known program files are deleted, user sounds and client
        /// data are moved to new locations, and the old folder is removed once it is empty. Each
        /// single deletion swallows its own error, so one locked file does not stop the rest.
        /// </summary>
        private static void Aufraumen()
        {
            try
            {
                if (File.Exists(Path.Combine(_pathInstall, "TecTool.zip")))
                {
                    File.Delete(Path.Combine(_pathInstall, "TecTool.zip"));
                }

                if (File.Exists(Path.Combine(_pathInstall, "TecTool Plus - Test.cmd")))
                {
                    File.Delete(Path.Combine(_pathInstall, "TecTool Plus - Test.cmd"));
                }
                if (File.Exists(Path.Combine(_pathInstall, "TecTool PLUS - DEMO.cmd")))
                {
                    File.Delete(Path.Combine(_pathInstall, "TecTool PLUS - DEMO.cmd"));
                }

                // The Documents folder may be redirected to OneDrive, so GetDocumentsPath is used
                // to find the right location instead of a fixed path.
                string pfad = Path.Combine(GetDocumentsPath(), "TecTool");

                if (Directory.Exists(pfad))
                {
                    string filePath = Path.Combine(pfad, "TecTool.exe");

                    // The executable acts as the marker for an old copy. Without it the folder is
                    // left completely untouched, even if other listed files are present.
                    if (File.Exists(filePath))
                    {
                        Log.schreiben(Texte.GetText(Sprache, "AlteInstallation"), false);

                        try { File.Delete(filePath); } catch (Exception) { }

                        filePath = Path.Combine(pfad, "TecTool.exe.config");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "TecTool.application");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "Newtonsoft.Json.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "NAudio.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "NAudio.Core.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "Microsoft.Win32.TaskScheduler.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "Microsoft.ApplicationInsights.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "log4net.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "LibUsbDotNet.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "lc64.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "lc32.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "HidSharp.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "Doku_TecTool.pdf");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "BlinkStickDotNet.dll");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "TecTool_UpdateHelfer.exe");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        filePath = Path.Combine(pfad, "prerelease.tt");
                        if (File.Exists(filePath)) { try { File.Delete(filePath); } catch (Exception) { } }

                        // The "en" subfolder is deleted recursively together with everything in
                        // it.
                        string folderPath = Path.Combine(pfad, "en");
                        if (Directory.Exists(folderPath)) { try { Directory.Delete(folderPath, true); } catch (Exception) { } }

                        folderPath = Path.Combine(pfad, "Sounds");
                        if (Directory.Exists(folderPath))
                        {
                            // Sounds keep the user's content by moving it out of the old folder
                            // instead of deleting it. QClients go to
                            // LocalApplicationData\BribeNex\TecTool.
                            string neuerPfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TecTool Professional", "Sounds");
                            if (!Directory.Exists(neuerPfad)) Directory.CreateDirectory(neuerPfad);
                            try { DirectoryMove(folderPath, neuerPfad, true); } catch (Exception) { }
                        }

                        folderPath = Path.Combine(pfad, "QClients");
                        if (Directory.Exists(folderPath))
                        {
                            // Client data goes to LocalApplicationData rather than Documents. The
                            // target is created first so that DirectoryMove can merge into it.
                            string neuerPfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BribeNex", "TecTool", "QClients");
                            if (!Directory.Exists(neuerPfad)) Directory.CreateDirectory(neuerPfad);
                            try { DirectoryMove(folderPath, neuerPfad, true); } catch (Exception) { }
                        }

                        // The old folder is removed only if nothing is left in it. Any file not on
                        // the list above, or any folder whose move failed, keeps it in place.
                        if (Directory.Exists(pfad))
                        {
                            string[] files = Directory.GetFiles(pfad);
                            string[] subDirs = Directory.GetDirectories(pfad);

                            if (files.Length == 0 && subDirs.Length == 0)
                            {
                                try { Directory.Delete(pfad, true); } catch (Exception) { }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.schreiben(Texte.GetText(Sprache, "FehlerAufraumen"), true);
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerAufraumenEx"), ex), false);
            }
        }

        /// <summary>
        /// Downloads the application zip to _pathTecToolZip instead of using the embedded copy. The
        /// result is true only if the file exists after the download. Any exception, such as a
        /// network error, is logged and gives false.
        /// </summary>
        private static bool Dateien_herunterladen()
        {
            try
            {
                if (!Directory.Exists(_pathInstall))
                {
                    Directory.CreateDirectory(_pathInstall);
                }

                string ladepfad = "http://tectool.jalletra.de/2023/TecTool.zip";

                // A marker file in the install folder switches the download to the pre-release
                // source. The marker is only found in a folder that already exists, so it affects
                // updates only.
                if (File.Exists(Path.Combine(_pathInstall, "prerelease.tt")))
                {
                    ladepfad = "http://tectool.jalletra.de/2023/beta/TecTool.zip";
                    Log.schreiben(Texte.GetText(Sprache, "BetaDownload"), false);
                }
                else
                {
                    Log.schreiben(Texte.GetText(Sprache, "ReleaseDownload"), false);
                }

                WebClient myWebClient = new WebClient();

                // An existing zip is deleted first, so the existence check after the download
                // cannot be met by an old file.
                if (File.Exists(_pathTecToolZip))
                {
                    File.Delete(_pathTecToolZip);
                }

                myWebClient.DownloadFile(ladepfad, _pathTecToolZip);

                if (File.Exists(_pathTecToolZip))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerDownload"), ex.Message), false);
                return false;
            }
        }

        /// <summary>
        /// Writes the zip embedded in the setup assembly to _pathTecToolZip. Any failure is logged
        /// and gives false, which stops the install.
        /// </summary>
        private static bool Dateien_extrahieren()
        {
            try
            {
                // Whether the folder exists before anything is written is the only way _isUpdate
                // gets set. For example, a first install into a fresh folder leaves it false.
                if (!Directory.Exists(_pathInstall))
                {
                    Directory.CreateDirectory(_pathInstall);
                }
                else
                {
                    _isUpdate = true;
                }

                // GetManifestResourceStream returns null if the resource name is not found. CopyTo
                // then throws, and the catch turns that into false.
                using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("TecTool_Setup.Versions.TecTool.zip"))
                {
                    // FileMode.Create replaces any zip left from an earlier run.
                    using (FileStream fileStream = new FileStream(_pathTecToolZip, FileMode.Create, FileAccess.Write))
                    {
                        resourceStream.CopyTo(fileStream);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerExtrahieren"), ex.Message), true);
                return false;
            }
        }

        /// <summary>
        /// The IsZipFile check returns false for a file that is not a valid zip, without throwing.
        /// Other errors during extraction are logged with the full exception and also give false.
        /// </summary>
        private static bool Entpacken()
        {
            try
            {
                if (ZipFile.IsZipFile(_pathTecToolZip))
                {
                    using (ZipFile zip = ZipFile.Read(_pathTecToolZip))
                    {
                        // Files already present in the install folder are overwritten. Files in
                        // the folder that are not in the archive are left alone.
                        zip.ExtractAll(_pathInstall, ExtractExistingFileAction.OverwriteSilently);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerEntpackenEx"), ex), false);
                return false;
            }
        }

        /// <summary>
        /// Launches the installed executable and tells it whether this was an update or a first
        /// install. A start failure is only logged, so the caller still closes the window.
        /// </summary>
        private static void TecTool_starten()
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = Path.Combine(_pathInstall, "TecTool.exe");
                if (_isUpdate)
                {
                    processStartInfo.Arguments = "-Setupupdate";
                }
                else
                {
                    processStartInfo.Arguments = "-Setupinstall";
                }

                Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerStartenTecTool"), ex), false);
            }
        }

        /// <summary>
        /// Matches the process name exactly and case-sensitively, without the ".exe" extension. It
        /// returns as soon as one match is found.
        /// </summary>
        private static bool processRunning(string processName)
        {
            Process[] processlist = Process.GetProcesses();

            foreach (Process process in processlist)
            {
                if (process.ProcessName.Equals(processName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the Windows version string and returns true only if it names a supported version.
        /// The order of checks matters: XP and Vista are rejected first, then any string that
        /// contains "7", "8" or "10" passes. For example, "10 Pro" passes on the last test, and a
        /// string that matches none of them is rejected. Any exception also gives false.
        /// </summary>
        private static bool OS_auswerten()
        {
            try
            {
                string os = Windowsversion.getOSInfo();
                Log.schreiben("System: Windows " + os, true);

                if (os.Contains("XP")) return false;
                else if (os.Contains("Vista")) return false;
                else if (os.Contains("7")) return true;
                else if (os.Contains("8")) return true;
                else if (os.Contains("10"))
                {
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Log.schreiben(Texte.GetText(Sprache, "FehlerOS"), true);
                Log.schreiben(Texte.GetText(Sprache, "FehlerOS") + ": " + ex, false);
                return false;
            }
        }

        /// <summary>
        /// With UAC enabled, an administrator account running unelevated carries a filtered token,
        /// so this returns false until the process runs with runas.
        /// </summary>
        public static bool IsAnAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Prefers a OneDrive Documents folder, trying the German folder name first and then the
        /// English one. For example, with OneDrive set to C:\Users\a\OneDrive and only
        /// C:\Users\a\OneDrive\Documents present, that folder is returned. If neither exists, or
        /// the variable is unset, the profile's Documents folder is used.
        /// </summary>
        private static string GetDocumentsPath()
        {
            string documentsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents");

            string oneDrivePath = Environment.GetEnvironmentVariable("OneDrive");

            if (!string.IsNullOrEmpty(oneDrivePath))
            {
                string potentialPath = Path.Combine(oneDrivePath, "Dokumente");
                if (Directory.Exists(potentialPath))
                {
                    Log.schreiben(string.Format(Texte.GetText(Sprache, "OneDriveDokumentenpfad"), potentialPath), false);
                    return potentialPath;
                }

                potentialPath = Path.Combine(oneDrivePath, "Documents");
                if (Directory.Exists(potentialPath))
                {
                    Log.schreiben(string.Format(Texte.GetText(Sprache, "OneDriveDokumentenpfad"), potentialPath), false);
                    return potentialPath;
                }
            }

            Log.schreiben(string.Format(Texte.GetText(Sprache, "StandardDokumentenpfad"), documentsPath), false);
            return documentsPath;
        }

        /// <summary>
        /// Moves a folder tree by moving each file and recursing into each subfolder, so the
        /// contents can be merged into a target that already exists. Every level catches and logs
        /// its own error. A failure in one subfolder therefore does not stop its siblings.
        /// </summary>
        private static void DirectoryMove(string sourceDir, string destinationDir, bool overwrite)
        {
            try
            {
                if (!Directory.Exists(sourceDir))
                {
                    throw new DirectoryNotFoundException("Das Quellverzeichnis '" + sourceDir + "' wurde nicht gefunden.");
                }

                if (!Directory.Exists(destinationDir))
                {
                    Directory.CreateDirectory(destinationDir);
                }

                string[] files = Directory.GetFiles(sourceDir);
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);
                    string destFile = Path.Combine(destinationDir, fileName);

                    // File.Move throws when the target file exists, so with overwrite set the old
                    // target is deleted first. Without overwrite, an existing target makes the
                    // move fail and ends this level.
                    if (overwrite && File.Exists(destFile))
                    {
                        File.Delete(destFile);
                    }

                    File.Move(file, destFile);
                }

                string[] subDirs = Directory.GetDirectories(sourceDir);
                foreach (string subDir in subDirs)
                {
                    string dirName = Path.GetFileName(subDir);
                    string destSubDir = Path.Combine(destinationDir, dirName);
                    DirectoryMove(subDir, destSubDir, overwrite);
                }

                // The source is deleted only once it is empty. A subfolder whose move failed is
                // still there, so this throws and the source stays in place.
                Directory.Delete(sourceDir, false);
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerVerschiebenVerzeichnis"), ex.Message), false);
            }
        }

        /// <summary>
        /// Creates or replaces a .lnk file through the Windows Script Host COM object. The working
        /// directory is set to the executable's folder so relative file access from the launched
        /// program resolves there. It returns false and logs the error on failure.
        /// </summary>
        private static bool ErstelleVerknuepfung(string zielPfad, string verknuepfungsName, string verknuepfungsOrt)
        {
            try
            {
                string verknuepfungsPfad = Path.Combine(verknuepfungsOrt, verknuepfungsName + ".lnk");

                WshShell shell = new WshShell();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(verknuepfungsPfad);

                shortcut.TargetPath = zielPfad;
                shortcut.WorkingDirectory = Path.GetDirectoryName(zielPfad);
                shortcut.Description = "Verknüpfung zum TecTool Professional";
                shortcut.Save();

                return true;
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerVerknuepfung"), ex.Message), false);
                return false;
            }
        }

        /// <summary>
        /// Writes the entry that lists the application in the Windows programs list. It uses HKLM,
        /// so it needs the elevated process. Running it again updates the same key in place. The
        /// old DisplayVersion is only logged before it is replaced.
        /// </summary>
        private static bool ErstelleUninstallEintrag()
        {
            try
            {
                string registryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\TecTool";

                using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(registryPath))
                {
                    if (subKey == null)
                    {
                        Log.schreiben(Texte.GetText(Sprache, "FehlerUninstallKey"), true);
                        return false;
                    }

                    object oldVersion = subKey.GetValue("DisplayVersion");
                    Log.schreiben(string.Format(Texte.GetText(Sprache, "AktuelleRegistryVersion"), (oldVersion as string) ?? "Nicht vorhanden"), false);

                    subKey.SetValue("DisplayName", "TecTool Professional");

                    Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    // The full four-part version is stored here, while the window title shows only
                    // three parts.
                    subKey.SetValue("DisplayVersion", assemblyVersion.ToString());

                    Log.schreiben(string.Format(Texte.GetText(Sprache, "NeueRegistryVersion"), assemblyVersion), false);

                    subKey.SetValue("Publisher", "BribeNex.de");
                    subKey.SetValue("InstallLocation", _pathInstall);
                    subKey.SetValue("UninstallString", Path.Combine(_pathInstall, "TecTool-Uninstall.exe"));
                    subKey.SetValue("DisplayIcon", Path.Combine(_pathInstall, "TecTool.exe"));
                    // An int is stored as a REG_DWORD value. A value of 1 hides the modify and
                    // repair options for this entry.
                    subKey.SetValue("NoModify", 1);
                    subKey.SetValue("NoRepair", 1);

                    Log.schreiben(Texte.GetText(Sprache, "UninstallErstellt"), false);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.schreiben(string.Format(Texte.GetText(Sprache, "FehlerUninstallEintrag"), ex.Message), false);
                return false;
            }
        }

        /// <summary>
        /// The handler is async void so the event can await InstallierenAsync. Once the install
        /// starts, the button is collapsed, so it cannot be started twice.
        /// </summary>
        private async void Installieren_Click(object sender, RoutedEventArgs e)
        {
            await InstallierenAsync();
        }

        private void BTN_Menu_X_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation is asked only once an install has started. Answering No keeps the
            // window open.
            if (_installationLauft) if (System.Windows.MessageBox.Show(Texte.GetText(Sprache, "WarnungAbbrechenInstallation"), Texte.GetText(Sprache, "TitelAbbrechenInstallation"), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No) return;
            Close();
        }

        private void txt_Titel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the title text move the window. It is only valid while the left mouse
            // button is held down.
            DragMove();
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("https://www.BribeNex.de");
        }

        /// <summary>
        /// Only changes the path fields and the displayed path. Nothing is created on disk until
        /// the install runs.
        /// </summary>
        private void OrdnerAendern_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show(Texte.GetText(Sprache, "WarnungInstallationspfadAendern"), Texte.GetText(Sprache, "TitelInstallationspfadAendern"), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    folderBrowserDialog.Description = Texte.GetText(Sprache, "BeschreibungInstallationsordner");
                    folderBrowserDialog.ShowNewFolderButton = true;
                    folderBrowserDialog.SelectedPath = _pathInstall;

                    if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The new folder is used for the zip, extraction, shortcuts and the registry entry.
                        _pathInstall = folderBrowserDialog.SelectedPath;
                        txtPfad.Text = _pathInstall;
                        _pathTecToolZip = Path.Combine(_pathInstall, "TecTool.zip");
                    }
                }
            }
        }

        /// <summary>
        /// The manual equivalent of the unattended ending: optional news page, launch, then close.
        /// </summary>
        private void btn_fertig_Click(object sender, RoutedEventArgs e)
        {
            NewsAnzeigenWennAktiviert();
            TecTool_starten();
            Close();
        }

        private void NewsAnzeigenWennAktiviert()
        {
            // IsChecked is a nullable bool, so the indeterminate state counts as not checked.
            if (chkbx_Neuigkeiten.IsChecked == true)
            {
                Process.Start("https://www.bribenex.de/category/update-tectool/");
            }
        }

        /// <summary>
        /// Shows the starting number at once, then counts down once per second on the UI thread.
        /// For example, starting from 5, the label reads 5, 4, 3, 2, 1, and on the fifth tick it
        /// reaches 0, stops the timer and shows the starting text.
        /// </summary>
        private void StartFertigCountdown(int sekunden)
        {
            _fertigCountdownTimer?.Stop();
            _fertigCountdownSekunden = sekunden;
            txt_fertig.Content = _fertigCountdownSekunden.ToString();

            _fertigCountdownTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };

            // The handler captures this timer instance. Stopping it in the handler ends the ticks,
            // and any earlier timer was already stopped above.
            _fertigCountdownTimer.Tick += (s, e) =>
            {
                _fertigCountdownSekunden--;

                if (_fertigCountdownSekunden <= 0)
                {
                    _fertigCountdownTimer.Stop();
                    txt_fertig.Content = Texte.GetText(Sprache, "TecToolStartet");
                    return;
                }

                txt_fertig.Content = _fertigCountdownSekunden.ToString();
            };

            _fertigCountdownTimer.Start();
        }
    }

}
