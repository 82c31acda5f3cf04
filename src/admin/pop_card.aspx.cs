/*
 * Lists and adds rows of the popular table in the same way as the card_master page. Every load
 * binds the full table to the grid, and the insert handler stores the six text box values as one
 * row and then redirects to this page. The insert relies on the connection object that Page_Load
 * has already built, since Page_Load runs before the click handler.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class admin_pop_card : System.Web.UI.Page
{
    #region Page Level Variables

    SqlConnection con;
    SqlCommand cmd;
    SqlDataAdapter da;
    DataTable dt;

    #endregion
    #region Page level methods
    protected void Page_Load(object sender, EventArgs e)
    {
        #region Gridview 
        // Not guarded by IsPostBack, so the table is queried and rebound on every request.
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
        da = new SqlDataAdapter("select * from popular", con);
        dt = new DataTable();
        da.Fill(dt);
        con.Close();
        grid.DataSource = dt;
        grid.DataBind();
        #endregion
    }

    /// <summary>
    /// this method is used to insert card infromation 
    /// </summary>
    protected void insert_Click(object sender, EventArgs e)
    {
        #region Insert Operation
        // Uses the connection Page_Load created, which is closed at this point and opened just for
        // the execute.
        cmd = new SqlCommand("insert into popular (card_id,card_type,card_sub_type,cover,inside,path) values(@card_id,@card_type,@card_sub_type,@cover,@inside,@path)", con);
        cmd.Parameters.AddWithValue("@card_id", cid.Text);
        cmd.Parameters.AddWithValue("@card_type", ctype.Text);
        cmd.Parameters.AddWithValue("@card_sub_type", cstype.Text);
        cmd.Parameters.AddWithValue("@cover", cv.Text);
        cmd.Parameters.AddWithValue("@inside", ins.Text);
        cmd.Parameters.AddWithValue("@path", path.Text);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
        Response.Write("record inserted...");
        // Reloading the page through a new request makes Page_Load fetch the row just inserted.
        Response.Redirect("~/admin/pop_card.aspx"); 
        #endregion


    }
    #endregion
}
