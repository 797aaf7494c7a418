/*
 * Loads skin images from folders beside the executable into the open main form, and lists the
 * skins that exist there. LoadSelectedTheme saves the theme name on the main form. It then fills
 * three of the form's image lists from five subfolders of that theme and finally asks the form to
 * apply them. LoadSkinNames and LoadInfoPNG only read the layout of the Skins folder.
 */
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Drawing;

namespace DataGet3
{
    class ButtonTheme
    {

        public void LoadSelectedTheme(string ThemeName)
        {
            // Finds the main form by its Name among the open forms; if it is not open, the cast
            // gives null and the next line throws.
            Main frmMain = (Main)Application.OpenForms["Main"];

            frmMain.SelectedButtonTheme = ThemeName;

            string[] ImageSearch;
            // Each subfolder must exist, or GetFiles throws. Images are appended, not replaced, so
            // their positions in a list depend on what the list already holds and on the order
            // GetFiles returns the files.
            ImageSearch = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Skins", ThemeName, "List"));

            foreach (string FilePath in ImageSearch)
            {
                frmMain.imageList1.Images.Add(new System.Drawing.Bitmap(FilePath));
            }

            ImageSearch = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Skins", ThemeName, "NavBar"));

            foreach (string FilePath in ImageSearch)
            {
                frmMain.imageList1.Images.Add(new System.Drawing.Bitmap(FilePath));
            }

            ImageSearch = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Skins", ThemeName, "ToolTip"));

            foreach (string FilePath in ImageSearch)
            {
                frmMain.ButtonTheme.Images.Add(new System.Drawing.Bitmap(FilePath));
            }

            ImageSearch = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Skins", ThemeName, "Buttons"));

            foreach (string FilePath in ImageSearch)
            {
                frmMain.ButtonTheme.Images.Add(new System.Drawing.Bitmap(FilePath));
            }


            ImageSearch = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Skins", ThemeName, "Settings"));

            foreach (string FilePath in ImageSearch)
            {
                frmMain.SettingsButton.Images.Add(new System.Drawing.Bitmap(FilePath));
            }



            // Runs last, after all three image lists have been filled.
            frmMain.ApplyButtonTheme();

        }

        public string[] LoadSkinNames()
        {
            DirectoryInfo diBase = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\Skins\\");
            // An empty Skins folder gives an empty array; a missing one throws.
            string[] SkinNames = new string[diBase.GetDirectories().Length];

            for (int i = 0; i <= SkinNames.Length - 1; i++)
            {
                SkinNames[i] = diBase.GetDirectories()[i].ToString();
            }

            return SkinNames;
        }

        public string LoadInfoPNG(string SkinName)
        {
            // Only builds the path; it does not check that the file exists.
            return Path.GetDirectoryName(Application.ExecutablePath) + @"\Skins\" + SkinName + @"\info.png";
        }


    }
}
