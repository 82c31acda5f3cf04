/*
 * Looks up the typed user id and password in the user_login table; on a match it stores the id in
 * session and redirects to the admin home, otherwise it shows an error.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public partial class index : System.Web.UI.Page
{
    #region Page Level Variables

    SqlConnection con;
    SqlDataAdapter da;
    DataTable dt;

    #endregion

    /// <summary>
    /// this method is used to log the user in
    /// </summary>
    protected void login_Click(object sender, EventArgs e)
    {
        #region Log in
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
        da = new SqlDataAdapter("select * from user_login where user_id=@uid and password=@pwd", con);
        da.SelectCommand.Parameters.AddWithValue("@uid", uid.Text);
        da.SelectCommand.Parameters.AddWithValue("@pwd", pwd.Text);
        dt = new DataTable();
        da.Fill(dt);
        con.Close();
        // Any returned row counts as a match.
        if (dt.Rows.Count > 0)
        {
            Session["uid"] = uid.Text;
            // Redirect ends the response here, so the error text below is only set when no row
            // matched.
            Response.Redirect("~/admin/admin_home.aspx");
        }
        msg.Text = "wrong user id or password";
        #endregion
    }
}
