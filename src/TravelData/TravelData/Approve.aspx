<%@ Page language="c#" Codebehind="Approve.aspx.cs" AutoEventWireup="false" Inherits="TravelData.Approve" %>
<html>
	<head><title>旅費申請の承認</title></head>
	<body>
		<form id="Form1" method="post" runat="server">
			<h3><asp:Label id="PageTitle" runat="server">旅費申請の承認</asp:Label></h3>
			<asp:Label id="Label1" runat="server">承認者：</asp:Label>
			<asp:Label id="lblApprover" runat="server" /><br>
			<asp:DataGrid id="dgApprove" runat="server">
				<Columns>
					<asp:ButtonColumn Text="承認" CommandName="Select" />
				</Columns>
			</asp:DataGrid>
			<asp:Button id="btnUpdate" runat="server" Text="更新" /><br>
			<asp:Label id="mes" runat="server" ForeColor="Red" /><br>
			<asp:HyperLink id="lnkMenu" runat="server" NavigateUrl="menu.aspx">メニューへ</asp:HyperLink>
		</form>
	</body>
</html>
