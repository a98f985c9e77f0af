using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using LanguageDataLoader;
using ConfigLoader;
using ZendeZo.Module_Configurator;

namespace ZendeZo.Module_Configurator
{
    public partial class CopyTouchEntry : Form
    {
        private GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private Main_TouchConfig myMainTouch = Main_TouchConfig.GetInstance();

        private int touchIDtoCopy = -1;
        private string toCopyStringTouch = "";
        private string fromCopyStringTouch = "";
        private string toCopyPathTouch = "";
        private string fromCopyPathTouch = "";
        private string comboSelectedText = "";
        private string textToReplace = "";

        /// <summary>
        /// Liste contenant toutes les entrées des touches pour la puce en cours.
        /// </summary>
        private List<string> _listOfTouch = new List<string>();
        /// <summary>
        /// Liste contenant les entrées des touches proposées dans la ComboBox.
        /// </summary>
        private List<string> _listOfTouchInComboBox = new List<string>();

        /// <summary>
        /// Constructeur de la fenêtre de copie
        /// </summary>
        /// <param name="listOfTouch">liste des touches pour la puce en cours</param>
        /// <param name="touchToCopy">nom de la touche à copier</param>
        public CopyTouchEntry(List<string> listOfTouch, string touchToCopy)
        {
            InitializeComponent();
            _listOfTouch = listOfTouch;
            this.buttonOK.Enabled = false;
            labelTouch.Text = LanguageLoader.GetInstance().GetText("lbl_SelectCopytouch", "Select the touch to copy");
            buttonCancel.Text = LanguageLoader.GetInstance().GetText("s_Cancel", "Cancel");
            toCopyStringTouch = touchToCopy;
            // Remplit la ComboBox avec une entrée par bouton disponible pour la puce en cours
            for (int i = 0; i < listOfTouch.Count; i++)
            {
                // Entries have the form "name\folder": index 0 is the shown name, index 1 the
                // folder under TouchProjectRoot.
                string[] separatedTouch = listOfTouch[i].Split('\\');
                // Only the entry whose name equals touchToCopy is left out of the list and read
                // as the target.
                if (separatedTouch[0] != touchToCopy)
                {
                    // Remplis la ComboBox avec le nom des touches disponibles
                    comboBoxTouchList.Items.Add(separatedTouch[0]);
                    // This list is kept parallel to the ComboBox items, so a SelectedIndex maps
                    // straight to its full entry.
                    _listOfTouchInComboBox.Add(listOfTouch[i]);
                }
                else
                {
                    // Récupère des informations sur la touche à copier
                    try
                    {
                        // This line keeps the target's own name; after the copy it replaces the
                        // source's PanelName line.
                        textToReplace = "PanelName=" + separatedTouch[0];
                        toCopyPathTouch = myGlobalConfig.TouchProjectRoot + @"\" + separatedTouch[1];
                        // The first six characters of the folder name are dropped and the rest is
                        // parsed, e.g. a six-character prefix followed by "12" gives 12. A parse
                        // error or a missing "\folder" part is swallowed and leaves -1, and in the
                        // second case also an empty toCopyPathTouch.
                        touchIDtoCopy = Convert.ToInt32(separatedTouch[1].Remove(0, 6));
                    }
                    catch { }
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Fini
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int indexSelect = comboBoxTouchList.SelectedIndex;
            // OK is enabled only while SelectedIndex is not -1, so the index is valid here.
            string selectedTouch = _listOfTouchInComboBox[indexSelect];

            // Récupère le path et le nom de la touche à copier
            string[] separatedtouch = selectedTouch.Split('\\');
            fromCopyStringTouch = separatedtouch[0];
            fromCopyPathTouch = myGlobalConfig.TouchProjectRoot + @"\" + separatedtouch[1];

            try
            {
                #region copie du fichier Touch.cfg
                // on s'assure que le dossier contenant la touche à copier ainsi que le dossier existe bien réellement
                if (Directory.Exists(fromCopyPathTouch) && Directory.Exists(toCopyPathTouch))
                {
                    // change le curseur
                    Cursor.Current = Cursors.WaitCursor;
                    // copie
                    XCopy(fromCopyPathTouch, toCopyPathTouch);
                    // Remplace le nom de la touche dans le fichier Touch.cfg
                    StreamReader srIni = new StreamReader(toCopyPathTouch + @"\Touch.cfg");
                    List<string> toWrite = new List<string>();
                    string text = "";
                    // Effectue la recherche de la chaine à remplacer
                    while (!srIni.EndOfStream)
                    {
                        text = srIni.ReadLine();
                        // Every PanelName= line is replaced, and all other lines keep their order.
                        // A file without that line gets no name written.
                        if (!text.StartsWith("PanelName="))
                        {
                            toWrite.Add(text);
                        }
                        else
                        {
                            text = textToReplace;
                            toWrite.Add(text);
                        }
                    }
                    // The reader must be closed before the same file is reopened for writing, or
                    // the open fails on the file lock.
                    srIni.Close();
                    // Ecriture finale du fichier Touch.cfg
                    StreamWriter sw = new StreamWriter(toCopyPathTouch + @"\Touch.cfg");
                    // on recopie la liste avec les modifications
                    for (int i = 0; i < toWrite.Count; i++)
                    {
                        sw.WriteLine(toWrite[i]);
                    }
                    sw.Flush();
                    sw.Close();

                    // remet le curseur par defaut
                    Cursor.Current = Cursors.Default;
                }
                #endregion
            }
            catch
            {
                this.Close();
                MessageBox.Show(LanguageLoader.GetInstance().GetText("TouchCopyError", "Error during the copy the Touch Screen Configuration"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Fini
            this.Close();
        }

        private void comboBoxTouchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxTouchList.SelectedIndex == -1)
            {
                this.buttonOK.Enabled = false;
            }
            else
            {
                this.buttonOK.Enabled = true;
            }
        }

        // copie les fichiers et arborescence de répertoires
        static void XCopy(string dir1, string dir2)
        {
            // process uppermost level files
            // copy files from dir1 to dir2, overwriting the destination files.
            string[] files = Directory.GetFiles(dir1);
            foreach (string file in files)
            {
                // The substring keeps the leading backslash, e.g. "C:\A\Touch.cfg" under "C:\A"
                // gives "\Touch.cfg". Files that exist only in the target are kept.
                File.Copy(file, dir2 + file.Substring(dir1.Length), true);
                // Each file adds 100 ms on the UI thread, so 50 files take at least five seconds.
                System.Threading.Thread.Sleep(100);
            }

            // process next level files, ie. sub-directories
            // 1) loop thru the sub-directories of dir1
            // 2) for each sub-directory, create a corresponding dir under dir2
            // 3) invoke XCopy() again to process next level files

            // copy any additional files or dirs.
            string[] dirs = Directory.GetDirectories(dir1);
            foreach (string dir in dirs)
            {
                // This does nothing if the folder already exists.
                Directory.CreateDirectory(dir2 + dir.Substring(dir1.Length));
                XCopy(dir, dir2 + dir.Substring(dir1.Length));
            }
        }
    }
}
