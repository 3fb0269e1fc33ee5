<%@ WebService Class="WalletStub.ProcessingService, WalletStub" %>
<%-- A stand-in for the wallet server: its ProcessingService (the class in ProcessingService.cs). --%>
