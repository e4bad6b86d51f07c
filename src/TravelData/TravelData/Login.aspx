<%@ Page language="c#" Codebehind="Login.aspx.cs" AutoEventWireup="false" Inherits="TravelData.Login" %>
<html>
	<head><title>ログイン</title></head>
	<body>
		<form id="Form1" method="post" runat="server">
			<h3><asp:Label id="PageTitle" runat="server">旅費申請システム ログイン</asp:Label></h3>
			<asp:Label id="Label1" runat="server">社員ID</asp:Label>
			<asp:TextBox id="txtEmpid" runat="server" /><br>
			<asp:Label id="Label2" runat="server">パスワード</asp:Label>
			<asp:TextBox id="txtPasswd" runat="server" TextMode="Password" /><br>
			<asp:Button id="btnLogin" runat="server" Text="ログイン" /><br>
			<asp:Label id="mes" runat="server" ForeColor="Red" />
		</form>
	</body>
</html>
