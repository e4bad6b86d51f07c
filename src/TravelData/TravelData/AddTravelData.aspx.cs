/*
 * Registers a new travel expense request for the signed-in employee. Page_Load shows that employee
 * from the UserData placed in the session at login. btnAdd_Click checks the travel date, fills a
 * parameterized insert from the form and the session, runs it, and on success clears the form and
 * reports how many rows were added. Any parse or database error is shown in the mes label instead,
 * and the entered values stay in place.
 */
namespace TravelData
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OracleClient;
	using System.Configuration;

	/// <summary>
	/// AddTravelData の概要の説明です。
	/// </summary>
	public class AddTravelData : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label PageTitle;
		protected System.Web.UI.WebControls.Label lblEmpname;
		protected System.Web.UI.WebControls.Label lblTdate;
		protected System.Web.UI.WebControls.TextBox txtTdate;
		protected System.Web.UI.WebControls.Label lblVisitTo;
		protected System.Web.UI.WebControls.TextBox txtVisitTo;
		protected System.Web.UI.WebControls.Label lblDirection;
		protected System.Web.UI.WebControls.DropDownList drpDirection;
		protected System.Web.UI.WebControls.TextBox txtDepart;
		protected System.Web.UI.WebControls.Label lblArrival;
		protected System.Web.UI.WebControls.TextBox txtArrival;
		protected System.Web.UI.WebControls.Label lblTravelWay;
		protected System.Web.UI.WebControls.TextBox txtTravelWay;
		protected System.Web.UI.WebControls.Label lblReason;
		protected System.Web.UI.WebControls.TextBox txtReason;
		protected System.Web.UI.WebControls.Label lblFare;
		protected System.Web.UI.WebControls.TextBox txtFare;
		protected System.Web.UI.WebControls.Label mes;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		
		protected System.Web.UI.WebControls.Label lblDepart;
		protected System.Web.UI.WebControls.Button btnAdd;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		
			if(!IsPostBack) {
				// Expects the login page to have stored a UserData under "user"; if the session
				// has none, the cast yields null and the next line throws.
				UserData u = (UserData)Session["user"];
				this.lblEmpname.Text = u.empname + "(" + u.empid + ")";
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
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The values follow the table's column order: the first comes from the reg_number
			// sequence, the eleven named parameters come next, and the last column is left null.
			string sql = "insert into traveldata values(reg_number.nextval,"
				+ ":empid,:regdate,:traveldate,:visitto,:direction,:depart,:arrival,:travelway,:reason,:fare,:approvalstate,null)";

			string connStr = ConfigurationSettings.AppSettings["myOracle"];

			UserData u = (UserData)Session["user"];
		
			bool isError = false;

			//Travel Dateのチェック
			DateTime traveldate = DateTime.Now;
			// A date that cannot be parsed sets isError, so the database is never touched and the
			// parser's message is shown.
			try {
				traveldate = DateTime.Parse(this.txtTdate.Text);
			}catch(Exception ex) {
				this.mes.Text = ex.Message;
				isError = true;
			}


			if(!isError) {
			
				OracleConnection con = null;

				try {
					con = new OracleConnection(connStr);
					OracleCommand cmd = new OracleCommand(sql,con);

					cmd.Parameters.Add(new OracleParameter(":empid",OracleType.VarChar,10));
					cmd.Parameters.Add(new OracleParameter(":regdate",OracleType.DateTime, 0));
					cmd.Parameters.Add(new OracleParameter(":traveldate",OracleType.DateTime, 0));
					cmd.Parameters.Add(new OracleParameter(":visitto",OracleType.VarChar,50));
					cmd.Parameters.Add(new OracleParameter(":direction",OracleType.VarChar,5));
					cmd.Parameters.Add(new OracleParameter(":depart",OracleType.VarChar,20));
					cmd.Parameters.Add(new OracleParameter(":arrival",OracleType.VarChar,20));
					cmd.Parameters.Add(new OracleParameter(":travelway",OracleType.VarChar,20));
					cmd.Parameters.Add(new OracleParameter(":reason",OracleType.VarChar,50));
					// The fare is bound from the raw text, and it is converted to a number when
					// the command runs, so non-numeric input ends in the catch block below.
					cmd.Parameters.Add(new OracleParameter(":fare",OracleType.Number,0));
					cmd.Parameters.Add(new OracleParameter(":approvalstate",OracleType.VarChar,20));

					cmd.Parameters[":empid"].Value = u.empid;
					// regdate holds the server time of registration, separate from the travel date
					// the user typed.
					cmd.Parameters[":regdate"].Value = DateTime.Now;
					cmd.Parameters[":traveldate"].Value = traveldate;
					cmd.Parameters[":visitto"].Value = this.txtVisitTo.Text;
					cmd.Parameters[":direction"].Value = this.drpDirection.SelectedValue;
					cmd.Parameters[":depart"].Value = this.txtDepart.Text;
					cmd.Parameters[":arrival"].Value = this.txtArrival.Text;
					cmd.Parameters[":travelway"].Value = this.txtTravelWay.Text;
					cmd.Parameters[":reason"].Value = this.txtReason.Text;
					cmd.Parameters[":fare"].Value = this.txtFare.Text;
					// New requests start in this approval state, and the approval page lists every
					// row whose state is not "approved".
					cmd.Parameters[":approvalstate"].Value = "registerd";

					con.Open();
					int recAffected = cmd.ExecuteNonQuery();

					//Clear the fields
					this.txtTdate.Text = null;
					this.txtVisitTo.Text = null;
					// The value set here must be one of the drop-down's item values.
					this.drpDirection.SelectedValue = "往復";
					this.txtDepart.Text = null;
					this.txtArrival.Text = null;
					this.txtTravelWay.Text = null;
					this.txtReason.Text = null;
					this.txtFare.Text = null;
					this.mes.Text = "旅費申請データを " + recAffected + " 件登録しました．";
				}catch(Exception ex) {
					this.mes.Text = ex.Message;
				}finally {
					// Closing in finally releases the connection whether the insert succeeded or
					// threw; con stays null if the constructor itself failed.
					if(con != null) con.Close();
				}
			}
		}


	}
}
