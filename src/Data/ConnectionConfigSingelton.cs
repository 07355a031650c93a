using System.IO;

namespace Wellavik.Data
{
    /// <summary>
    /// Die Verbindungsdaten der Datenbank, gesetzt von Settings.LoadDBConnection.
    /// </summary>
    public sealed class ConnectionConfigSingelton
    {
        public static ConnectionConfigSingelton Instance { get; } = new ConnectionConfigSingelton();

        private ConnectionConfigSingelton() { }

        public bool MitAutoBackup { get; set; }
        public bool IstAdmin { get; set; }
        public DirectoryInfo DBPfadInfo { get; set; }
        public FileInfo DBFileInfo { get; set; }
        /// <summary>
        /// {0} ist der Pfad der Datenbankdatei.
        /// </summary>
        public string ConstConnectionString { get; } = "Data Source={0}";
        public string ConnectionString { get; set; }
        public int CommandTimeOut { get; set; }
    }
}
