using System;
using System.Windows.Forms;

namespace DataGet3
{
    static class Program
    {
        /// <summary>
        /// A program belépési pontja: a főablak a parancssori argumentumokkal (pl. egy linklista fájl).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main(args));
        }
    }
}
