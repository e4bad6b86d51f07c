namespace TravelData
{
	/// <summary>
	/// ログインした社員の情報です。Session["user"] に保持します。
	/// </summary>
	public class UserData
	{
		public string empid;
		public string empname;
		public string email;
		public string department;
		public string position;
	}
}
