/*
 * Loads the database connection settings, makes sure the database exists, then runs the main
 * window until it closes.
 */
using System;
using System.Windows.Forms;
using Wellavik.Data.Repository;
using Wellavik.Forms;
using Wellavik.Kontrol;

namespace Wellavik
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Settings.LoadDBConnection();
            DBGeneralRepository.CreateDatabase();
            Application.Run(new FormMain());
        }
    }
}
