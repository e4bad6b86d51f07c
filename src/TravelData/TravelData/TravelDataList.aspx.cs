/*
 * Searches the signed-in employee's own travel requests within a date range. Page_Load shows the
 * employee's name from the session. btnSearch_Click parses the two dates, runs a query limited to
 * that employee's id and the range, and binds the result to the grid; a parse or database error is
 * shown in mes instead.
 */
namespace TravelData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OracleClient;
	using System.Configuration;
	/// <summary>
	/// TravelDataList の概要の説明です。
	/// </summary>
	public class TravelDataList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.TextBox txtTo;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Label mes;
		protected System.Web.UI.WebControls.HyperLink lnkMenu;
		
		protected System.Web.UI.WebControls.Label PageTitle;
		protected System.Web.UI.WebControls.DataGrid dgTravel;
		protected System.Web.UI.WebControls.Label lblEmpname;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack) {
				UserData u = (UserData)Session["user"];
				this.lblEmpname.Text = u.empname;

			}
		}

		#region Web フォーム デザイナで生成されたコード
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN : この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{   
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// BETWEEN includes both ends, so a request dated exactly on the from date or the to
			// date is listed.
			string sql = "select * from traveldata where empid = :empid "
				+ "and traveldate between :fromdate and :enddate";

			string connStr = ConfigurationSettings.AppSettings["myOracle"];

			UserData u = (UserData)Session["user"];

			
			
			OracleConnection con = null;
			OracleCommand cmd = null;
			OracleDataAdapter oda = null;
			DataSet ds = null;

			try {
				// Parsing happens inside the try, so an invalid date skips the query and shows the
				// parser's message; a from date later than the to date is not rejected and simply
				// matches no rows.
				DateTime fromdate = DateTime.Parse(this.txtFrom.Text);
				DateTime enddate = DateTime.Parse(this.txtTo.Text);
				con = new OracleConnection(connStr);
				cmd = new OracleCommand(sql,con);

				cmd.Parameters.Add(new OracleParameter(":empid",OracleType.VarChar,10));
				cmd.Parameters.Add(new OracleParameter(":fromdate",OracleType.DateTime,0));
				cmd.Parameters.Add(new OracleParameter(":enddate",OracleType.DateTime,0));

				// The employee id comes from the session, never from the form, so the list covers
				// only the logged-in user's requests.
				cmd.Parameters[":empid"].Value = u.empid;
				cmd.Parameters[":fromdate"].Value = fromdate;
				cmd.Parameters[":enddate"].Value = enddate;

				oda = new OracleDataAdapter(cmd);
				ds = new DataSet();

				con.Open();
				// Fill puts the rows into a single table with the default name, and the grid binds
				// to that table because no DataMember is set.
				oda.Fill(ds);
				con.Close();

				this.dgTravel.DataSource = ds;
				this.dgTravel.DataBind();


			}catch(Exception ex) {
				this.mes.Text = ex.Message;
			}


		}
	}
}
