<%@ WebService Class="WalletStub.InteractionService, WalletStub" %>
<%-- A stand-in for the wallet server: its InteractionService (the class in InteractionService.cs). --%>
