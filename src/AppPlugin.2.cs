using Obsalin.Shared.Models;
using System.Threading.Tasks;

namespace Obsalin
{
	public class AppPlugin : IPlugin2
	{
		public readonly Obsalin.Account Account;

		public readonly FrmPrivoVo FrmPlugin;

		public readonly FrmTemplate FrmTemplate;

		public AppPlugin(Obsalin.Account account, dynamic frmMenu)
		{
			this.Account = account;
			this.FrmPlugin = new Obsalin.FrmPrivoVo(account, frmMenu);
			// The template form takes the working form, so FrmPlugin must be built first.
			this.FrmTemplate = new Obsalin.FrmTemplate(account, frmMenu, this.FrmPlugin);
		}

		public string Name()
		{
			return string.Concat(this.Account.Code, Module1.XorDecode("ꖛ", 1719641522), this.Account.Id);
		}

		public FrmTemplate PluginForm()
		{
			return this.FrmTemplate;
		}

		public async Task Start()
		{
			this.FrmPlugin.Start();
		}

		public void Stop()
		{
			// Stop only closes the working form and leaves FrmTemplate untouched.
			this.FrmPlugin.Close();
		}
		
		public void ResetCount()
		{
			this.FrmPlugin.ResetCount();
		}
	}
}
