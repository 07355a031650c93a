/*
 * Keeps the database connection settings and each form's window state, size, position and splitter
 * positions in settings.ini. LoadDBConnection opens the file, writes default connection values
 * when the marker key Datenbank is missing, and copies the parsed values into
 * ConnectionConfigSingelton. ControlSettingLoad and ControlSettingSave are handlers for a form's
 * load and closing events and use a section named after the form. Every public method except the
 * SaveDBConnection overloads reopens the file through SetFileInfo, so those overloads need an
 * earlier call to have set iniFile.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Wellavik.Data;
using Nocksoft.IO.ConfigFiles;

namespace Wellavik.Kontrol {
    public static class Settings {
        /// <summary>
        /// Shared by all methods; null until SetFileInfo has run.
        /// </summary>
        private static INIFile iniFile;
        /// <summary>
        /// Settingsfile setzen
        /// </summary>
        private static void SetFileInfo() {
            try {
                iniFile = new INIFile("settings.ini", true);
            }
            catch {
                throw;
            }
        }   //endmethod
        /// <summary>
        /// Speichert oder initialisiert die DB_connection Daten im Settings.ini
        /// </summary>
        public static void SaveDBConnection() {
            // The key Datenbank in section Datenbank marks that defaults were written. It is
            // written last and only when absent, so existing values are kept.
            if(iniFile.GetValue("Datenbank","Datenbank",false) == null) {
                iniFile.SetValue("Datenbank", "DbName", "Schiessen.db3",false);
                iniFile.SetValue("Datenbank", "DbPfad", "./",false);
                iniFile.SetValue("Datenbank", "CommandTimeout", "60",false);
                iniFile.SetValue("Datenbank", "IstAdmin", "1",false);
                iniFile.SetValue("Datenbank", "MitAutoBackup", "1",false);
                iniFile.SetValue("Datenbank", "Datenbank", "Datenbank",false);
            }
        }
        /// <summary>
        /// Speichert oder initialisiert die DB_connection Daten im Settings.ini
        /// </summary>
        public static void SaveDBConnection(string dbName,string dbPfad,int commandTimeout, bool istAdmin, bool mitAutoBackup) {
                // Overwrites the connection values but not the marker key, so it relies on the
                // defaults having been written once and on iniFile having been set by an earlier
                // call.
                iniFile.SetValue("Datenbank", "DbName", dbName,false);
                iniFile.SetValue("Datenbank", "DbPfad", dbPfad,false);
                iniFile.SetValue("Datenbank", "CommandTimeout", commandTimeout.ToString(),false);
                iniFile.SetValue("Datenbank", "IstAdmin", istAdmin ? "1": "0", false);
                iniFile.SetValue("Datenbank", "MitAutoBackup", mitAutoBackup ? "1" : "0", false);
        }
        /// <summary>
        /// Lädt die DB_connection Daten im Settings.ini
        /// </summary>
        public static void LoadDBConnection() {
            SetFileInfo();
            // On first start the defaults are written before they are read back, so the reads
            // below find values.
            if (iniFile.GetValue("Datenbank", "Datenbank", false) == null) {
                SaveDBConnection();
            }
            string dbName = iniFile.GetValue("Datenbank", "DbName", false);
            string dbPfad = iniFile.GetValue("Datenbank", "DbPfad", false);
            string commandTimeout = iniFile.GetValue("Datenbank", "CommandTimeout", false);
            string istAdmin = iniFile.GetValue("Datenbank", "IstAdmin", false);
            string mitAutoBackup = iniFile.GetValue("Datenbank", "MitAutoBackup", false);
            // Any nonzero number means true, so "1" gives true and "0" gives false; int.Parse
            // throws on a missing or non-numeric value.
            ConnectionConfigSingelton.Instance.MitAutoBackup = (int.Parse(mitAutoBackup) == 0) ? false : true;
            ConnectionConfigSingelton.Instance.IstAdmin = (int.Parse(istAdmin) == 0) ? false : true;
            // A relative path, such as the default "./", is resolved by DirectoryInfo against the
            // current working directory.
            ConnectionConfigSingelton.Instance.DBPfadInfo = new DirectoryInfo(dbPfad);
            // The name is joined to the folder with a separator, whether dbPfad ends with one or not.
            ConnectionConfigSingelton.Instance.DBFileInfo = new FileInfo(Path.Combine(ConnectionConfigSingelton.Instance.DBPfadInfo.FullName, dbName));
            // The connection-string template gets the full database file path as its first format
            // argument.
            ConnectionConfigSingelton.Instance.ConnectionString = string.Format(ConnectionConfigSingelton.Instance.ConstConnectionString, ConnectionConfigSingelton.Instance.DBFileInfo.FullName);
            ConnectionConfigSingelton.Instance.CommandTimeOut = int.Parse(commandTimeout);
        }
        /// <summary>
        /// Lädt die GUI-Daten im Einstellungenfile beim Form_Load-Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ControlSettingLoad(object sender, EventArgs e) {
            try {
                SetFileInfo();
                string sValue;
                string sValue2;
                Size size;
                Point point;
                FormWindowState windowState;
                Form form = sender as Form;
                // FormName is written after the window values by ControlSettingSave and marks a
                // stored section; without it the form keeps its designer layout.
                if (iniFile.GetValue(form.Name, "FormName", false) != null) {
                    sValue = iniFile.GetValue(form.Name, "WindowState", false);
                    windowState = (FormWindowState)(int.Parse(sValue));
                    sValue = (iniFile.GetValue(form.Name, "Width", false));
                    sValue2 = (iniFile.GetValue(form.Name, "Height", false));
                    size = new Size((int.Parse(sValue)), (int.Parse(sValue2)));
                    sValue = (iniFile.GetValue(form.Name, "LocationX", false));
                    sValue2 = (iniFile.GetValue(form.Name, "LocationY", false));
                    point = new Point((int.Parse(sValue)), (int.Parse(sValue2)));
                    form.WindowState = windowState;
                    form.Location = point;
                    // The stored size is applied only when the restored state is not Minimized.
                    if (form.WindowState != FormWindowState.Minimized)
                        form.Size = size;
                    // Splitter positions are restored for the whole control tree.
                    foreach (Control cntrl in form.Controls) {
                        LoadSplitter(form, cntrl);
                    }
                }
            }
            catch {
                throw;
            }
        }   //endmethod
        private static void LoadSplitter(Form form, Control control) {
            try {
                string sValue;
                foreach (Control cntrl in control.Controls) {
                    LoadSplitter(form, cntrl);
                }
                // Children are visited before the control itself. Only controls whose type is
                // exactly Splitter, not subclasses, are read, keyed by control name in the form's
                // section.
                if (control.GetType() == typeof(Splitter)) {
                    sValue = iniFile.GetValue(form.Name, control.Name, false);
                    if (sValue != null) {
                        ((Splitter)control).SplitPosition = int.Parse(sValue);
                    }
                }
            }
            catch {
                throw;
            }
        }
        private static void SaveSplitter(Form form, Control control) {
            try {
                foreach (Control cntrl in control.Controls) {
                    SaveSplitter(form, cntrl);
                }
                // Mirrors LoadSplitter: exact Splitter type only, with the position stored under
                // the control name in the form's section.
                if (control.GetType() == typeof(Splitter)) {
                    iniFile.SetValue(form.Name, control.Name, ((Splitter)control).SplitPosition.ToString(), false);
                }
            }
            catch {
                throw;
            }
        }   //endmethod
        /// <summary>
        /// Speichert die GUI-Daten im Einstellungenfile beim Form_Close-Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ControlSettingSave(object sender, FormClosingEventArgs e) {
            try {
                SetFileInfo();
                Size size;
                Point point;
                FormWindowState windowState;
                Form form = sender as Form;
                //schlau...  doch keine wirklichen grössen...  es wird die entsprechende Grösse genommen...
                if (form.WindowState == FormWindowState.Normal) {
                    size = form.Size;
                    point = form.Location;

                }
                else {
                    // When maximized or minimized, RestoreBounds holds the normal-window size and
                    // position, so reopening restores those instead of the maximized bounds.
                    size = form.RestoreBounds.Size;
                    point = form.RestoreBounds.Location;
                }
                windowState = form.WindowState;

                iniFile.SetValue(form.Name, "WindowState", ((int)windowState).ToString(), false);
                iniFile.SetValue(form.Name, "Height", (size.Height).ToString(), false);
                iniFile.SetValue(form.Name, "Width", (size.Width).ToString(), false);
                iniFile.SetValue(form.Name, "LocationX", (point.X).ToString(), false);
                iniFile.SetValue(form.Name, "LocationY", (point.Y).ToString(), false);
                // ControlSettingLoad reads this section only when this key exists.
                iniFile.SetValue(form.Name, "FormName", form.Name, false);
                foreach (Control cntrl in form.Controls) {
                    SaveSplitter(form, cntrl);
                }
            }
            catch {
                throw;
            }
        }   //endmethod
    }
}
