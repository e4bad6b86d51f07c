<%@ Page language="c#" Codebehind="AddTravelData.aspx.cs" AutoEventWireup="false" Inherits="TravelData.AddTravelData" %>
<html>
	<head><title>旅費申請の登録</title></head>
	<body>
		<form id="Form1" method="post" runat="server">
			<h3><asp:Label id="PageTitle" runat="server">旅費申請の登録</asp:Label></h3>
			申請者：<asp:Label id="lblEmpname" runat="server" /><br>
			<asp:Label id="lblTdate" runat="server">出張日</asp:Label>
			<asp:TextBox id="txtTdate" runat="server" /><br>
			<asp:Label id="lblVisitTo" runat="server">訪問先</asp:Label>
			<asp:TextBox id="txtVisitTo" runat="server" /><br>
			<asp:Label id="lblDirection" runat="server">区分</asp:Label>
			<asp:DropDownList id="drpDirection" runat="server">
				<asp:ListItem>往復</asp:ListItem>
				<asp:ListItem>片道</asp:ListItem>
			</asp:DropDownList><br>
			<asp:Label id="lblDepart" runat="server">出発地</asp:Label>
			<asp:TextBox id="txtDepart" runat="server" /><br>
			<asp:Label id="lblArrival" runat="server">到着地</asp:Label>
			<asp:TextBox id="txtArrival" runat="server" /><br>
			<asp:Label id="lblTravelWay" runat="server">交通手段</asp:Label>
			<asp:TextBox id="txtTravelWay" runat="server" /><br>
			<asp:Label id="lblReason" runat="server">用件</asp:Label>
			<asp:TextBox id="txtReason" runat="server" /><br>
			<asp:Label id="lblFare" runat="server">運賃</asp:Label>
			<asp:TextBox id="txtFare" runat="server" /><br>
			<asp:Button id="btnAdd" runat="server" Text="登録" /><br>
			<asp:Label id="mes" runat="server" ForeColor="Red" /><br>
			<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="menu.aspx">メニューへ</asp:HyperLink>
		</form>
	</body>
</html>
