<%@ WebService Class="WalletStub.RegistrationService, WalletStub" %>
