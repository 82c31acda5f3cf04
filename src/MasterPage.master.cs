/*
 * When the session holds a uid, shows the user and logout controls and greets the user by that id
 * if user_login has a matching row. The lookup opens and closes its own connection on each load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
public partial class MasterPage : System.Web.UI.MasterPage
{
   
    #region Page Level Variables

    private SqlConnection con;
    private SqlDataAdapter da;
    private DataTable dt;

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a uid both controls are left as the markup set them.
        if (Session["uid"] != null)
        {
            user.Visible = true;
            logout.Visible = true;
            #region DataBase Connection

            con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
            con.Open();
            da = new SqlDataAdapter("select * from user_login where user_id=@uid", con);
            da.SelectCommand.Parameters.AddWithValue("@uid", Convert.ToString(Session["uid"]));
            dt = new DataTable();
            da.Fill(dt);
            con.Close();
            #endregion

            #region User Name label
            // With no matching row the controls stay visible but the label keeps its markup text.
            if (dt.Rows.Count > 0)
            {
                user.Text = "welcome " + Session["uid"];
            }
            #endregion
        }
    }
}
