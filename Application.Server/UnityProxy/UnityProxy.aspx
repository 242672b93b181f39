<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UnityProxy.aspx.cs" Inherits="LightSwitchApplication.UnityProxy.UnityProxy" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    
    </div>
    </form>
</body>
</html>
