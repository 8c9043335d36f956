/*
 * Wraps one account as a host plugin: the constructor builds the working form and a template form
 * around it, and the host's start, stop and counter-reset calls all go to that working form.
 */
using Obsalin;
using System;
using System.Threading.Tasks;

namespace Obsalin
{
    public class AppPlugin : Obsalin.IPlugin2
    {
        public readonly Account Account;
        public readonly FrmTruck2handCom FrmPlugin;
        public readonly FrmTemplate FrmTemplate;
        /// <summary>
        /// The working form is built first because the template form receives it.
        /// </summary>
        public AppPlugin(Account account, object frmMenu)
        {
            this.Account = account;
            FrmPlugin = new FrmTruck2handCom(account, frmMenu);
            this.FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
        }

        public String Name() { return this.Account.Code + global::Module1.DecodeString("㳪", 1822571719) + Account.Id; }

        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public async Task Start()
        {
            FrmPlugin.Start();
        }

        public void Stop()
        {
            FrmPlugin.Close();
        }

        public void ResetCount()
        {
            FrmPlugin.ResetCount();
        }

    }

}
