<%@ WebService Class="WalletStub.SecurityService, WalletStub" %>
