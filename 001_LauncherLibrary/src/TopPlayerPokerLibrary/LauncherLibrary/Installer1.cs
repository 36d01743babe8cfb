/*
 * Runs as an installer component because RunInstaller(true) marks it. Install, commit, rollback
 * and after-install only pass through to the base class. On uninstall it removes the downloaded
 * bundle, its info file and the unpacked game folder, lets the base uninstall run, then empties
 * the launcher setup folder. The second cleanup keeps any file whose name without extension is
 * LauncherLibrary.
 */
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;

namespace LauncherLibrary
{
    [RunInstaller(true)]
    public class Installer1 : Installer
    {
        private IContainer components;

        public Installer1()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

        }
        #endregion
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }
        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
        }
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }
        public override void Uninstall(IDictionary savedState)
        {
            //Delete zip TopPlayerPoker
            DeleteZipFile();
            // The base uninstall runs between the two cleanups, so if a delete in DeleteZipFile
            // throws, neither this call nor the folder clearing is reached.
            base.Uninstall(savedState);

            //DeleteAllFile
            DeleteAllFile(true);

        }

        /// <summary>
        /// Each target is checked for existence first, so a missing zip, info file or folder is
        /// simply skipped. The unpacked folder is deleted recursively with all its contents.
        /// </summary>
        public void DeleteZipFile()
        {
            //Delete zip
            if (File.Exists(ConstString.GetUnzipDirectoryZipPath()))
            {
                File.Delete(ConstString.GetUnzipDirectoryZipPath());
            }

            //Delete bundle
            if (File.Exists(ConstString.GetUnzipDirectoryInfoPath()))
            {
                File.Delete(ConstString.GetUnzipDirectoryInfoPath());
            }

            //Delete zip unzip folder path
            if (Directory.Exists(ConstString.GetUnzipDirectoryPath()))
            {
                Directory.Delete(ConstString.GetUnzipDirectoryPath(), true);
            }
        }

        /// <summary>
        /// Removes every subfolder of the setup folder recursively, then its top-level files.
        /// Directory.GetDirectories throws DirectoryNotFoundException if the setup folder itself is
        /// missing.
        /// </summary>
        public void DeleteAllFile(bool isLauncherLibrary)
        {
            //Delete Dierectory
            var allDir = Directory.GetDirectories(ConstString.GetDirectoryPath());

            foreach (var item in allDir)
            {
                // The existence check skips an entry that is already gone by the time the loop
                // reaches it.
                if (Directory.Exists(item))
                {
                    Directory.Delete(item, true);
                }
            }

            //Delete file
            var allFile = Directory.GetFiles(ConstString.GetDirectoryPath());
            foreach (var item in allFile)
            {
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(item);

                if (!isLauncherLibrary)
                {
                    if (File.Exists(item))
                    {
                        File.Delete(item);
                    }
                }
                else
                {
                    // The match ignores the extension, so with isLauncherLibrary true both
                    // LauncherLibrary.dll and LauncherLibrary.pdb stay, while Launcher.exe is
                    // deleted.
                    if (fileNameWithoutExtension != "LauncherLibrary")
                    {
                        if (File.Exists(item))
                        {
                            File.Delete(item);
                        }
                    }
                }
            }
        }
    }
}
