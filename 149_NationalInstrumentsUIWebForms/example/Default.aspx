<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Measurement UI Web Forms example</title></head>
<body>
  <form id="form1" runat="server">
    <ni:Led ID="Led1" runat="server" Value="true" Caption="Power" />
  </form>
</body>
</html>
