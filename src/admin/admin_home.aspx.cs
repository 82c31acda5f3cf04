using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_admin_home : System.Web.UI.Page
{
    #region Page level methods
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    #endregion


    /// <summary>
    /// this method is used for redirect to populer card page
    /// </summary>
    protected void pop_card_Click(object sender, EventArgs e)
    {
        #region Redirecting to populr card
        // Redirect ends the current response, so nothing placed after this call in the handler
        // runs.
        Response.Redirect("~/admin/pop_card.aspx"); 
        #endregion
    }

    /// <summary>
    /// this method is used for redirect to master card page
    /// </summary>
    protected void mas_card_Click(object sender, EventArgs e)
    {
        #region Redirect to master card
        // Same as pop_card_Click: the response ends here.
        Response.Redirect("~/admin/mas_card.aspx"); 
        #endregion
    }
}
