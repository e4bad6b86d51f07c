/*
 * Lets an approver mark the pending travel requests of their own department as approved. The first
 * load queries unapproved rows for employees in the approver's department, binds them to the grid
 * and keeps the DataSet in the session. Each row selection edits that cached DataSet in memory,
 * and the update button writes all the collected changes back to the database and then drops the
 * cache.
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
	/// Approve の概要の説明です。
	/// </summary>
	public class Approve : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblApprover;
		protected System.Web.UI.WebControls.Label mes;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected System.Web.UI.WebControls.HyperLink lnkMenu;
		protected System.Web.UI.WebControls.DataGrid dgApprove;
		
		protected System.Web.UI.WebControls.Label PageTitle;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack) {
				// The subquery keeps only employees whose department equals the department of the
				// logged-in user.
				string sql = "select * from traveldata where approvalstate != 'approved' and empid in (select empid from user_tbl where department = :department)";
				UserData user = (UserData)Session["user"];
				lblApprover.Text = user.empname +"("+user.empid+")";

				try {

					OracleConnection conn = new OracleConnection(ConfigurationSettings.AppSettings["myOracle"]);
					OracleCommand cmd = new OracleCommand(sql,conn);
					cmd.Parameters.Add(new OracleParameter(":department",OracleType.VarChar,20));
					cmd.Parameters[":department"].Value = user.department;
					OracleDataAdapter oda = new OracleDataAdapter(cmd);
					DataSet ds = new DataSet();
					oda.Fill(ds,"traveldata");

					this.dgApprove.DataSource = ds;
					this.dgApprove.DataBind();

					// Caching the DataSet lets later postbacks edit the same rows and track which
					// ones changed, since the grid itself keeps no row state.
					Session["dataset"] = ds;

				}catch(Exception ex) {
					this.mes.Text = ex.Message;
				}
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
			this.dgApprove.SelectedIndexChanged += new System.EventHandler(this.dgApprove_SelectedIndexChanged);
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgApprove_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try {
				// Cells[1] is expected to hold the regnumber, so this depends on the grid's column
				// layout.
				string regnumber = this.dgApprove.Items[this.dgApprove.SelectedIndex].Cells[1].Text.Trim();
	
				DataSet dset = (DataSet)Session["dataset"];
				DataTable dtable = dset.Tables["traveldata"];

				DataRow dr = dtable.Select("regnumber = " + regnumber)[0];
				// The change touches only the cached row; nothing reaches the database until
				// btnUpdate_Click runs.
				dr.BeginEdit();
				dr["approvalstate"] = "approved";
				dr["approvaldate"] = DateTime.Now;
				dr.EndEdit();

				this.dgApprove.DataSource = dset;
				this.dgApprove.DataBind();

			}catch(Exception ex) {
				this.mes.Text = ex.Message;
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			// The command builder derives its UPDATE statement from this query's columns, so it
			// must select from the same table the DataSet was filled from.
			string sql = "select * from traveldata";
			
			DataSet ds = (DataSet)Session["dataset"];

			try {
				OracleConnection conn = new OracleConnection(ConfigurationSettings.AppSettings["myOracle"]);
				OracleCommand cmd = new OracleCommand(sql,conn);
				OracleDataAdapter oda = new OracleDataAdapter(cmd);
				OracleCommandBuilder ocb = new OracleCommandBuilder(oda);

				oda.UpdateCommand = ocb.GetUpdateCommand();
				// Only rows whose state is Modified are written, with one UPDATE for each.
				oda.Update(ds,"traveldata");

			}catch(Exception ex) {
				this.mes.Text = ex.Message;
			}finally {
				// The cache is cleared in finally, so it is gone after any update attempt, whether
				// or not the update succeeded.
				Session["dataset"] = null;
			}
		}

	}
}
