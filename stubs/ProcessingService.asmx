<%@ WebService Class="WalletStub.ProcessingService, WalletStub" %>
