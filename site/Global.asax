<%@ Application Language="C#" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        QuanoMex.Passport.Client.InstructHandlerManager.RegisterHandler(new AppendInstructHandler());
    }
</script>
