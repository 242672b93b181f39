namespace LightSwitchApplication.UnityProxy
{
    public partial class UnityProxy
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
