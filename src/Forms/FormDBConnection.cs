/*
 * Edits the database connection settings. On load the timeout list, both check boxes and the file
 * path are filled from ConnectionConfigSingelton, and a file in the program folder is shown as
 * "./name". The file search button writes the chosen file back in the same relative or full form.
 * Saving resolves that text against the program folder, stores it through
 * Settings.SaveDBConnection and ends the process.
 */
using Wellavik.Data;
using Wellavik.Kontrol;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Wellavik.Forms
{
public partial class FormDBConnection : Form
{
    private const bool IsAdmin = false;

    public FormDBConnection()
    {
        InitializeComponent();
    }

    private void BtnSpeichern_Click(object sender, EventArgs e)
    {
        try
        {
            // "./" stands for the program folder (see DirectoryPath), not the working directory.
            var fileInfo = new FileInfo(Path.Combine(DirectoryPath(), TxtDBFileInfo.Text));
            // The folder gets a trailing backslash. The combo box only offers numeric items, so
            // int.Parse succeeds once an item is selected.
            Settings.SaveDBConnection(fileInfo.Name, fileInfo.Directory.FullName + "\\", int.Parse(CboCommandTimeOut.Text), ChkIstAdmin.Checked, ChkAutoBackup.Checked);
            fileInfo = null;
            // Ends the whole process, not just this form.
            Environment.Exit(0);
        }
        catch (Exception exception)
        {
            _ = MessageBox.Show(exception.Message);
        }
    }

    public static string DirectoryPath()
    {
        try
        {
            var fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fileInfo.Directory.FullName;
        }
        catch
        {
            throw;
        }
    }

    private void BtnFileSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Opens the dialog on the currently configured file and folder.
            OfDialog.FileName = ConnectionConfigSingelton.Instance.DBFileInfo.Name;
            OfDialog.InitialDirectory = ConnectionConfigSingelton.Instance.DBFileInfo.Directory.FullName;
            if (OfDialog.ShowDialog() == DialogResult.OK)
            {
                var fileInfo = new FileInfo(OfDialog.FileName);
                // An exact string comparison decides between the "./" form and the full path.
                if (fileInfo.Directory.FullName == DirectoryPath())
                {
                    TxtDBFileInfo.Text = "./" + fileInfo.Name;
                }
                else
                {
                    TxtDBFileInfo.Text = fileInfo.FullName;
                }
                fileInfo = null;
            }
        }
        catch (Exception exception)
        {
            _ = MessageBox.Show(exception.Message);
        }
    }

    private void FormDBConnection_Load(object sender, EventArgs e)
    {
        try
        {
            InitButton();
            ChkIstAdmin.Checked = ConnectionConfigSingelton.Instance.IstAdmin;
            ChkAutoBackup.Checked = ConnectionConfigSingelton.Instance.MitAutoBackup;
            CboCommandTimeOut.SelectedItem = ConnectionConfigSingelton.Instance.CommandTimeOut.ToString();
            // If the stored timeout matches no list item, the selection stays at -1, so the first
            // item ("60") is used.
            if (CboCommandTimeOut.SelectedIndex == -1)
            {
                CboCommandTimeOut.SelectedIndex = 0;
            }
            if(ConnectionConfigSingelton.Instance.DBFileInfo.Directory.FullName == DirectoryPath())
            {
                TxtDBFileInfo.Text = "./" + ConnectionConfigSingelton.Instance.DBFileInfo.Name;
            }
            else
            {
                TxtDBFileInfo.Text = ConnectionConfigSingelton.Instance.DBFileInfo.FullName;
            }
        }
        catch (Exception exception)
        {
            _ = MessageBox.Show(exception.Message);
        }
    }

    private void BtnSchliesen_Click(object sender, EventArgs e)
    {
        try
        {
            // Closes without saving.
            Close();
        }
        catch (Exception exception)
        {
            _ = MessageBox.Show(exception.Message);
        }
    }

    private void InitButton()
    {
        try
        {
        }
        catch
        {
            throw;
        }
    }

}
}
