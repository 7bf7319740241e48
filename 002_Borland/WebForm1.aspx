<%@ Page Language="C#" AutoEventWireup="false" Inherits="WebForm1.TWebForm1" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title>购物篮</title>
</head>
<body>
  <form id="Form1" method="post" runat="server">
    <h1><asp:Label id="Label5" runat="server">购物篮</asp:Label></h1>
    <table>
      <tr>
        <td><asp:Label id="Label1" runat="server">商品列表</asp:Label></td>
        <td></td>
        <td><asp:Label id="Label2" runat="server">购物篮</asp:Label></td>
      </tr>
      <tr>
        <td><asp:ListBox id="ListBox1" runat="server" Rows="8" Width="150px" /></td>
        <td>
          <asp:Button id="Button1" runat="server" Text="购买 &gt;" /><br />
          <asp:Button id="Button4" runat="server" Text="全部购买 &gt;&gt;" /><br />
          <asp:Button id="Button2" runat="server" Text="&lt; 退回" /><br />
          <asp:Button id="Button5" runat="server" Text="&lt;&lt; 全部退回" />
        </td>
        <td><asp:ListBox id="ListBox2" runat="server" Rows="8" Width="150px" /></td>
      </tr>
    </table>
    <p><asp:Label id="Label3" runat="server">商品名称：</asp:Label> <asp:TextBox id="TextBox1" runat="server" /> <asp:Button id="Button3" runat="server" Text="添加商品" /></p>
    <p><asp:Label id="Label4" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
