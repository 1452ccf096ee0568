<%@ Page language="c#" CodeBehind="supportlogin.aspx.cs" AutoEventWireup="true" Inherits="organiseitWeb.SupportSite.supportlogin" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >

<HTML>
	<HEAD>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD>
						<asp:Label id="elabOITSupportLogin" runat="server" Font-Names="Arial" Font-Size="12pt" Font-Bold="True">organiseit Support Login</asp:Label>
					</TD>
				</TR>
				<TR>
					<TD>
						<TABLE>
							<TR>
								<TD style="WIDTH: 137px; HEIGHT: 28px" align="right">
									<asp:Label id="elabSupportLogin" runat="server" Font-Names="Arial" Font-Size="10pt">Support Login:</asp:Label></TD>
								<TD style="WIDTH: 165px; HEIGHT: 28px">
									<asp:TextBox id="etbSupportLogin" runat="server" Width="152px" Font-Names="Arial" Font-Size="10pt"></asp:TextBox></TD>
								<TD style="HEIGHT: 28px"></TD>
							</TR>
							<TR>
								<TD style="WIDTH: 137px" align="right">
									<asp:Label id="elabSupportPassword" runat="server" Font-Names="Arial" Font-Size="10pt">Support Password:</asp:Label></TD>
								<TD style="WIDTH: 165px">
									<asp:TextBox id="etbSupportPassword" runat="server" Width="152px" TextMode="Password" Font-Names="Arial" Font-Size="10pt"></asp:TextBox></TD>
								<TD>
									<asp:Button id="ebtnEnter" runat="server" Text="Enter" Font-Names="Arial" Font-Size="10pt"></asp:Button></TD>
							</TR>
						</TABLE>
					</TD>
				</TR>
			</TABLE>
		</form>
	</body>
</HTML>
