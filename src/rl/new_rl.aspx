<%@ Page language="c#" Codebehind="new_rl.aspx.cs" AutoEventWireup="false" Inherits="rl.new_rl" %>
<html>
<body>
<ul id="calendar"></ul>
<script>
var in_cont = new Array();
<%=rl.new_rl.getJsArray()%>
var id = "<%=rl.new_rl.getpeperID()%>";
for (var date in in_cont)
	document.getElementById("calendar").innerHTML += '<li><a href="new_rl.aspx?id=' + in_cont[date] + '">' + (in_cont[date] == id ? '<b>' + date + '</b>' : date) + '</a></li>';
</script>
</body>
</html>
