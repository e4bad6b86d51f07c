<%@ Page language="c#" Codebehind="TravelDataList.aspx.cs" AutoEventWireup="false" Inherits="TravelData.TravelDataList" %>
<html>
	<head><title>旅費申請の一覧</title></head>
	<body>
		<form id="Form1" method="post" runat="server">
			<h3><asp:Label id="PageTitle" runat="server">旅費申請の一覧</asp:Label></h3>
			申請者：<asp:Label id="lblEmpname" runat="server" /><br>
			<asp:Label id="lblFrom" runat="server">出張日</asp:Label>
			<asp:TextBox id="txtFrom" runat="server" />
			<asp:Label id="lblTo" runat="server">から</asp:Label>
			<asp:TextBox id="txtTo" runat="server" />
			<asp:Button id="btnSearch" runat="server" Text="検索" /><br>
			<asp:DataGrid id="dgTravel" runat="server" /><br>
			<asp:Label id="mes" runat="server" ForeColor="Red" /><br>
			<asp:HyperLink id="lnkMenu" runat="server" NavigateUrl="menu.aspx">メニューへ</asp:HyperLink>
		</form>
	</body>
</html>
