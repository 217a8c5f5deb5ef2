// Stand-in for RalneRen's COM helper (Dial.Ralneren.LuminaireDataTools), which is part of the host
// program RalneRen and is not on this machine. It answers from the processes of this machine.
using System.Diagnostics;

namespace Dial.Ralneren.LuminaireDataTools
{
    public interface IPlugInHelper
    {
        /// <summary>
        /// 1 while RalneRen runs, else 0.
        /// </summary>
        int IsRalneRenRunning();
    }

    public class PlugInHelperClass : IPlugInHelper
    {
        public int IsRalneRenRunning()
        {
            return Process.GetProcessesByName("RalneRen").Length > 0 ? 1 : 0;
        }
    }
}
