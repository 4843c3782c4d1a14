using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DalvoZo
{
    public partial class APCMain : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static APCMain()
        {
            // Defaults: samples capped at 100, no current screen instance, inactive, but already
            // ready.
            SampleLimit = 100;
            Instance = null;
            Tester = false;
            IsActive = false;
            isReady = true;
        }
    }
}
