<%@ Page language="c#" CodeBehind="unregistermachines.aspx.cs" AutoEventWireup="true" Inherits="organiseitWeb.SupportSite.unregistermachines" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >

<HTML>
	<HEAD>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<TABLE>
				<TR>
					<TD width="240"></TD>
					<TD style="WIDTH: 436px" align="right">
						<asp:HyperLink id="ehlSupportTasks" runat="server" NavigateUrl="supporttasks.aspx">Support Tasks</asp:HyperLink>
						<asp:LinkButton id="elbtnLogout" runat="server">Logout</asp:LinkButton>
					</TD>
					<TD></TD>
				</TR>
				<TR>
					<TD width="240" style="HEIGHT: 145px"></TD>
					<TD style="WIDTH: 436px; HEIGHT: 145px">
						<TABLE>
							<TR>
								<TD>
									<P><asp:Label id="elabUnRegisterMachines" runat="server" Font-Names="Arial" Font-Size="12pt" Font-Bold="True">organiseit - UnRegister Machines</asp:Label></P>
									<P>&nbsp;</P>
								</TD>
							</TR>
							<TR>
								<TD>
									<asp:DataGrid id="edgrdMachines" runat="server" Width="432px" Font-Names="Arial" Font-Size="10pt" BorderColor="#E7E7FF" BorderStyle="None" BorderWidth="1px" BackColor="White" CellPadding="3" GridLines="Horizontal">
										<FooterStyle ForeColor="#4A3C8C" BackColor="#B5C7DE"></FooterStyle>
										<SelectedItemStyle Font-Bold="True" ForeColor="#F7F7F7" BackColor="#738A9C"></SelectedItemStyle>
										<AlternatingItemStyle BackColor="#F7F7F7"></AlternatingItemStyle>
										<ItemStyle ForeColor="#4A3C8C" BackColor="#E7E7FF"></ItemStyle>
										<HeaderStyle Font-Bold="True" ForeColor="#F7F7F7" BackColor="#4A3C8C"></HeaderStyle>
										<Columns>
											<asp:ButtonColumn Text="Delete" CommandName="Delete"></asp:ButtonColumn>
										</Columns>
										<PagerStyle HorizontalAlign="Right" ForeColor="#4A3C8C" BackColor="#E7E7FF" Mode="NumericPages"></PagerStyle>
									</asp:DataGrid></TD>
							</TR>
						</TABLE>
						<asp:HyperLink id="ehlBack" runat="server" NavigateUrl="supporttasks.aspx">Back</asp:HyperLink>
					</TD>
					<TD style="HEIGHT: 145px"></TD>
				</TR>
				<TR>
					<TD width="240"></TD>
					<TD style="WIDTH: 436px" align="right"></TD>
					<TD></TD>
				</TR>
			</TABLE>
			&nbsp;
		</form>
	</body>
</HTML>
