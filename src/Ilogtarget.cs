/*
 * A provider builds a named log target for a given window, and each target can write its
 * configuration.
 */
using System.Windows.Forms;

namespace OleManager2013_control
{
    internal interface IName
    {
        string Name { get; }
    }


    internal interface Ilogtarget_provider : IName
    {
        Ilogtarget provide(IWin32Window window);
    }


    internal interface Ilogtarget : IName
    {
        void write_config();
    }
}
