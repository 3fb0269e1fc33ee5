<%@ WebService Class="WalletStub.InteractionService, WalletStub" %>
