/*
 * Clears every session value, including the uid the master page checks, then sends the browser to
 * index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class logout : System.Web.UI.Page
{
    /// <summary>
    /// Page on load method
    /// </summary>
    #region Page level methods
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.RemoveAll();
        Response.Redirect("~/index.aspx"); 
    }
    #endregion
}
