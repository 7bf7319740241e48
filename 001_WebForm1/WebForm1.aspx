<%@ Page Language="C#" AutoEventWireup="false" Inherits="WebForm1.TWebForm1" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title>解方程与求圆面积</title>
</head>
<body>
  <form id="Form1" method="post" runat="server">
    <p><asp:Label id="Label1" runat="server">二次项系数 a：</asp:Label> <asp:TextBox id="TextBox1" runat="server" /></p>
    <p><asp:Label id="Label2" runat="server">一次项系数 b：</asp:Label> <asp:TextBox id="TextBox2" runat="server" /></p>
    <p><asp:Label id="Label3" runat="server">常数项 c：</asp:Label> <asp:TextBox id="TextBox3" runat="server" /></p>
    <p><asp:Button id="Button1" runat="server" Text="求方程 ax²+bx+c=0 的根" /></p>
    <p><asp:Label id="Label4" runat="server" /></p>
    <p><asp:Label id="Label5" runat="server" /></p>
    <p><asp:Label id="Label6" runat="server">圆的半径 r：</asp:Label> <asp:TextBox id="TextBox4" runat="server" /></p>
    <p><asp:Button id="Button2" runat="server" Text="求圆的面积" /></p>
    <p><asp:Label id="Label7" runat="server" /></p>
  </form>
</body>
</html>
