<%@ Page Language="C#" AutoEventWireup="true" CodeFile="supporttasks.aspx.cs" Inherits="supporttasks_aspx" %>

<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >

<HTML>
	<HEAD>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD width="240"></TD>
					<TD style="WIDTH: 436px">
						<TABLE>
							<TR>
								<TD>
									<P>
										<asp:LinkButton id="elbtnLogout" runat="server" OnClick="elbtnLogout_Click">Logout</asp:LinkButton></P>
									<P>
										<asp:Label id="elabSupportTasks" runat="server" Font-Names="Arial" Font-Size="12pt" Font-Bold="True">organiseit - Support Tasks</asp:Label></P>
									<P>&nbsp;</P>
								</TD>
							</TR>
							<TR>
								<TD>
									<P>
										<asp:LinkButton id="elbtnUnRegisterMachines" runat="server" Font-Names="Arial" Font-Size="10pt" OnClick="elbtnUnRegisterMachines_Click">UnRegister Machines</asp:LinkButton></P>
									<P>
										<asp:LinkButton id="elbtnResetAdminPassword" runat="server" Font-Names="Arial" Font-Size="10pt" OnClick="elbtnResetAdminPassword_Click">Reset Admin Password</asp:LinkButton></P>
								</TD>
							</TR>
						</TABLE>
					</TD>
					<TD style="HEIGHT: 145px"></TD>
				</TR>
				<TR>
					<TD width="240"></TD>
					<TD style="WIDTH: 436px"></TD>
					<TD></TD>
				</TR>
			</TABLE>
			&nbsp;
		</form>
	</body>
</HTML>
