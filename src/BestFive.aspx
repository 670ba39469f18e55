<%@ Page Language="C#" Inherits="BestFive" %>
<%@ Register TagPrefix="uc" TagName="BestFiveUC" Src="UserControls/BestFiveUC.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageMenuMUC" Src="UserControls/PageMenuMUC.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Best Five</title>
    <%= strCSS %>
</head>
<body>
    <form id="frmBestFive" runat="server">
        <uc:PageMenuMUC ID="PageMenuUC1" runat="server" />
        <uc:BestFiveUC ID="Best5UC" runat="server" />
        <input type="hidden" id="hdnToken" runat="server" />
        <input type="hidden" id="hdnMktId" runat="server" />
        <input type="hidden" id="hdnSymbol" runat="server" />
        <input type="hidden" id="hdnScripDesc" runat="server" />
        <input type="hidden" id="hdnScripDetails" runat="server" />
    </form>
    <script type="text/javascript">
        var strExAllowed = '<%= HttpUtility.JavaScriptStringEncode(strExAllowed) %>';
        var arrLoginAllowed = <%= strLoginAllowed %>;
        var strIsCombinedDepth = '<%= strIsCombinedDepth %>';
        var objExchange = document.getElementById('ddlExchange');
        if (objExchange != null && strExAllowed != '')
        {
            var arrExchange = strExAllowed.split(',');
            for (var i = 0; i < arrExchange.length; i++)
            {
                objExchange.options.add(new Option(arrExchange[i].split(':')[0], arrExchange[i]));
            }
        }
    </script>
</body>
</html>
