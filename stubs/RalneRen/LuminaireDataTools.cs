// Stand-in for RalneRen's COM helper (Dial.Ralneren.LuminaireDataTools), which is part of the host
// program RalneRen and is not on this machine. It answers from the processes of this machine and
// writes the luminaire files it is handed to standard output.
using System;
using System.Diagnostics;

namespace Dial.Ralneren.LuminaireDataTools
{
    public interface IPlugInHelper
    {
        /// <summary>
        /// 1 while RalneRen runs, else 0.
        /// </summary>
        int IsRalneRenRunning();

        /// <summary>
        /// Hands RalneRen a luminaire's photometric file.
        /// </summary>
        void ImportLuminaireFile(string fileName);
    }

    public class PlugInHelperClass : IPlugInHelper
    {
        public int IsRalneRenRunning()
        {
            return Process.GetProcessesByName("RalneRen").Length > 0 ? 1 : 0;
        }

        /// <summary>
        /// Says on standard output which file RalneRen received.
        /// </summary>
        public void ImportLuminaireFile(string fileName)
        {
            Console.WriteLine("RalneRen received the luminaire file " + fileName);
        }
    }
}
