<%@ Page language="c#" %>
<html>
	<head><title>メニュー</title></head>
	<body>
		<h3>旅費申請システム メニュー</h3>
		<a href="AddTravelData.aspx">旅費申請の登録</a><br>
		<a href="TravelDataList.aspx">旅費申請の一覧</a><br>
		<a href="Approve.aspx">旅費申請の承認</a>
	</body>
</html>
