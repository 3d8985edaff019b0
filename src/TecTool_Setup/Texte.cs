/*
 * Keeps the setup program's user-facing strings in German and English and looks them up by
 * language code and message key. A static two-level dictionary maps "de" or "en" to a key-to-text
 * table, and both tables use the same German key names, so a caller changes language by changing
 * only the code string. GetText is the single way in: it returns the stored text unchanged, or a
 * bilingual not-found string naming the key and language when either level lacks an entry. Several
 * texts are composite format strings with {0} or {1} placeholders, which are left for the caller
 * to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TecTool_Setup
{
    /// <summary>
    /// Static, so the tables exist once per process and need no construction; all reads go through
    /// GetText.
    /// </summary>
    public static class Texte
    {
        /// <summary>
        /// The outer key is a language code and the inner key a message id. Both dictionaries use
        /// the default string comparer, so lookups are case-sensitive: "fertig" gives "-fertig"
        /// while "Fertig" gives "FERTIG". A key added to only one inner table makes GetText return
        /// the not-found string for the other language. Leading hyphens and the \r\n breaks in
        /// "HinweisWindowsAlt" are part of the returned text. "FehlerLoeschenTmp" needs two format
        /// arguments, the other placeholder entries one.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> translations = new Dictionary<string, Dictionary<string, string>>
        {
            ["de"] = new Dictionary<string, string>
            {
                ["Aufraumen"] = "Aufräumen",
                ["DatenExtrahieren"] = "Daten extrahieren",
                ["FehlerDownload"] = "-Fehler beim herunterladen. Laden Sie sich die aktuelle Version auf www.vendor.example herunter und versuchen Sie es erneut.",
                ["FehlerEntpacken"] = "-Fehler beim entpacken. Versuchen Sie es erneut oder Laden Sie sich die aktuelle Version auf www.vendor.example herunter und kopieren Sie die Dateien in das vorhandene Verzeichnis",
                ["fertig"] = "-fertig",
                ["HinweisWindowsAlt"] = "Das Betriebssystem wird nicht mehr unterstützt. \r\nDas TecTool wird nur noch für Windows 7,8 und 10 mit DotNet 4.8 entwickelt. \r\nSollten Sie dennoch die neuere Version installieren wollen, laden Sie diese bitte selbst unter www.vendor.example herunter. \r\nBei Fragen oder Problemen kontaktieren Sie uns bitte unter helpdesk@vendor.example",
                ["IstBeendet"] = "-Ist beendet",
                ["NewsLaden"] = "News werden geladen",
                ["TTMussGeschlossenSein"] = "Bitte stellen Sie sicher, dass das TecTool geschlossen ist.",
                ["TTWirdGestartet"] = "TecTool Professional Setup wird gestartet",
                ["UpdateAbgeschlossen"] = "Update erfolgreich abgeschlossen",
                ["UpdateLaden"] = "Update laden",
                ["FehlerOS"] = "Fehler bei der Betriebssystemerkennung",
                ["TempClean"] = "Update wird vorbereitet",
                ["SetupAdmin"] = "Das Setup wird mit Administratorrechten gestartet.",
                ["SetupAdminError"] = "Fehler beim Starten mit Administratorrechten: {0}",
                ["SetupLangEN"] = "Das Setup wird in englischer Sprache gestartet.",
                ["SetupDesc1"] = "Dieses Setup installiert die neueste Version des TecTool Professional auf Ihrem System. Das TecTool unterstützt Sie dabei, diesen Computer bestmöglich in z.B. Gebäudesteuerungen zu integrieren. Bei Fragen oder Problemen besuchen Sie https://helpdesk.vendor.example",
                ["SetupDesc2"] = "---------------------------------------------------------------------",
                ["SetupDesc3"] = "Klicken Sie auf INSTALLIEREN um zu beginnen.",
                ["BetaDownload"] = "Beta-Version wird heruntergeladen.",
                ["ReleaseDownload"] = "Release-Version wird heruntergeladen.",
                ["FehlerBeendenTecTool"] = "Fehler beim Beenden von TecTool: {0}",
                ["FehlerLoeschenTmp"] = "Fehler beim Löschen der temporären Datei: {0} - {1}",
                ["FehlerBereinigenTmp"] = "Fehler beim Bereinigen der temporären Dateien: {0}",
                ["AlteInstallation"] = "Alte Installation gefunden. Konvertierung starten",
                ["FehlerAufraumen"] = "Fehler beim Aufraumen. Programmablauf wird fortgesetzt.",
                ["FehlerAufraumenEx"] = "Fehler beim Aufraumen. Programmablauf wird fortgesetzt: {0}",
                ["FehlerExtrahieren"] = "Fehler beim Extrahieren der Datei: {0}",
                ["FehlerEntpackenEx"] = "Fehler beim Entpacken: {0}",
                ["FehlerStartenTecTool"] = "Fehler beim Starten von TecTool: {0}",
                ["FehlerVerschiebenVerzeichnis"] = "Fehler beim Verschieben des Verzeichnisses: {0}",
                ["FehlerUninstallKey"] = "Fehler: Konnte den Uninstall-Schlüssel nicht erstellen.",
                ["AktuelleRegistryVersion"] = "Aktuelle Registry-Version: {0}",
                ["NeueRegistryVersion"] = "Neue Registry-Version gesetzt: {0}",
                ["UninstallErstellt"] = "Eintrag in der Systemsteuerung erfolgreich erstellt.",
                ["FehlerUninstallEintrag"] = "Fehler beim Erstellen des Uninstall-Eintrags: {0}",
                ["StandardDokumentenpfad"] = "Standard-Dokumentenpfad gefunden: {0}",
                ["OneDriveDokumentenpfad"] = "OneDrive-Dokumentenpfad gefunden: {0}",
                ["FehlerVerknuepfung"] = "Fehler beim Erstellen der Verknüpfung: {0}",
                ["Installieren"] = "Installieren",
                ["Aendern"] = "Ändern",
                ["Schliessen"] = "Schließen",
                ["Installationsort"] = "Installationsort:",
                ["VerknuepfungDesktop"] = "Verknüpfung auf dem Desktop wird erstellt",
                ["VerknuepfungStartmenu"] = "Verknüpfung im Startmenü wird erstellt",
                ["Systemregistrierung"] = "Systemregistrierung wird aktualisiert",
                ["WarnungInstallationspfadAendern"] = "Es wird nicht empfohlen, den Installationspfad zu ändern. Möchten Sie dennoch fortfahren?",
                ["TitelInstallationspfadAendern"] = "Installationspfad ändern",
                ["BeschreibungInstallationsordner"] = "Wählen Sie den Installationsordner für TecTool Professional aus:",
                ["WarnungAbbrechenInstallation"] = "Das Setup wird gerade ausgeführt. Möchten Sie die Installation wirklich abbrechen?",
                ["TitelAbbrechenInstallation"] = "Installation abbrechen",
                ["TecToolStarten"] = "TecTool Professional starten",
                ["Fertig"] = "FERTIG",
                ["NeuigkeitenAnzeigen"] = "Neuigkeiten anzeigen",
                ["TecToolStartet"] = "TecTool Professional startet",
        },
            ["en"] = new Dictionary<string, string>
            {
                ["Aufraumen"] = "Clean up",
                ["DatenExtrahieren"] = "Extract data",
                ["FehlerDownload"] = "-Error during download. Download the latest version from www.vendor.example and retry.",
                ["FehlerEntpacken"] = "-Error when unpacking. Try again or download the latest version from www.vendor.example and copy the files into the existing directory",
                ["fertig"] = "-finished",
                ["HinweisWindowsAlt"] = "The operating system is no longer supported. \r\nThe TecTool is now only developed for Windows 7, 8 and 10 with DotNet 4.8. \r\nIf you still want to install the newer version, please download it yourself at www.vendor.example. \r\nIf you have any questions or problems, please contact us at helpdesk@vendor.example",
                ["IstBeendet"] = "-Is finished",
                ["NewsLaden"] = "News will be loaded",
                ["TTMussGeschlossenSein"] = "Please make sure that the TecTool is closed.",
                ["TTWirdGestartet"] = "TecTool Professional Setup ist starting",
                ["UpdateAbgeschlossen"] = "Update successfully completed",
                ["UpdateLaden"] = "Download update",
                ["FehlerOS"] = "Error in operating system detection",
                ["TempClean"] = "Update is being prepared",
                ["SetupAdmin"] = "The setup is started with administrator rights.",
                ["SetupAdminError"] = "Error starting with administrator rights: {0}",
                ["SetupLangEN"] = "The setup is started in English.",
                ["SetupDesc1"] = "This setup installs the latest version of TecTool Professional on your system. TecTool helps you best integrate this computer into e.g. building automation. For questions or problems visit https://helpdesk.vendor.example",
                ["SetupDesc2"] = "---------------------------------------------------------------------",
                ["SetupDesc3"] = "Click INSTALL to begin.",
                ["BetaDownload"] = "Beta version is being downloaded.",
                ["ReleaseDownload"] = "Release version is being downloaded.",
                ["FehlerBeendenTecTool"] = "Error stopping TecTool: {0}",
                ["FehlerLoeschenTmp"] = "Error deleting temporary file: {0} - {1}",
                ["FehlerBereinigenTmp"] = "Error cleaning up temporary files: {0}",
                ["AlteInstallation"] = "Old installation found. Starting conversion",
                ["FehlerAufraumen"] = "Error during cleanup. Program will continue.",
                ["FehlerAufraumenEx"] = "Error during cleanup. Program will continue: {0}",
                ["FehlerExtrahieren"] = "Error extracting file: {0}",
                ["FehlerEntpackenEx"] = "Error unpacking: {0}",
                ["FehlerStartenTecTool"] = "Error starting TecTool: {0}",
                ["FehlerVerschiebenVerzeichnis"] = "Error moving directory: {0}",
                ["FehlerUninstallKey"] = "Error: Could not create uninstall key.",
                ["AktuelleRegistryVersion"] = "Current registry version: {0}",
                ["NeueRegistryVersion"] = "New registry version set: {0}",
                ["UninstallErstellt"] = "Entry in control panel created successfully.",
                ["FehlerUninstallEintrag"] = "Error creating uninstall entry: {0}",
                ["StandardDokumentenpfad"] = "Default documents path found: {0}",
                ["OneDriveDokumentenpfad"] = "OneDrive documents path found: {0}",
                ["FehlerVerknuepfung"] = "Error creating shortcut: {0}",
                ["Installieren"] = "Install",
                ["Aendern"] = "Change",
                ["Schliessen"] = "Close",
                ["Installationsort"] = "Installation path:",
                ["VerknuepfungDesktop"] = "Creating shortcut on the desktop",
                ["VerknuepfungStartmenu"] = "Creating shortcut in the start menu",
                ["Systemregistrierung"] = "Updating system registry",
                ["WarnungInstallationspfadAendern"] = "It is not recommended to change the installation path. Do you want to continue anyway?",
                ["TitelInstallationspfadAendern"] = "Change installation path",
                ["BeschreibungInstallationsordner"] = "Select the installation folder for TecTool Professional:",
                ["WarnungAbbrechenInstallation"] = "The setup is currently running. Do you really want to cancel the installation?",
                ["TitelAbbrechenInstallation"] = "Cancel installation",
                ["TecToolStarten"] = "Start TecTool Professional",
                ["Fertig"] = "DONE",
                ["NeuigkeitenAnzeigen"] = "View news",
                ["TecToolStartet"] = "TecTool Professional is starting",
            }
        };

        /// <summary>
        /// Gets its result by checking both dictionary levels before indexing, so a missing
        /// language or key yields text rather than a KeyNotFoundException. For example,
        /// GetText("en", "Schliessen") returns "Close", while GetText("fr", "Schliessen") and
        /// GetText("en", "Close") both return the not-found string. A null language or key makes
        /// ContainsKey throw ArgumentNullException.
        /// </summary>
        public static string GetText(string language, string key)
        {
            // The && short-circuits, so the inner table is only indexed once the language is known
            // to exist; without the first test an unknown language code would throw here.
            if (translations.ContainsKey(language) && translations[language].ContainsKey(key))
            {
                // The text is returned as stored, with any {0} or {1} placeholders still in it.
                return translations[language][key];
            }
            else
            {
                // The fallback carries both German and English wording, so it reads in either
                // language even when the requested language is the one missing. For example,
                // GetText("de", "Foo") returns "Übersetzungsfehler / Translation not found for Foo
                // in de". A missing entry therefore shows up as visible text and is not an
                // exception.
                return "Übersetzungsfehler / Translation not found for " + key + " in " + language;
            }
        }
    }
}
