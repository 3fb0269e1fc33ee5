<%@ WebService Class="WalletStub.RegistrationService, WalletStub" %>
<%-- A stand-in for the wallet server: its RegistrationService (the class in RegistrationService.cs). --%>
