/*
 * When the form loads, the Category text is stored in the session, mapped to a category id and
 * used to build a URL under UrlUtama that the browser is then sent to.
 */
using System;
using System.Windows.Forms;
namespace Obsalin
{
    public partial class FrmPrivoVo : FrmWithCallBack
    {
        public async void FrmPrivoVo_Load(object sender, EventArgs e)
        {
            // Each step first sets line, so the log entry names the last step reached before a
            // failure.
            int line = 0;
            try
            {
                line = 1;
                Session.Category = Category.Text;
                line = 2;
                string catid = GetCategoryId(Session.Category);
                line = 3;
                string url = UrlUtama + "/ad/" + catid;
                line = 4;
                if (Browser != null)
                {

                    // Stops any page still loading before the new navigation starts.
                    Browser.WebView.Stop();
                    await Browser.NavigateAndWaitAsync(url, 30000);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, since an async void handler has no caller to pass them
                // to.
                AddLog($"Error at line {line}: {ex.Message}", "뭴뭃뭃뭞뭃", true);
            }
        }
    }
}
