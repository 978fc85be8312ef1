/*
 * Builds one account's work form, wraps it in the template window, and forwards the host's start,
 * stop and count-reset calls to the work form.
 */
using System.Threading.Tasks;

namespace Obsalin
{
	public partial class AppPlugin : IPlugin2
	{
		public readonly Account Account;
		public readonly FrmPrivoVo FrmPlugin;
		public readonly FrmTemplate FrmTemplate;
		public AppPlugin(Account account, dynamic frmMenu)
		{
			Account = account;
			FrmPlugin = new FrmPrivoVo(account, frmMenu);
			// The template receives the already built work form, so FrmPlugin must be created
			// first.
			FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
		}
		public string Name()
		{
			// Joins the account code and id with a separator produced by Module1.SERT.
			return Account.Code + Module1.SERT("拁", 2043765484) + Account.Id;
		}
		public FrmTemplate PluginForm()
		{
			return FrmTemplate;
		}
		public void Stop()
		{
			FrmPlugin.Stop();
			FrmPlugin.Close();
		}
		public void ResetCount()
		{
			FrmPlugin.ResetCount();
		}
		public async Task Start()
		{
			// Nothing here is awaited, so the returned task is already complete once
			// FrmPlugin.Start returns.
			FrmPlugin.Start();
		}
	}
}
