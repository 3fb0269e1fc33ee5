<%@ WebService Class="WalletStub.SecurityService, WalletStub" %>
<%-- A stand-in for the wallet server: its SecurityService (the class in SecurityService.cs). --%>
