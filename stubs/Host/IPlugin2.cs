/*
 * Stand-in for the host program's plug-in interface: the calls the host makes on a loaded plug-in.
 */
using System;
using System.Threading.Tasks;

namespace Obsalin
{
    public interface IPlugin2
    {
        String Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }
}
