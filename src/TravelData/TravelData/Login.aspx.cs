/*
 * Authenticates an employee against user_tbl and starts their session. btnLogin_Click looks up the
 * row by employee id, checks the entered password against the stored BCrypt hash and builds a
 * UserData from the row's columns. Only when no error occurred does it store that object under
 * Session["user"] and redirect to the menu; the other pages read that session entry.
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
	/// Login の概要の説明です。
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.Label PageTitle;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtEmpid;
		protected System.Web.UI.WebControls.TextBox txtPasswd;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Label mes;

		private void Page_Load(object sender, System.EventArgs e)
		{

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
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			string sql = "select * from user_tbl where empid = :empid";

			string connStr = ConfigurationSettings.AppSettings["myOracle"];
			UserData user = null;
			bool isError =false;


			OracleConnection con = null;
			OracleCommand cmd = null;
			OracleDataReader reader = null;

			try {
				con = new OracleConnection(connStr);
				cmd = new OracleCommand(sql,con);

				cmd.Parameters.Clear();
				cmd.Parameters.Add(":empid",OracleType.VarChar,10);
				cmd.Parameters[":empid"].Value = this.txtEmpid.Text;

				con.Open();
				reader = cmd.ExecuteReader();

				if(reader.Read()) {

					// Columns are read by position: index 1 is the password hash and indexes 2 to
					// 5 fill the name, email, department and position, so the table's column order
					// must match.
					string passwd = reader.GetString(1);
					// Verify hashes the entered text with the salt and cost stored in the hash and
					// compares the two results.
					if(BCrypt.Net.BCrypt.Verify(this.txtPasswd.Text, passwd)) {
						user = new UserData();
						user.empid = txtEmpid.Text;
						user.empname = reader.GetString(2);
						user.email = reader.GetString(3);
						user.department = reader.GetString(4);
						user.position = reader.GetString(5);

					}else {
						mes.Text = "入力されたパスワードは誤っています．";
						isError=true;
					}

				}
				else {
					// An unknown id and a wrong password produce different messages.
					mes.Text = "入力された社員IDは誤っています．";
					isError = true;
				}
			}catch(Exception ex) {
				mes.Text = ex.Message;
				isError=true;
			}finally {
				if(reader != null) reader.Close();
				if(con != null) con.Close();
			}

			// The redirect sits outside the try because Response.Redirect ends the request by
			// throwing ThreadAbortException, which the catch above would otherwise turn into an
			// error message.
			if(!isError) {
				Session["user"] = user;
				Response.Redirect("menu.aspx");
			}

		}
	}
}
