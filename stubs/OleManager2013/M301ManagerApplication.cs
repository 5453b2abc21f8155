// Stand-in for the M301 manager's COM server, which is not part of this project: only the class
// that OleManager2013_control registers, with nothing in it.
using System.Runtime.InteropServices;

namespace Resonance
{
    [ComVisible(true)]
    [Guid("6F1C2B7E-3A0D-4E55-9B2F-8C4D1A3E5F70")]
    public class M301ManagerApplication
    {
    }
}
