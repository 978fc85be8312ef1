/*
 * Wipes the embedded WebView2 browser's stored state and reloads the current page, with errors
 * written to the form log. ResetConnection works as an event handler: it clears profile browsing
 * data, cookies and page storage in turn, then shows a success tip and navigates back to the same
 * address.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Serenity;
using Serenity.Services;
using Sunny.UI;
using System;
using System.Web;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{ 
	public partial class FrmPrivoVo :  FrmWithCallBack
	{
		/// <summary>
		/// 重置连接
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private async void ResetConnection(object sender, EventArgs e)
		{
			try
			{
				// Until the WebView2 core is initialized this is null, and the handler then does
				// nothing and shows no tip.
				if (Browser.WebView.CoreWebView2 != null)
				{
					var profile = Browser.WebView.CoreWebView2.Profile;

					await profile.ClearBrowsingDataAsync();

					// 获取 Cookie 管理器（单例）
					CoreWebView2CookieManager cookieManager = Browser.WebView.CoreWebView2.CookieManager;
					cookieManager.DeleteAllCookies();
					// The script runs inside the loaded page, so it clears storage only for that
					// page's origin.
					await Browser.WebView.CoreWebView2.ExecuteScriptAsync("localStorage.clear(); sessionStorage.clear();");
					await Browser.WebView.CoreWebView2.CallDevToolsProtocolMethodAsync(@"Storage.clearDataForOrigin", @"{""origin"": ""*"",""storageTypes"": ""all""}");
					UIMessageTip.ShowOk(BaseConfig<CT>.Current.Successfully);
					// Reloading the same address makes the page start again with the emptied
					// storage and cookies.
					await Browser.NavigateToAsync(Browser.WebView.Source.ToString());
				}
			}
			catch (Exception exception)
			{
				// A failure at any step skips the remaining steps and the success tip; it is
				// logged because an async void handler's caller cannot await or catch it.
				AddLog(@"重置连接:" + exception.Message, @"重置连接");
			}
		}

		/// <summary>
		/// 异步刷新页面方法
		/// </summary>
		private async void RefreshAsync()
		{
			try
			{
				this.Invoke(new Action(async () =>
				{
				}));
			}
			catch (Exception e)
			{
				AddLog(@"RefreshAsync 智能刷新页面方法:" + e.Message, @"smartRefresh");
			}
		}

		/// <summary>
		/// 异步智能刷新页面方法
		/// </summary>
		/// <returns></returns>
		private async void RefreshAsyncSmart()
		{
			var step = 0;
			try
			{
				this.Invoke(new Action(() =>
				{
				}));
			}
			catch (Exception e)
			{
				AddLog($@"RefreshAsyncSmart 智能刷新页面方法 步骤:{step}错误:{e.Message}", @"smartRefresh");
			}
		}
	}
}
